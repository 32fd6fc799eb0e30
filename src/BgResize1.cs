/*
 * At Start, scales this object so its first SpriteRenderer's sprite exactly covers the main
 * orthographic camera's view. Width and height are stretched separately to match the screen
 * aspect.
 */
using UnityEngine;


	public class BgResize1 : MonoBehaviour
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

			// orthographicSize is half the visible height, so doubling it gives the full height.
			// For example, a size of 5 on a 480x800 screen gives 10 units tall and 10/800*480 = 6
			// units wide.
			float cameraHeight = Camera.main.orthographicSize * 2;
			float cameraWidth = cameraHeight /Screen.height * Screen.width;


			Vector3 localScale = transform.localScale;
			localScale.x = cameraWidth / spriteWidth;
			transform.localScale = localScale;
	
			Vector3 localScaleTemp = transform.localScale;
			localScaleTemp.y = cameraHeight / spriteHeight;
			transform.localScale = localScaleTemp;
		}
	}
