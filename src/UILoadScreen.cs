/*
 * Shows a timed loading screen: ShowLoadScreen activates the object and starts the timer, and
 * Update advances it each frame while loading. The fill bar tracks elapsed time over stayTimerMax.
 * When time is up, the object hides itself and MainManager shows the title screen.
 */
using UnityEngine;

public class UILoadScreen : MonoBehaviour
{
    private float stayTimer;

    [SerializeField]
    private float stayTimerMax = 4.0f;

    [SerializeField]
    private UIFillBar loadBar;

    private bool isLoading = false;

    [SerializeField]
    private SoundScript mainMusicLoad;

    [SerializeField]
    private SoundScript chimesSound;

	// Use this for initialization
	void Start ()
    {
		
	}

    public void ShowLoadScreen()
    {
        stayTimer = 0.0f;
        gameObject.SetActive(true);
        isLoading = true;
    }

    public void PlayMainMusic()
    {
        mainMusicLoad.PlaySound();
    }

    public void PlayChimesSound()
    {
        chimesSound.PlaySound();
    }
	
    private void DoLoad()
    {
        stayTimer += Time.deltaTime;
        // Example: after 1 s of a 4 s stay the bar is at 0.25; the clamp keeps the last frame's
        // overshoot from passing 1.
        float value = stayTimer / stayTimerMax;

        if(value > 1.0f)
        {
            value = 1.0f;
        }

        if(loadBar != null)
        {
            loadBar.SetFill(value);
        }

        // isLoading is cleared before the object is deactivated, so the title screen is requested
        // only once.
        if(stayTimer >= stayTimerMax)
        {
            isLoading = false;
            stayTimer = 0.0f;
            gameObject.SetActive(false);

            MainManager.instance.ShowTitleScreen();
        }
    }

	// Update is called once per frame
	void Update ()
    {
		if(isLoading)
        {
            DoLoad();
        }
	}
}
