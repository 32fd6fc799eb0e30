/*
 * At Start, scales this object so its first SpriteRenderer's sprite fills a box 2.6 times the main
 * orthographic camera's half-height tall. The box width follows the screen's aspect ratio.
 */
using UnityEngine;


	public class BgResize : MonoBehaviour
	{

		void Start() 
		{
				Resize ();
		}
		void Resize()
		{
			SpriteRenderer[] spriteRenderer = this.GetComponents<SpriteRenderer>();

			if(spriteRenderer[0] == null)
			{
				return;
			}

			transform.localScale = new Vector3 (1, 1, 1);
			float spriteWidth =spriteRenderer[0].sprite.bounds.size.x;
			float spriteHeight = spriteRenderer[0].sprite.bounds.size.y;

			// orthographicSize is half the visible height, so 2.6 makes the sprite 1.3 times the
			// view height. For example, a size of 5 gives 13 units, and a 1080x1920 screen gives
			// 13/1920*1080 ≈ 7.31 units wide.
			float cameraHeight = Camera.main.orthographicSize * 2.6f ;
			float cameraWidth = cameraHeight /Screen.height * Screen.width;


			Vector3 localScale = transform.localScale;
			localScale.x = cameraWidth / spriteWidth;
			transform.localScale = localScale;
	
			Vector3 localScaleTemp = transform.localScale;
			localScaleTemp.y = cameraHeight / spriteHeight;
			transform.localScale = localScaleTemp;
		}
	}
