/*
 * Serializable per-character data: model, animator, die and dab clips, a clip pitch and the
 * piston-fall tween.
 */
using System;
using UnityEngine;

[Serializable]
public class Player
{
	public int playerID;

	public GameObject playerGO;

	public Animator animator;

	public AudioClip dieClip;

	public AudioClip dabClip;

	public float clipPitch;

	public DG.Tweening.DOTweenAnimation playerFallByPiston;
}
