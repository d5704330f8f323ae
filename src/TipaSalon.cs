using UnityEngine;

public class TipaSalon : MonoBehaviour {

	public HairManager hairManager;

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
	/// Resetting the salon only resets the hair strands through the hair manager.
	/// </summary>
	public void ResetToInitState()
	{
		hairManager.ResetSuvite ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
