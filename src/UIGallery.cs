/*
 * Builds the expected paths of saved screenshots numbered 1 up to the "LastPrint" counter in
 * PlayerPrefs, and can read an image file into a texture. On iOS each path sits in a CandyPrincess
 * subfolder of persistentDataPath, and that folder is created; on other platforms files sit
 * directly in persistentDataPath.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class UIGallery : MonoBehaviour
{
    /// <summary>
    /// When the LastPrint key is missing, this 1 is written as its value.
    /// </summary>
    private int lastPrintID = 1;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void LoadScreenshots()
    {
        if(PlayerPrefs.HasKey("LastPrint"))
        {
            lastPrintID = PlayerPrefs.GetInt("LastPrint");
        }
        else
        {
            PlayerPrefs.SetInt("LastPrint", lastPrintID);
        }

        // Counter values start at 1, matching the numbering CaptureScreenShot gives its files.
        for (int i = 1; i <= lastPrintID; i++)
        {
            String fileName = "Candy-Princess-" + i.ToString() + ".jpg";
            String folderPath = "CandyPrincess";

            String defaultPath = Application.persistentDataPath + '/' + fileName;

            if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                String path = Path.Combine(folderPath, fileName);
                defaultPath = Path.Combine(Application.persistentDataPath, path);

                String dir = Path.GetDirectoryName(defaultPath);
                // CreateDirectory does nothing if the folder already exists, so repeating it for
                // each file is harmless.
                Directory.CreateDirectory(dir);
            }

            
        }
    }

    /// <summary>
    /// Returns null when the file is missing; otherwise LoadImage decodes the bytes and resizes the
    /// 2x2 placeholder to the image size.
    /// </summary>
    Texture2D LoadPNG(string filePath)
    {
        Texture2D tex = null;

        if (File.Exists(filePath))
        {
            var fileData = File.ReadAllBytes(filePath);

            tex = new Texture2D(2, 2);
            tex.LoadImage(fileData);
        }

        return tex;
    }
}
