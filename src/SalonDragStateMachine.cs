/*
 * Animator state behaviour for salon tool animations: entering the state clears the Animate bool,
 * and leaving it sets the game manager's ended flag for the chosen dragType, then calls
 * ResetCurrentToolAnim for every type.
 */
using UnityEngine;

public class SalonDragStateMachine : StateMachineBehaviour {

	public enum DragType
	{
		Foarfece = 0,
		Placa = 1,
		Ondulator = 2,
		Grower = 3
	}
	public DragType dragType;

	public override void OnStateEnter (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		// Because Animate is cleared on entry, it has to be set again to start another run.
		animator.SetBool("Animate", false);
	}
	public override void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		switch(dragType)
		{
		case DragType.Foarfece:
			MainManager.instance.gameManager.foarfeceAnimEnded = true;
			break;
		case DragType.Grower:
			MainManager.instance.gameManager.growerAnimEnded = true;
			break;
		case DragType.Ondulator:
			MainManager.instance.gameManager.ondulatorAnimEnded = true;
			break;
		case DragType.Placa:
			MainManager.instance.gameManager.placaAnimEnded = true;
			break;
		}

		MainManager.instance.gameManager.ResetCurrentToolAnim();
    }
}
