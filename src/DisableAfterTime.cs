/*
 * Deactivates its GameObject a configurable number of seconds after each time it is enabled.
 */
using System.Collections;
using UnityEngine;

public class DisableAfterTime : MonoBehaviour
{
    public float seconds = 4f;

    private IEnumerator DisableAfterDelay()
    {
        yield return new WaitForSeconds(seconds);
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // Each enable starts a fresh countdown.
        StartCoroutine(DisableAfterDelay());
    }
}
