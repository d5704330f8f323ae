/*
 * Controls one strand of hair. Its five sprite layers take colours from parallel palettes on the
 * game manager, and its vertical scale stands for its length. CutHair and GrowHair step that
 * length by cutValue, clamped between minScale and maxScale. They also rescale the hint so its y
 * scale varies inversely with the strand's. ResetColor returns the strand to palette entry 0 and
 * full length.
 */
using UnityEngine;

public class SuvitaColor : MonoBehaviour {

	public int id;

	[SerializeField]
	private SpriteRenderer d1;
	
	[SerializeField]
	private SpriteRenderer d2;
	
	[SerializeField]
	private SpriteRenderer d3;
	
	[SerializeField]
	private SpriteRenderer d4;

	[SerializeField]
	private SpriteRenderer d5;

	public Transform toolPos;
	public Transform hint;

	/// <summary>
	/// Length limits and step. Starting from 1, five cuts reach 0.575, and the sixth clamps to 0.52
	/// instead of 0.49.
	/// </summary>
	private float minScale = 0.52f;
	private float maxScale = 1f;
	private float cutValue = 0.085f;

	// Use this for initialization
	void Start () {
	
	}

	public void SetActive()
	{
		gameObject.SetActive(true);
	}
	
	public void SetInactive()
	{
		gameObject.SetActive(false);
	}

	public void ActivateHint()
	{
		hint.gameObject.SetActive(true);
	}
	
	public void DeactivateHint()
	{
		hint.gameObject.SetActive(false);
	}
	
	public void ResetColor()
	{
		// Entry 0 of each palette is the starting colour.
		d1.color = MainManager.instance.gameManager.hairColors.c1Colors[0];
		d2.color = MainManager.instance.gameManager.hairColors.c2Colors[0];
		d3.color = MainManager.instance.gameManager.hairColors.c3Colors[0];
		d4.color = MainManager.instance.gameManager.hairColors.c4Colors[0];
		d5.color = MainManager.instance.gameManager.hairColors.c5Colors[0];
		
		Vector3 scale = transform.localScale;
		
		scale.y = maxScale;
		
		transform.localScale = scale;
	}

	/// <summary>
	/// The same index is used in all five palettes, so each palette must have an entry at value.
	/// </summary>
	public void SetColor(int value)
	{
		d1.color = MainManager.instance.gameManager.hairColors.c1Colors[value];
		d2.color = MainManager.instance.gameManager.hairColors.c2Colors[value];
		d3.color = MainManager.instance.gameManager.hairColors.c3Colors[value];
		d4.color = MainManager.instance.gameManager.hairColors.c4Colors[value];
		d5.color = MainManager.instance.gameManager.hairColors.c5Colors[value];
	}

	public void ResetHintScale()
	{
		if(hint != null)
		{
			hint.GetComponent<HintScript>().SetInitScale();
		}
	}

	public void CutHair()
	{
		Vector3 scale = transform.localScale;

		// The cut is taken whole only if it stays at or above minScale. Otherwise the length snaps
		// to the limit.
		if(scale.y - cutValue >= minScale)
		{
			scale.y -= cutValue;
		}
		else
		{
			scale.y = minScale;
		}

		transform.localScale = scale;

		// x stays fixed at 0.58, while y is 0.58 divided by the strand's scale. At a scale of
		// 0.915, y is about 0.634; at 0.52, it is about 1.115.
		Vector3 hintScale = new Vector3(0.58f, 0f, 1f);

		hintScale.y = (1f / scale.y) * 0.58f;

		hint.localScale = hintScale;
	}

	public void GrowHair()
	{
		Vector3 scale = transform.localScale;
		
		// Growing mirrors cutting and clamps at maxScale, so the strand never goes past full
		// length.
		if(scale.y + cutValue <= maxScale)
		{
			scale.y += cutValue;
		}
		else
		{
			scale.y = maxScale;
		}
		
		transform.localScale = scale;
		
		Vector3 hintScale = new Vector3(0.58f, 0f, 1f);
		
		hintScale.y = (1f / scale.y) * 0.58f;
		
		hint.localScale = hintScale;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
