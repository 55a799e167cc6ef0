/*
 * Shares a screenshot with the current score. A button calls shareScreenshot, which starts the
 * capture coroutine unless one is already running; the isProcessing flag is set for the whole run.
 * The coroutine grabs the finished frame, writes it as a PNG named by the current time in the
 * persistent data folder, and outside the editor opens the Android share sheet with that image and
 * a text holding the shared score from SoundSC.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;
using System.Collections.Generic;

public class ShareScreenshot : MonoBehaviour
{
	private bool isProcessing;

	public float startX, startY;
	public int valueX, valueY;


	public void shareScreenshot()
	{
		if (!isProcessing)
		{
			StartCoroutine(captureScreenshot());
		}
	}

	public IEnumerator captureScreenshot()
	{
		isProcessing = true;

		// ReadPixels must run after the frame is rendered, or it would read an incomplete image.
		yield return new WaitForEndOfFrame();

		Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenTexture.Apply();

		byte[] dataToSave = screenTexture.EncodeToPNG();
		// Only the PNG bytes are needed from here on, so the texture is destroyed to free it.
		Destroy(screenTexture);

		string destination = Path.Combine(Application.persistentDataPath, DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
		File.WriteAllBytes(destination, dataToSave);

		// The share step uses Android Java classes, so the editor only saves the file.
		if (!Application.isEditor)
		{
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
			AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "WOW! I got " +  SoundSC.currentScore + " points in Toubey Scream Jump!\nPlay with me it's free: \nhttps://play.google.com/store/apps/details?id=com.calvanex.toubey");
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "My new score on Toubey !");
			intentObject.Call<AndroidJavaObject>("setType", "image/png");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			currentActivity.Call("startActivity", intentObject);
		}

		isProcessing = false;
	}


}
