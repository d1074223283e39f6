/*
 * Shakes the main camera in x and y with a coroutine that moves it to a random offset from a rest
 * point each frame, then puts it back. Every public method writes the shared duration and
 * magnitude fields before starting it. Running shakes read these fields each frame, so a newer
 * call also changes older shakes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShakeScript : MonoBehaviour
{
	private float duration;
	private float magnitude;
	private int shakesRunning;
	private Vector3 restPosition;

	/// <summary>
	/// Set in Awake; if there are several instances, the last one to wake is kept.
	/// </summary>
	public static CameraShakeScript Instance;
	public void ShakeCameraPreset1() {
		duration = 151f;
		magnitude = 461f;
		StartCoroutine(ShakeCameraWithReductionx4());
	}
	public void ShakeCamera() {
		duration = 0.5f;
		magnitude = 0.3f;
		StartCoroutine(ShakeCameraWithReduction());
	}
	public void ShakeCameraPreset2() {
		duration = 857f;
		magnitude = 526f;
		StartCoroutine(ShakeCameraWithReductionx2());
	}
	/// <summary>
	/// Returns the same coroutine as ShakeCameraWithReduction; the x2 and x3 wrappers do the same.
	/// </summary>
	private IEnumerator ShakeCameraWithReductionx4() {
		return ShakeCameraWithReduction();
	}

	private IEnumerator ShakeCameraWithReductionx2()
	{
		return ShakeCameraWithReduction();
	}


	private IEnumerator ShakeCameraWithReduction() {
		float timer = 0f;
		// The start position is kept so it can be restored at the end. A shake that starts while
		// another runs keeps the first one's point, not the shaken position.
		if (shakesRunning++ == 0) restPosition = Camera.main.transform.position;
		Vector3 cameraPosition = restPosition;

		while (timer < duration)
		{
			timer += Time.deltaTime;
			float progress = timer / duration;

			// Full strength up to 75% of duration, then falls linearly to zero; at progress 0.875,
			// 4*0.875-3 = 0.5 gives half strength.
			float magnitudeMultiplier = 1f - Mathf.Clamp01((4f * progress - 3f));
			// Random.value lies in 0 to 1, so each offset ends within plus or minus magnitude.
			float xOffset = Random.value * 2f - 1f;
			float yOffset = Random.value * 2f - 1f;


			xOffset *= magnitude * magnitudeMultiplier;
			yOffset *= magnitude * magnitudeMultiplier;

			Camera.main.transform.position = new Vector3(
					cameraPosition.x + xOffset,
					cameraPosition.y + yOffset,
					cameraPosition.z
			);

			yield return null;
		}

		// Puts the camera back even while other shakes run; those keep shaking around
		// restPosition.
		Camera.main.transform.position = cameraPosition;
		shakesRunning--;
	}

	public void ShakeCameraPreset3() {
		duration = 748f;
		magnitude = 318f;
		StartCoroutine(ShakeCameraWithReductionx4());
	}
	private IEnumerator ShakeCameraWithReductionx3() {
		return ShakeCameraWithReduction();
	}

	public void ShakeCameraPreset4()
	{
		duration = 1786f;
		magnitude = 1631f;
		StartCoroutine(ShakeCameraWithReductionx2());
	}
	public void ShakeCameraPreset5()
	{
		duration = 1181f;
		magnitude = 539f;
		StartCoroutine(ShakeCameraWithReductionx3());
	}

	private void Awake() {
		Instance = this;
	}

	public void ShakeCameraPreset6()
	{
		duration = 1639f;
		magnitude = 1206f;
		StartCoroutine(ShakeCameraWithReductionx4());
	}
}
