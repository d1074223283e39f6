/*
 * Starts two endless one-second tweens that move two transforms by (-2, 2, 0) and back.
 */
using DG.Tweening;
using UnityEngine;

public class Basics : MonoBehaviour
{
		public Transform MoveTarget;
		public Transform TargetTransform;

		private Vector3 GetTargetPosition ()
		{
				return this.TargetTransform.position;
		}

		private void SetTargetPosition (Vector3 position)
		{
				this.TargetTransform.position = position;
		}

		private void Start ()
		{
				DOTween.Init (false, true, LogBehaviour.ErrorsOnly);
				// SetRelative makes the end value an offset from the start position, and -1 loops
				// with Yoyo repeat forever, reversing each time.
				this.MoveTarget.DOMove (new Vector3 (-2f, 2f, 0f), 1f, false).SetRelative ().SetLoops (-1, LoopType.Yoyo);
				// This generic tween reads and writes TargetTransform through the getter and
				// setter above.
				DOTween.To (this.GetTargetPosition, this.SetTargetPosition, new Vector3 (-2f, 2f, 0f), 1f).SetRelative ().SetLoops (-1, LoopType.Yoyo);
		}
}
