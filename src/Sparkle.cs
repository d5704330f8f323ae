/*
 * Animates a sparkle that, after a random delay, keeps growing to its starting scale and shrinking
 * to minScale while it rotates, and can destroy itself after a set number of shrink cycles. Start
 * records the starting x scale as maxScale, then collapses the object to zero so the first growth
 * starts from nothing.
 */
using UnityEngine;

public class Sparkle : MonoBehaviour 
{
	[SerializeField] private float minScale;
	[SerializeField] private float maxScale;

	private float scaleInSpeedMin = 1.5f;
	private float scaleInSpeedMax = 2.5f;

	private float scaleInSpeed = 2f;

	private float scaleOutSpeedMin = 2.3f;
	private float scaleOutSpeedMax = 3.4f;

	private float scaleOutSpeed = 1.5f;


	[SerializeField] private float rotationSpeedMin = 40f;
	[SerializeField] private float rotationSpeedMax = 60f;

	[SerializeField] private float rotationSpeed = 4f;
	private Vector3 currentScale;
	private Vector3 currentAngles;

	[SerializeField] private float waitTimerMin = 1f;
	[SerializeField] private float waitTimerMax = 3f;
	private float waitTimer;
	private float waitTimerRand;

	private bool fadeIn = true;
	[SerializeField] private bool autoDestroy;
	[SerializeField] private int destroyAfterSteps = 3;
	private int currentSteps;

	// Use this for initialization
	void Start () 
	{
		waitTimerRand = Random.Range(waitTimerMin, waitTimerMax);
		rotationSpeed = Random.Range(rotationSpeedMin, rotationSpeedMax);

		// Replaces the serialized maxScale with the object's own starting scale.
		maxScale = transform.localScale.x;

		// Speeds are multiplied by maxScale so pulse duration does not depend on size; growing
		// from 0 to maxScale takes between 1/2.5 and 1/1.5 seconds, about 0.4 to 0.67.
		scaleInSpeed = Random.Range(scaleInSpeedMin, scaleInSpeedMax) * maxScale;
		scaleOutSpeed = Random.Range(scaleOutSpeedMin, scaleOutSpeedMax) * maxScale;
		transform.localScale = new Vector3(0.0f, 0.0f, 1f);
	}

	public void SetAutoDestroy()
	{
		autoDestroy = true;
	}

	// Update is called once per frame
	void Update () 
	{
		// The delay runs only once, because waitTimer is never reset.
		if (waitTimer < waitTimerRand)
		{
			waitTimer += Time.deltaTime;
		}
		else
		{
			if (fadeIn)
			{
				currentScale = transform.localScale;
				currentScale.x += Time.deltaTime * scaleInSpeed;
				currentScale.y += Time.deltaTime * scaleInSpeed;

				if (currentScale.x >= maxScale)
				{
					currentScale = new Vector3(maxScale, maxScale, 1f);
					fadeIn = false;
				}
			}
			else
			{
				currentScale = transform.localScale;
				currentScale.x -= Time.deltaTime * scaleOutSpeed;
				currentScale.y -= Time.deltaTime * scaleOutSpeed;
				if (currentScale.x <= minScale)
				{
					currentScale = new Vector3(minScale, minScale, 1f);
					fadeIn = true;

					// Counts completed shrinks; with destroyAfterSteps at 3, an auto-destroy
					// sparkle is removed at the end of its third shrink.
					currentSteps++;
					if (autoDestroy)
					{
						if (currentSteps >= destroyAfterSteps)
						{
							Destroy(gameObject);
						}
					}
				}
			}
			transform.localScale = currentScale;


			currentAngles = transform.localEulerAngles;
			currentAngles.z -= Time.deltaTime * rotationSpeed;
			transform.localEulerAngles = currentAngles;
		}
	}
}
