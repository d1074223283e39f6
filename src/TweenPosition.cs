/*
 * Moves a transform's local position in a straight line between two stored points, using the
 * factor the base tweener passes to OnUpdate. Begin takes the current position as the start point,
 * and context-menu helpers copy values between the fields and the transform.
 */
using UnityEngine;

/// <summary>
/// This is a helper object to simplify tweening of an object's position.
/// </summary>

[AddComponentMenu("NGUI/Tween/Tween Position")]
public class TweenPosition : UITweener
{
	public Vector3 FromValue = Vector3.zero;
	public Vector3 ToValue = Vector3.zero;
	Transform mTrans;

	/// <summary>
	/// Looks up the transform on first use and reuses it afterwards.
	/// </summary>
	public Transform CachedTransform { get { if (mTrans == null) mTrans = transform; return mTrans; } }

	[System.Obsolete("Use 'CurrentPosition' instead")]
	public Vector3 ObsoleteValue { get { return CurrentPosition; } set { CurrentPosition = value; } }

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public Vector3 CurrentPosition { get { return CachedTransform.localPosition; } set { CachedTransform.localPosition = value; } }

	protected override void OnUpdate (float factor, bool isFinished)
	{
		// The blend is linear and not clamped: From (0,0,0), To (10,0,0) and factor 0.25 give
		// (2.5,0,0), and a factor above 1 would overshoot To.
		CurrentPosition = FromValue * (1f - factor) + ToValue * factor;
	}

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos)
	{
		TweenPosition comp = UITweener.Begin<TweenPosition> (go, duration);
		comp.FromValue = comp.CurrentPosition;
		comp.ToValue = pos;

		// A zero or negative duration samples the end value at once and disables the component.
		if (duration <= 0f) {
			comp.Sample (1f, true);
			comp.enabled = false;
		}

		return comp;
	}

	[ContextMenu("Set 'From' to current value")]
	public override void SetStartToCurrentValue () { FromValue = CurrentPosition; }

	[ContextMenu("Set 'To' to current value")]
	public override void SetEndToCurrentValue () { ToValue = CurrentPosition; }

	[ContextMenu("Assume value of 'From'")]
	void SetCurrentValueToStart () {
		CurrentPosition = FromValue;
	}

	[ContextMenu("Assume value of 'To'")]
	void SetCurrentValueToEnd () {
		CurrentPosition = ToValue;
	}

	public void DisableObject () {
		enabled = false;
		gameObject.SetActive (false);
	}
}
