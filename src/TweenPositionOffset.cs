/*
 * Tweens a transform's position between two offsets, optionally adding an arc along x.
 * IsWorldSpace chooses whether reads and writes use world or local position, so Begin, OnUpdate
 * and the helpers all follow that flag.
 */
using UnityEngine;

/// <summary>
/// This is a helper object to simplify tweening of an object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Position Offset")]
public class TweenPositionOffset : UITweener
{
	public Vector3 FromOffset = Vector3.zero;
	public Vector3 ToOffset = Vector3.zero;
	public float amplitude = 0f;
	[HideInInspector]
	public bool IsWorldSpace = false;

	Transform mTrans;

	public Transform OffsetTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	[System.Obsolete("Use 'CurrentOffset' instead")]
	public Vector3 ObsoleteOffset { get { return CurrentOffset; } set { CurrentOffset = value; } }

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public Vector3 CurrentOffset
	{
		get { return IsWorldSpace ? OffsetTransform.position : OffsetTransform.localPosition; }
		set { if (IsWorldSpace) OffsetTransform.position = value; else OffsetTransform.localPosition = value; }
	}

	protected override void OnUpdate (float factor, bool isFinished)
	{
		CurrentOffset = FromOffset * (1f - factor) + ToOffset * factor;

		// The added term amplitude·sin(factor·π) is zero at factor 0 and 1 and peaks at 0.5, so
		// with amplitude 2 the midpoint sits 2 units further along x while both endpoints stay the
		// same.
		if (amplitude != 0f) {
			CurrentOffset = new Vector3 (CurrentOffset.x + amplitude * Mathf.Sin (factor * Mathf.PI), CurrentOffset.y, CurrentOffset.z);
		}
	}

	public static TweenPositionOffset Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPositionOffset comp = UITweener.Begin<TweenPositionOffset> (go, duration);
		// The start is read in the space IsWorldSpace selects at this moment, so the flag needs to
		// be set before Begin for From and the given target to share one space.
		comp.FromOffset = comp.CurrentOffset;
		comp.ToOffset = pos;

		// As in the plain position tween, a zero or negative duration jumps to the end and
		// disables the component.
		if (duration <= 0f) {
			comp.Sample (1f, true);
			comp.enabled = false;
		}

		return comp;
	}

	[ContextMenu("Set 'From' to current value")]
	public override void SetStartToCurrentValue () { FromOffset = CurrentOffset; }

	[ContextMenu("Set 'To' to current value")]
	public override void SetEndToCurrentValue () { ToOffset = CurrentOffset; }

	[ContextMenu("Assume value of 'From'")]
	void SetCurrentValueToStart () {
		CurrentOffset = FromOffset;
	}

	[ContextMenu("Assume value of 'To'")]
	void SetCurrentValueToEnd () {
		CurrentOffset = ToOffset;
	}
}
