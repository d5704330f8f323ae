using UnityEngine;

public class TipaSpa : MonoBehaviour {

	public HairSpa defaultHair;

	public HairSpa defaultHairBad;
	
	public HairSpa hairConditioner;
	
	public HairSpa hairWater;
	
	public HairSpa hairShampoo;
	
	public HairSpa hairSpuma;
	
	public HairSpa defaultHairWet;
	
	public HairSpa hairEnd;

	public CaltiManager calti;

	public HairSpa background;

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

	/// <summary>
	/// All stages are reset first, then visibility is set so only the two default hair layers show
	/// and the tangles are hidden.
	/// </summary>
	public void ResetToInitState()
	{
		defaultHair.ResetToInitState ();
		
		defaultHairBad.ResetToInitState ();
		
		hairConditioner.ResetToInitState ();
		
		hairWater.ResetToInitState ();
		
		hairShampoo.ResetToInitState ();
		
		defaultHairWet.ResetToInitState ();
		
		hairSpuma.ResetToInitState ();
		
		hairEnd.ResetToInitState ();

		// The tangles are reset before being hidden so they come back in their initial state.
		calti.ResetCalti ();

		calti.SetInactive ();
		
		defaultHair.SetActive ();
		
		defaultHairBad.SetActive ();
		
		hairConditioner.SetInactive ();
		
		hairWater.SetInactive ();
		
		hairShampoo.SetInactive ();
		
		defaultHairWet.SetInactive ();
		
		hairSpuma.SetInactive ();
		
		hairEnd.SetInactive ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
