/*
 * Eases the camera back from a dab into normal play. EStart clears the dab animation, stops the
 * player's rigidbody and hands it back to physics, then sets the flag that Update acts on each
 * frame until the field of view reaches 50.
 */
using UnityEngine;

public class DabOff : MonoBehaviour
{
	private bool returningToPlay;

	public void EStart()
	{
		PlayerController.instance.currentPlayer.animator.SetBool("Dab", false);
		PlayerController.instance.rb.velocity = Vector3.zero;
		PlayerController.instance.rb.useGravity = true;
		PlayerController.instance.rb.isKinematic = false;
		returningToPlay = true;
	}

	private void Update()
	{
		if (returningToPlay)
		{
			PlayerController.instance.cameraController.isPlaying = true;
			PlayerController.instance.cameraController.comboTrigger.GetComponent<Collider>().enabled = true;
			if (Camera.main.fieldOfView < 50f)
			{
				// Each frame closes 3% of the gap to 80, so a view of 30 becomes 31.5; the loop
				// exits at 50, before reaching 80.
				Camera.main.fieldOfView = Mathf.Lerp(Camera.main.fieldOfView, 80f, 0.03f);
				PlayerController.instance.cameraController.transform.eulerAngles = Vector3.Lerp(PlayerController.instance.cameraController.transform.eulerAngles, new Vector3(28.55f, 0f, 0f), 0.03f);
			}
			else
			{
				returningToPlay = false;
				GameUI.instance.AdAnimator.SetBool("Combo", false);
				GameUI.instance.AdAnimator.SetBool("Ccombo", false);
			}
		}
	}
}
