using UnityEngine;

public class DisableShopSelect : StateMachineBehaviour
{
    public DisableShopSelect()
    {
    }

    public override void OnStateExit(Animator a, AnimatorStateInfo b, int c)
    {
        // Clears the animator's "Select" bool whenever any state using this behaviour exits, so
        // selection resets.
        a.SetBool("Select", false);
    }
}
