/*
 * Downloads an image from a URL in a coroutine and passes the texture to the callback. It passes
 * null when the request reports an error or has no texture, then disposes the request.
 */
using UnityEngine;
using System.Collections;

public class WWWImageLoader : MonoBehaviourSingleton<WWWImageLoader> {
	
	public void GetUrlImage(string url, System.Action<Texture> onComplete)
	{
		StartCoroutine (GetUrlImageExec (url, onComplete));
	}

	IEnumerator GetUrlImageExec(string url, System.Action<Texture> onComplete)
	{
		WWW www = new WWW (url);

		// Wait for download to complete
		yield return www;
		
		if (www.error == null && www.texture != null) 
        {
			onComplete.Call(www.texture);
		} 
        else 
        {
			onComplete.Call(null);
		}
		www.Dispose();
	}
}
