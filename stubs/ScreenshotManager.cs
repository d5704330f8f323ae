// Stand-in for the screenshot plug-in (no renderer here): the screen is taken as a blank image of
// the screen's size, written as PNG bytes where the game's gallery code looks for it.
using System;
using System.IO;
using UnityEngine;

public static class ScreenshotManager
{
    public static event Action<Texture2D> OnScreenshotTaken;
    public static event Action<string> OnScreenshotSaved;
    public static event Action<string> OnImageSaved;

    /// <summary>
    /// Saves to persistentDataPath/fileName.jpg, in the album's folder on iPhone, then raises
    /// OnScreenshotTaken and OnScreenshotSaved with the path.
    /// </summary>
    public static void SaveScreenshot(string fileName, string albumName, string fileType, Rect screenArea)
    {
        Texture2D screen = new Texture2D(Screen.width, Screen.height);
        string folder = Application.persistentDataPath;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            folder = Path.Combine(folder, albumName);
        }
        Directory.CreateDirectory(folder);
        string path = Path.Combine(folder, fileName + ".jpg");
        File.WriteAllBytes(path, screen.EncodeToPNG());

        OnScreenshotTaken?.Invoke(screen);
        OnScreenshotSaved?.Invoke(path);
    }
}
