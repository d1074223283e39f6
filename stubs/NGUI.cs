// Stand-in for NGUI's tweens (UITweener, TweenScale, TweenAlpha, EventDelegate): small working replacement written from what src/ calls.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Runs a factor from 0 to 1 (forward) or back to 0 (reverse) over duration seconds of unscaled
// time while enabled, then disables itself and runs onFinished.
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	float factor;
	bool forward = true;

	void Update()
	{
		float end = forward ? 1f : 0f;
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		factor = forward ? Mathf.Min(factor + step, 1f) : Mathf.Max(factor - step, 0f);
		if (factor == end)
		{
			Sample(end, true);
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
		else
		{
			Sample(factor, false);
		}
	}

	public void PlayForward()
	{
		forward = true;
		enabled = true;
	}

	public void PlayReverse()
	{
		forward = false;
		enabled = true;
	}

	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Sample(factor, false);
	}

	public void Sample(float factor, bool isFinished)
	{
		OnUpdate(factor, isFinished);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);

	public virtual void SetStartToCurrentValue()
	{
	}

	public virtual void SetEndToCurrentValue()
	{
	}

	public static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T comp = go.GetComponent<T>();
		if (comp == null)
			comp = go.AddComponent<T>();
		comp.duration = duration;
		comp.factor = 0f;
		comp.forward = true;
		comp.enabled = true;
		return comp;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		transform.localScale = from * (1f - factor) + to * factor;
	}
}

// Fades the CanvasGroup on the same object, or else the color of its Graphic.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor, bool isFinished)
	{
		float alpha = from * (1f - factor) + to * factor;
		CanvasGroup group = GetComponent<CanvasGroup>();
		if (group != null)
		{
			group.alpha = alpha;
			return;
		}
		Graphic graphic = GetComponent<Graphic>();
		if (graphic != null)
		{
			Color c = graphic.color;
			c.a = alpha;
			graphic.color = c;
		}
	}
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback call;

	public EventDelegate(Callback call)
	{
		this.call = call;
	}

	public void Execute()
	{
		if (call != null)
			call();
	}

	// Runs over a copy, so a callback may change the list.
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.Execute();
	}
}
