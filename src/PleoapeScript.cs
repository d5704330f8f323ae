/*
 * Triggers random blinks on an Animator: every blinkTimerMax seconds a coin flip decides whether
 * to blink, and after a blink the timer pauses for waitTimerMax seconds.
 */
using UnityEngine;

public class PleoapeScript : MonoBehaviour 
{
	[SerializeField] private Animator anim;

	[SerializeField] private float blinkTimerMax = 0.5f;
	[SerializeField] private float waitTimerMax = 1f;

	private float blinkTimer;
	[SerializeField] private float blinkMultiplierMax = 2f;

	private bool hasBlink;
	private float waitTimer;

	// Use this for initialization
	void Start () 
	{
	
	}

	public void DoBlink()
	{
		hasBlink = true;
		// A random playback factor between 1 and blinkMultiplierMax is passed to the animator as
		// BlinkMultiplier.
		float randBlink = Random.Range(1.0f, blinkMultiplierMax);
		anim.SetFloat("BlinkMultiplier", randBlink);
		anim.SetBool("Blink", true);
	}

	// Update is called once per frame
	void Update () 
	{
		if (hasBlink == false)
		{
			blinkTimer += Time.deltaTime;
			if (blinkTimer >= blinkTimerMax)
			{
				// The integer range excludes 2, so the result is 0 or 1, a one-in-two chance.
				int chance = Random.Range(0, 2);
				blinkTimer = 0;
				if (chance == 0)
				{
					DoBlink();
				}
			}
		}
		else
		{
			waitTimer += Time.deltaTime;
			if (waitTimer >= waitTimerMax)
			{
				waitTimer = 0;
				hasBlink = false;
			}
		}
	}
}
