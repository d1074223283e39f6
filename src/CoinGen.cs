/*
 * Each coin slot gets a 1-in-30 roll in order; the first hit activates that coin, so at most one
 * shows.
 */
using System;
using UnityEngine;

public class CoinGen : MonoBehaviour
{
	public void GenerateCoins()
	{
		for (int i = 0; i < this.coinPos.Length; i++)
		{
			int roll = UnityEngine.Random.Range(0, this.rollRange);
			if (this.winningRoll == roll)
			{
				this.coinPos[i].SetActive(true);
				return;
			}
		}
	}

	public GameObject[] coinPos;

	private int winningRoll = 7;

	private int rollRange = 30;
}
