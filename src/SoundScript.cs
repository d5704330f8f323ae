/*
 * Wraps an AudioSource with play, stop and volume controls configured in the inspector. With the
 * pitch modifier on, each play raises the pitch by pitchStep up to maxPitch, and Update returns it
 * to 1.0 once resetPitchTimerMax seconds pass without another play.
 */
using UnityEngine;

public class SoundScript : MonoBehaviour
{
	[SerializeField]
	private AudioSource audioSource;

	[SerializeField]
	private float titleVolume = 1.0f;

	[SerializeField]
	private float gameVolume = 1.0f;

	[SerializeField]
	private bool canReplay = false; 


	[SerializeField]
	private bool hasPitchModifier = false;

	[SerializeField]
	private float pitchStep = 0.025f;

	[SerializeField]
	private float maxPitch = 1.8f;

	private float resetPitchTimer = 0.0f;

	[SerializeField]
	private float resetPitchTimerMax = 2.0f;

	private bool pitchStarted = false;



	public void PlaySound()
	{
		if (audioSource != null)
		{
			// A sound that is already playing is restarted only when canReplay is set; otherwise
			// the call does nothing.
			if (!audioSource.isPlaying || canReplay)
			{
					if(hasPitchModifier)
					{
						pitchStarted = true;
						// Restarting the timer on each play means the pitch resets only after a
						// quiet gap.
						resetPitchTimer = 0.0f;

						float pitchValue = audioSource.pitch;

						// With the defaults, each play moves the pitch up 0.025 from 1.0; at 1.79
						// the next step would give 1.815, so it is clamped to 1.8.
						if(pitchValue + pitchStep <= maxPitch)
						{
							pitchValue = pitchValue + pitchStep;
						}
						else
						{
							pitchValue = maxPitch;
						}

						audioSource.pitch = pitchValue;
					}

					audioSource.Play();
				
			}
		}
	}

	public void SetTitleVolume()
	{
		if (audioSource != null)
		{
			audioSource.volume = titleVolume;
		}
	}

	public void SetGameVolume()
	{
		if (audioSource != null)
		{
			audioSource.volume = gameVolume;
		}
	}

	public void SetVolume(float value)
	{
		if (audioSource != null)
		{
			// The given value is scaled by gameVolume; for example, 0.5 with gameVolume 0.8 gives
			// a volume of 0.4.
			audioSource.volume = (value * gameVolume);
		}
	}

	public void StopSound()
	{
		if (audioSource != null)
		{
			if (audioSource.isPlaying)
			{
				audioSource.Stop();
			}
		}
	}

	// Use this for initialization
	void Start()
	{
			
	}
		
	// Update is called once per frame
	void Update()
	{
		// Counts time since the last pitched play. After resetPitchTimerMax seconds, pitchStarted
		// is cleared and the pitch goes back to 1.0.
		if (hasPitchModifier && pitchStarted)
		{
			resetPitchTimer += Time.deltaTime;
			if(resetPitchTimer >= resetPitchTimerMax)
			{
				resetPitchTimer = 0.0f;
				pitchStarted = false;
				audioSource.pitch = 1.0f;
			}
		}
	}
}
