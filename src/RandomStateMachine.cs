/*
 * Clears the Animator bool named Anim plus animID, such as Anim1, whenever its state is entered.
 */
using UnityEngine;

public class RandomStateMachine : StateMachineBehaviour
{
	[SerializeField] private int animID = 1;

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		string stringID = "Anim" + animID.ToString();
		animator.SetBool(stringID, false);
	}

}
