/*
 * On player contact, adds a level center and hides the parent object.
 */
using UnityEngine;

public class CenterTrigger : MonoBehaviour
{
	private void OnTriggerEnter(Collider hit)
	{
		if (hit.tag == "Player")
		{
			LevelGeneration.instance.AddNewLevelCenter();
			transform.parent.gameObject.SetActive(false);
		}
	}
}
