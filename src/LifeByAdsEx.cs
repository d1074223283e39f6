using UnityEngine;

public class LifeByAdsEx : MonoBehaviour
{
	public void EStart()
	{
		// Hands control to GameUI.instance; this fails if that static reference is unset.
		GameUI.instance.ShowEndGame();
	}
}
