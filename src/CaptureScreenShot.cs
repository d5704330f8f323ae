/*
 * Takes screenshots through ScreenshotManager, numbers them with a counter kept in PlayerPrefs
 * under "LastPrint", and shows the saved file in a preview image. Capture hides the end-game
 * panel, starts a 0.2 s coroutine that shows it again, and asks ScreenshotManager to save. The
 * ScreenshotSaved handler is subscribed in OnEnable and removed in OnDisable; it loads the file
 * and, while the dress-up panel is active, switches to the captured-screen panel. The
 * openingCapturedPanel flag is set there and cleared by CloseCapturedScreen, and it stops the
 * coroutine from putting the end-game panel back over the preview.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class CaptureScreenShot : MonoBehaviour
{
    [SerializeField]
    private Image imageToShow;

    /// <summary>
    /// Copy of the persisted counter; it is incremented before each capture, so the first file gets
    /// number 1.
    /// </summary>
    private int lastPrintID = 0;
    private string lastPrintPath;
    private string fileName;
    private bool openFileStarted = false;
    /// <summary>
    /// True from the moment a preview opens until CloseCapturedScreen runs; ActivateUI reads it to
    /// decide whether to restore the end-game panel.
    /// </summary>
    private bool openingCapturedPanel = false;
    private Sprite shownSprite;


    // Use this for initialization
    void Start ()
    {
        
    }

    void OnEnable()
    {
        // The three handlers are static event subscriptions, so OnDisable must remove each one or
        // a disabled or destroyed object would still be called.
        ScreenshotManager.OnScreenshotTaken += ScreenshotTaken;
        ScreenshotManager.OnScreenshotSaved += ScreenshotSaved;
        ScreenshotManager.OnImageSaved += ImageSaved;
    }

    void OnDisable()
    {
        ScreenshotManager.OnScreenshotTaken -= ScreenshotTaken;
        ScreenshotManager.OnScreenshotSaved -= ScreenshotSaved;
        ScreenshotManager.OnImageSaved -= ImageSaved;
    }

    void ScreenshotTaken(Texture2D image)
    {
    }

    void ImageSaved(string path)
    {
    }

    /// <summary>
    /// The saved file is shown in the preview only while the dress-up panel is active. Otherwise it
    /// is loaded and then destroyed. The previous preview's sprite and texture are destroyed when a
    /// new one replaces them.
    /// </summary>
    void ScreenshotSaved(string path)
    {
        Debug.Log("Opening file " + path);

        Texture2D imaget2d = LoadPNG(path);
        if(MainManager.instance.activePanel == MainManager.ActivePanel.DressUp)
        {
            if (imaget2d != null)
            {
                openingCapturedPanel = true;
                MainManager.instance.uiManager.endGamePanel.SetInactive();
                MainManager.instance.uiManager.capturedScreen.SetActive();
                MainManager.instance.gameManager.tipaSalon.SetInactive();

                if (shownSprite != null)
                {
                    Destroy(shownSprite.texture);
                    Destroy(shownSprite);
                }
            imageToShow.sprite =  Sprite.Create(imaget2d, new Rect(0, 0, imaget2d.width, imaget2d.height), new Vector2(0.5f, 0.5f));
                shownSprite = imageToShow.sprite;
            }
            else
            {
                Debug.Log("Cannot Open Texture");
            }
        }
        else if (imaget2d != null)
        {
            Destroy(imaget2d);
        }
    }

    public void Capture()
    {
        // On a first run the key is missing, so 0 is written and the capture below becomes number
        // 1.
        if (PlayerPrefs.HasKey("LastPrint"))
        {
            lastPrintID = PlayerPrefs.GetInt("LastPrint");
        }
        else
        {
            PlayerPrefs.SetInt("LastPrint", lastPrintID);
        }

        MainManager.instance.soundManager.cameraClickSound.PlaySound();

        // Example: a stored 4 becomes 5, giving the file name Candy-Princess-5; the new value is
        // stored before saving, so the next capture never reuses it.
        lastPrintID++;
        PlayerPrefs.SetInt("LastPrint", lastPrintID);
        fileName = "Candy-Princess-" + lastPrintID.ToString();
        MainManager.instance.uiManager.endGamePanel.SetInactive();
        StartCoroutine(ActivateUI());
        ScreenshotManager.SaveScreenshot(fileName, "CandyPrincess", "jpeg", default(Rect));

    }

    public void CloseCapturedScreen()
    {
        MainManager.instance.uiManager.endGamePanel.SetActive();
        MainManager.instance.uiManager.capturedScreen.SetInactive();
        MainManager.instance.gameManager.tipaSalon.SetActive();

        // Clearing the flag lets later ActivateUI coroutines show the end-game panel again.
        openingCapturedPanel = false;
    }

    /// <summary>
    /// Returns null when the file is missing; otherwise LoadImage decodes the bytes, PNG or JPG,
    /// and resizes the 2x2 placeholder texture to the image size.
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

    IEnumerator ActivateUI()
    {
        yield return new WaitForSeconds(0.2f);

        // If a preview opened during the 0.2 s wait, the end-game panel stays hidden behind it.
        if(!openingCapturedPanel)
        {
            MainManager.instance.uiManager.endGamePanel.SetActive();
        }
        
    }
}
