using UnityEngine;

public class LinkToCircleTrigger : MonoBehaviour
{
    /// <summary>
    /// Holds a CircleTrigger reference for other code to reach through this component.
    /// </summary>
    public CircleTrigger cnl;
}
