/*
 * Randomly triggers one of several animations on one or two Animators in step. Update alternates
 * between two phases. While idle, it checks every changeStateTimerMax seconds and, on a coin flip,
 * calls ChangeState. After a change, it waits waitTimerMax seconds before it starts checking
 * again.
 */
using UnityEngine;

public class SpranceneScript : MonoBehaviour {

	[SerializeField]
	private Animator anim;

	[SerializeField]
	private Animator anim2;

	[SerializeField]
	private float changeStateTimerMax = 0.8f;

	private float changeStateTimer;

	private bool hasChangeState;

	[SerializeField]
	private float waitTimerMax = 1.2f;
	
	private float waitTimer;

	[SerializeField]
	private float animMultiplierMin = 0.2f;

	[SerializeField]
	private float animMultiplierMax = 1f;

	[SerializeField]
	private int maxAnims = 4;

	// Use this for initialization
	void Start () {
	
	}

	private void ChangeState()
	{
		// The integer range excludes maxAnims, so with the default of 4 only Anim1 to Anim3 can be
		// picked.
		int randomAnim = Random.Range (1, maxAnims);
		string animName = "Anim" + randomAnim.ToString ();
		string animMultiplierName = "Anim" + randomAnim.ToString() + "Multiplier";			
		float randomAnimMultiplier = Random.Range (animMultiplierMin, animMultiplierMax);
		anim.SetFloat(animMultiplierName, randomAnimMultiplier);		
		anim.SetBool (animName, true);
		
		// The optional second Animator gets the same parameter and speed, so both play the same
		// animation together.
		if(anim2 != null)
		{
			anim2.SetFloat(animMultiplierName, randomAnimMultiplier);
			anim2.SetBool(animName, true);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(!hasChangeState)
		{
			changeStateTimer += Time.deltaTime;
			
			if(changeStateTimer >= changeStateTimerMax)
			{
				changeStateTimer = 0;
				
				// Random.Range(0, 2) yields 0 or 1, so each check triggers a change about half the
				// time.
				int chance = Random.Range(0, 2);
				
				if(chance == 0)
				{
					ChangeState();			
					hasChangeState = true;
				}

			}
		}
		else
		{
			waitTimer += Time.deltaTime;
			
			if(waitTimer >= waitTimerMax)
			{
				waitTimer = 0;
				hasChangeState = false;
			}
		}

	}
}
