/*
 * Holds a CircleTrigger reference; scene data saved under the name cnl still loads into it.
 */
using UnityEngine;
using UnityEngine.Serialization;

public class LinkToCircleTrigger : MonoBehaviour
{
    [FormerlySerializedAs("cnl")] public CircleTrigger circle;
}
