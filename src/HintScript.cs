/*
 * Spins and pulses a hint marker while it is active. Each frame it turns the local z angle by
 * speed degrees per second and moves the x and y scale by fadeSpeed per second between the
 * starting x scale and half of it, reversing at each end. SetActive and SetInactive toggle both
 * the flag and the GameObject.
 */
using UnityEngine;

public class HintScript : MonoBehaviour 
{
	private Vector3 currentAngles;
	private Vector3 currentScale;
	private Vector3 initScale;
	private float speed = 100f;
	private float fadeSpeed = 2f;

	private bool isActive;
	private float maxScale;
	private float minScale;
	/// <summary>
	/// Starts false, so the first pulse shrinks toward minScale.
	/// </summary>
	private bool fadeIn;

	// Use this for initialization
	void Start () 
	{
		maxScale = transform.localScale.x;
		// For example, a starting x scale of 0.58 gives a pulse range of 0.29 to 0.58.
		minScale = maxScale * 0.5f;
		initScale = transform.localScale;
	}

	public void SetInitScale()
	{
		transform.localScale = new Vector3(0.58f, 0.58f, 1f);
	}

	public void SetActive()
	{
		isActive = true;
		gameObject.SetActive(true);
	}

	public void SetInactive()
	{
		isActive = false;
		gameObject.SetActive(false);
	}

	// Update is called once per frame
	void Update () 
	{
		if (isActive)
		{
			currentAngles = transform.localEulerAngles;
			currentAngles.z -= Time.deltaTime * speed;
			transform.localEulerAngles = currentAngles;

			currentScale = transform.localScale;
			if (fadeIn)
			{
				currentScale.x += Time.deltaTime * fadeSpeed;
				currentScale.y += Time.deltaTime * fadeSpeed;

				if (currentScale.x >= maxScale)
				{
					currentScale.x = maxScale;
					currentScale.y = maxScale;
					fadeIn = false;
				}
			}
			else
			{
				currentScale.x -= Time.deltaTime * fadeSpeed;
				currentScale.y -= Time.deltaTime * fadeSpeed;
				if (currentScale.x <= minScale)
				{
					currentScale.x = minScale;
					currentScale.y = minScale;
					fadeIn = true;
				}
			}
			transform.localScale = currentScale;
		}
	}
}
