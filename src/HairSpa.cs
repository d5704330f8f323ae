/*
 * Flags dragged tools as being over this spa zone and drives the zone's sprite fade and sparkle
 * burst. The trigger callbacks set DragScript.hasTrigger on a collider whose tag the chosen
 * triggerActivater accepts, and clear it on exit, so the flag follows the overlap. Each fade
 * method takes one step per call using Time.deltaTime and the speeds on MainManager's gameManager,
 * reporting completion through fadeInDone and fadeOutDone, which ResetToInitState clears. Start
 * caches the sprite's bounds, flattened to z 0, as the area AddSparkles spawns into.
 */
using UnityEngine;

/// <summary>
/// Spa layer that marks a dragged tool's DragScript.hasTrigger while a collider with a matching
/// tag overlaps it. It also fades its sprite and scatters sparkles over the sprite's bounds.
/// </summary>
public class HairSpa : MonoBehaviour 
{
	[SerializeField] private SpriteRenderer spriteRend;
	[SerializeField] private HintScript hint;

	private Color initColor;

	public bool fadeInDone;
	public bool fadeOutDone;
	public bool useSparkles;

	public enum TriggerActivater
	{
		Empty = 0,
		Perie = 1,
		Shower = 2,
		Drier = 3,
		Shampoo = 4,
		Conditioner = 5,
		Prosop = 6
	}
	/// <summary>
	/// Selects which drag tags this zone accepts; values with no case in the trigger switches
	/// accept nothing.
	/// </summary>
	public TriggerActivater triggerActivater;

	/// <summary>
	/// World-space corners of the sprite's bounds, captured once in Start and reused by every
	/// AddSparkles call.
	/// </summary>
	private Vector3 minPos;
	private Vector3 maxPos;

