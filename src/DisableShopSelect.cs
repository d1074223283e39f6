/*
 * Clears the Animator's "Select" bool whenever the animator state carrying this behaviour is
 * exited.
 */
using UnityEngine;

public class DisableShopSelect : StateMachineBehaviour
{
    public DisableShopSelect()
    {
    }

    public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
    {
        animator.SetBool("Select", false);
    }
}
