/*
 * Serializable record of one achievement id, for example achievement_level_1 from Scenes.
 */
using System;
using UnityEngine;

[Serializable]
public class Achievement
{
	public string aID;
}
