using UnityEngine;

public class LevelRotateController : MonoBehaviour
{
	public Transform Level;

	public bool dragged;

	public float rotateSpeed = 8f;

	private void Start()
	{
	}

	private void OnMouseDrag()
	{
		if (!this.dragged)
		{
			// Hides the hint on the first drag even before the game has started.
			this.dragged = true;
			GameUI.instance.rotateHint.enabled = false;
		}
		if (CameraController.instance.isPlaying && !PlayerController.instance.PlayerDead && !GameUI.instance.Paused)
		{
			// Deg2Rad converts degrees to radians, so a Mouse X of 1 at speed 8 turns about 0.14.
			float angle = Input.GetAxis("Mouse X") * this.rotateSpeed * Mathf.Deg2Rad;
			this.Level.Rotate(Vector3.down, angle);
		}
	}
}
