using System;
using UnityEngine;

public class CoinGen : MonoBehaviour
{
	public void GenerateCoins()
	{
		for (int i = 0; i < this.coinPos.Length; i++)
		{
			// Range excludes 30, so each slot has a 1 in 30 chance; at most one coin is shown.
			int num = UnityEngine.Random.Range(0, this.coinHei);
			if (this.coinHeight == num)
			{
				this.coinPos[i].SetActive(true);
				return;
			}
		}
	}

	public GameObject[] coinPos;

	private int coinHeight = 7;

	private int coinHei = 30;
}
