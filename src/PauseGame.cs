/*
 * Freezes or resumes scaled game time by setting Time.timeScale to zero or one.
 */
using UnityEngine;

public class PauseGame : MonoBehaviour
{
	public void PauseOff()
	{
		Time.timeScale = 1f;
	}

	public void PauseOn()
	{
		Time.timeScale = 0f;
	}
}
