/*
 * Serializable record for one character slot, holding obscured IDs and cost, its UI transform and
 * animator, and purchase and availability flags.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

[System.Serializable]
public class CharacterCell
    {
        public string name;
        public ObscuredInt id;
        public ObscuredInt characterId;
        public ObscuredInt cost;
        public RectTransform charTransform;
        public Animator animator;
        public bool purchased;
        /// <summary>
        /// A new cell starts both free and blocked until these flags are changed.
        /// </summary>
        public bool isFree = true;
        public bool isBlocked = true;
    }
