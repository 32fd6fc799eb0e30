/*
 * Downloads an image with a WWW request run as a coroutine on a MonoBehaviour supplied by the
 * caller. It passes the resulting texture, or null when the request errors, to the
 * _mTextureLoaderEvent subscribers once and then clears them.
 */
using UnityEngine;
using System.Collections;

public class LoadImageFromServer {
	public delegate void ImageLoaderDelegate(Texture2D aData);
	public event ImageLoaderDelegate _mTextureLoaderEvent;
	public Vector2 mSizeOfImage;
	private MonoBehaviour mMonoBehaviour;
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	public void LoadImage(string aUrl,MonoBehaviour aObject,Vector2 aDimentionOfImage)
	{
		try
		{
		mMonoBehaviour = aObject;
		mSizeOfImage = aDimentionOfImage;
		WWW www = new WWW (aUrl);
		aObject.StartCoroutine (DownloadStaticTexture (www));
		}
		catch(System.Exception){}
	}
	
	private IEnumerator DownloadStaticTexture(WWW www)
	{
		Texture2D texture = null;
		yield return www;
		try{
			if (www.error == null) {
				// The texture is created at the size passed to LoadImage; errors while filling it
				// are swallowed, so subscribers may receive null.
				texture = new Texture2D ((int)mSizeOfImage.x, (int)mSizeOfImage.y, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture (texture);
			}
		}catch{}
		if (_mTextureLoaderEvent != null)
		{
			_mTextureLoaderEvent (texture);
			_mTextureLoaderEvent = null;
		}
		www.Dispose();
		mMonoBehaviour.StopCoroutine("DownloadStaticTexture");
	}
}