	// Use this for initialization
	void Start () 
	{
		initColor = new Color();
		initColor.r = 1.0f;
		initColor.g = 1.0f;
		initColor.b = 1.0f;
		initColor.a = 1.0f;

		HideHint();

		minPos = spriteRend.bounds.min;
		minPos.z = 0;

		maxPos = spriteRend.bounds.max;
		maxPos.z = 0;
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{
		switch(triggerActivater)
		{
		case TriggerActivater.Empty: break;

		case TriggerActivater.Perie:
			if( coll.gameObject.tag == "perieDrag") 
			{
				coll.GetComponent<DragScript>().hasTrigger = true;
			}
			break;
		case TriggerActivater.Shower:

			// The Shower zone accepts four tool tags, so several tools share one area.
			if( coll.gameObject.tag == "showerDrag" || coll.gameObject.tag == "prosopDrag" 
				|| coll.gameObject.tag == "conditionerDrag" || coll.gameObject.tag == "drierDrag") 
			{
				coll.GetComponent<DragScript>().hasTrigger = true;
			}
			break;
		case TriggerActivater.Shampoo:

			if( coll.gameObject.tag == "shampooDrag" ) 
			{
				coll.GetComponent<DragScript>().hasTrigger = true;
			}
			break;
		}
	}

	void OnTriggerExit2D(Collider2D coll)
	{
		switch(triggerActivater)
		{
		case TriggerActivater.Empty: break;

		case TriggerActivater.Perie:
			if( coll.gameObject.tag == "perieDrag")
			{
				coll.GetComponent<DragScript>().hasTrigger = false;
			}
			break;
		case TriggerActivater.Shower:
			if( coll.gameObject.tag == "showerDrag" || coll.gameObject.tag == "prosopDrag" 
				|| coll.gameObject.tag == "conditionerDrag" || coll.gameObject.tag == "drierDrag")
			{
				coll.GetComponent<DragScript>().hasTrigger = false;
			}
			break;
		case TriggerActivater.Shampoo:
			if( coll.gameObject.tag == "shampooDrag" )
			{
				coll.GetComponent<DragScript>().hasTrigger = false;
			}
			break;
		}
		
	}
	void OnTriggerStay2D(Collider2D coll)
	{
		switch(triggerActivater)
		{
		case TriggerActivater.Empty: break;

		case TriggerActivater.Perie:

			// While staying, Perie and Shower set the flag again only when the game manager
			// reports input movement, so a tool held still keeps its current value; Shampoo sets
			// it on every stay frame.
			if( coll.gameObject.tag == "perieDrag" && MainManager.instance.gameManager.inputMoving)
			{
				coll.GetComponent<DragScript>().hasTrigger = true;
			}
			break;
		case TriggerActivater.Shower:

			if( coll.gameObject.tag == "showerDrag" || coll.gameObject.tag == "prosopDrag" 
				|| coll.gameObject.tag == "conditionerDrag" || coll.gameObject.tag == "drierDrag") 
			{
				if (MainManager.instance.gameManager.inputMoving)
				{
					coll.GetComponent<DragScript>().hasTrigger = true;
				}
			}
			break;
		case TriggerActivater.Shampoo:

			if( coll.gameObject.tag == "shampooDrag" )
			{
				coll.GetComponent<DragScript>().hasTrigger = true;
			}
		break;
		}
		
	}

	public void AddSparkles()
	{
		int min = 20;
		int max = 40;

		// Integer Random.Range excludes the max, giving 20 to 39, and the inclusive loop bound
		// adds one more pass, so 21 to 40 sparkles spawn.
		int randCount = Random.Range(min, max);
		for (int n = 0; n <= randCount ; n ++)
		{
			GameObject go = Instantiate(MainManager.instance.gameManager.sparkeTemplate) as GameObject;

			Vector3 v3 = new Vector3(0, 0, 0);
			v3.x = Random.Range(minPos.x, maxPos.x);
			v3.y = Random.Range(minPos.y, maxPos.y);

			go.transform.position = v3;
			// Marked right after instantiation so each sparkle removes itself after its set number
			// of pulses.
			go.GetComponent<Sparkle>().SetAutoDestroy();
		}
	}

	public void ShowHint()
	{
		if (hint != null)
		hint.SetActive();
	}

	public void HideHint()
	{
		if (hint != null)
		hint.SetInactive();
	}

	public void SetActive()
	{
		gameObject.SetActive(true);
	}

	public void SetInactive()
	{
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Restores opaque white and clears both fade flags so a new fade is tracked from scratch.
	/// </summary>
	public void ResetToInitState()
	{
		initColor = new Color();
		initColor.r = 1.0f;
		initColor.g = 1.0f;
		initColor.b = 1.0f;
		initColor.a = 1.0f;

		fadeInDone = false;
		fadeOutDone = false;

		spriteRend.color = initColor;
	}

	public void SetToMinAlpha()
	{
		Color color = spriteRend.color;
		color.a = 0.0f;
		spriteRend.color = color;
	}

	public void SetToMaxAlpha()
	{
		Color color = spriteRend.color;
		color.a = 1.0f;
		spriteRend.color = color;
	}

	public void DecreaseAlpha()
	{
		Color color = spriteRend.color;
		// If this frame's step would bring alpha to zero or below, alpha is left as it is and
		// fadeOutDone is set; e.g. alpha 0.05 with deltaTime 0.02 and speed 3 would step by 0.06,
		// so alpha stays 0.05 and the fade reports done.
		if( color.a - Time.deltaTime * MainManager.instance.gameManager.alphaDecreaseSpeed > 0.0f)
		{
			color.a -= Time.deltaTime * MainManager.instance.gameManager.alphaDecreaseSpeed;
			fadeOutDone = false;
		}
		else
		{
			fadeOutDone = true;
		}

		spriteRend.color = color;
	}

	public void IncreaseAlpha()
	{
		Color color = spriteRend.color;
		// Mirrors DecreaseAlpha: a step that would reach 1 or more is skipped and fadeInDone is
		// set instead.
		if( color.a + Time.deltaTime * MainManager.instance.gameManager.alphaIncreaseSpeed < 1f)
		{
			color.a += Time.deltaTime * MainManager.instance.gameManager.alphaIncreaseSpeed;
			fadeInDone = false;
		}
		else
		{
			fadeInDone = true;
		}

		spriteRend.color = color;
	}

	// Update is called once per frame
	void Update () 
	{
		
	}
}
