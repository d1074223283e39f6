using UnityEngine;

public class LifeByAdsEx : MonoBehaviour
{
	public void EStart()
	{
		// Hands control to GameUI.dyj; this fails if that static reference is unset.
		GameUI.dyj.ShowEndGame();
	}
}
