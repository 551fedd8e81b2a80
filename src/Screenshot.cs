/*
 * Captures a rectangle of the rendered screen into a PNG under Application.persistentDataPath. The
 * overload taking a message and title then opens the Android share chooser for that file. Both
 * coroutines wait for WaitForEndOfFrame so ReadPixels sees the finished frame, and they destroy
 * the texture once it is encoded. The static filePath keeps the last written path for
 * getScreenshotPath.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System;

public class Screenshot : MonoBehaviour
{
    private static string filePath;

    /// <summary>
    /// A five-argument call resolves to this overload, which only saves; C# prefers it over the one
    /// that would need default values filled in.
    /// </summary>
    public void SaveScreenshot(float startX, float startY, float width, float height, string filename)
    {
        StartCoroutine(ISaveScreenshot(startX, startY, width, height, filename));
    }

    public void SaveScreenshot(float startX, float startY, float width, float height, string filename, string message = "", string title = "")
    {
        StartCoroutine(ISaveScreenshot(startX, startY, width, height, filename,message,title));
    }

    public static string getScreenshotPath()
    {
        return filePath;
    }


    public static void ShareImage(String imagePath, String message, String title = "")
    {
    	// The share stops with only a log line when the file is missing.
    	AndroidJavaObject file = new AndroidJavaObject("java.io.File", imagePath);
    	bool fileExists = file.Call<bool>("exists");
    	if(!fileExists)
	    {
	        Debug.Log("Sharing failed: image file not found.");
	        return;
	    }

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
        intentObject.Call<AndroidJavaObject>("setType", "image/*");

        AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", file);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<String>("EXTRA_STREAM"), uriObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<String>("EXTRA_TEXT"), message);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        
        // createChooser wraps the ACTION_SEND intent so the system shows its app picker with the
        // given title.
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject,title);
        currentActivity.Call("startActivity", chooser );
    }

    private IEnumerator ISaveScreenshot(float startX, float startY, float width, float height, string filename)
    {
        yield return new WaitForEndOfFrame();

        Texture2D texture = CaptureScreenshot(startX, startY, width, height);

        //получение байтов
        byte[] bytes = texture.EncodeToPNG();
        Destroy(texture);

        //пути
        filePath = Path.Combine(Application.persistentDataPath, filename + ".png");

        //запись на сохраниение
        File.WriteAllBytes(filePath, bytes);

    }

    private IEnumerator ISaveScreenshot(float startX, float startY, float width, float height, string filename, string message, string title)
    {
        yield return new WaitForEndOfFrame();

        Texture2D texture = CaptureScreenshot(startX, startY, width, height);

        //получение байтов
        byte[] bytes = texture.EncodeToPNG();
        Destroy(texture);

        //пути
        filePath = Path.Combine(Application.persistentDataPath, filename + ".png");
        //запись на сохраниение
        File.WriteAllBytes(filePath, bytes);
        ShareImage(filePath,message,title);
    }

    private static Texture2D CaptureScreenshot(float startX, float startY, float width, float height)
    {

        // Width and height are truncated to ints. ReadPixels copies the bottom-left-origin screen
        // rectangle into the texture starting at its own corner.
        Texture2D texture = new Texture2D((int)width, (int)height, TextureFormat.RGB24, false);

        texture.ReadPixels(new Rect(startX, startY, width, height), 0, 0);

        texture.Apply();

        return texture;
    }

}
