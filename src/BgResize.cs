using UnityEngine;


	/// <summary>
	/// Like BgResize1, but height uses 2.6 instead of 2 times orthographicSize, overfilling the
	/// view by 30%.
	/// </summary>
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
			// size.x is width and size.y height, whatever the variable names say.
			float worldScreenHeight =spriteRenderer[0].sprite.bounds.size.x;
			float worldScreenWidth = spriteRenderer[0].sprite.bounds.size.y;

			float cameraHeight = Camera.main.orthographicSize * 2.6f ;
			float cameraWidth = cameraHeight /Screen.height * Screen.width;


			Vector3 localScale = transform.localScale;
			localScale.x = cameraWidth / worldScreenHeight;
			transform.localScale = localScale;
	
			Vector3 localScaleTemp = transform.localScale;
			localScaleTemp.y = cameraHeight / worldScreenWidth;
			transform.localScale = localScaleTemp;
		}
	}
