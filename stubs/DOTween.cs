// Stand-in for DOTween (DG.Tweening): small working replacement written from what src/ calls.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);

	// What a DOTweenAnimation placed in a scene animates on its own transform.
	public enum DOTweenAnimationType { Rotate, Scale }
}

namespace DG.Tweening
{
	public enum LogBehaviour { ErrorsOnly }

	public enum LoopType { Restart, Yoyo }

	// Keeps the playing tweens and moves them once per frame by the engine's scaled delta time.
	public static class DOTween
	{
		static readonly List<Tween> tweens = new List<Tween>();

		static DOTween()
		{
			Engine.TweenUpdate += Update;
		}

		public static void Init(bool recycleAllByDefault, bool useSafeMode, LogBehaviour logBehaviour)
		{
		}

		public static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
		{
			return To(getter, setter, endValue, duration, getter.Target as UnityEngine.Object);
		}

		public static Sequence Sequence()
		{
			return Play(new Sequence());
		}

		internal static Tweener To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration, UnityEngine.Object target)
		{
			return Play(new TweenerCore<Vector3>(getter, setter, endValue, duration, target, (a, b, t) => a + (b - a) * t, (a, b) => a + b));
		}

		internal static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration, UnityEngine.Object target)
		{
			return Play(new TweenerCore<float>(getter, setter, endValue, duration, target, (a, b, t) => a + (b - a) * t, (a, b) => a + b));
		}

		internal static T Play<T>(T tween) where T : Tween
		{
			if (!tweens.Contains(tween))
				tweens.Add(tween);
			return tween;
		}

		internal static void Remove(Tween tween)
		{
			tweens.Remove(tween);
		}

		internal static int CountFor(UnityEngine.Object target)
		{
			int n = 0;
			foreach (Tween t in tweens)
				if ((object)t.target == target)
					n++;
			return n;
		}

		static void Update(float scaledDt, float unscaledDt)
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.TargetGone)
				{
					tweens.Remove(t);
					continue;
				}
				t.elapsed += scaledDt;
				if (t.Goto(t.elapsed))
					tweens.Remove(t);
			}
		}

		internal static void Reset()
		{
			tweens.Clear();
		}
	}

	public abstract class Tween
	{
		internal UnityEngine.Object target;
		internal float duration;
		internal int loops = 1;
		internal LoopType loopType;
		internal bool isRelative;
		internal bool started;
		internal float elapsed;
		internal float atPosition; // start time inside a Sequence

		internal bool TargetGone { get { return (object)target != null && target == null; } }

		// Length of one loop.
		internal virtual float Length { get { return duration; } }

		internal float FullLength { get { return loops < 0 ? float.PositiveInfinity : Length * loops; } }

		// Reads the start value; runs at the first update.
		internal abstract void Startup();

		// Shows the tween at time t (0..Length) of one loop.
		internal abstract void ApplyTime(float t);

		// Puts the tween at the given time from its start, loops included; true once it has ended.
		internal bool Goto(float time)
		{
			if (!started)
			{
				started = true;
				Startup();
			}
			float len = Length;
			bool done = loops >= 0 && time >= len * loops;
			int loop = done ? loops - 1 : (len > 0f ? (int)(time / len) : 0);
			float local = done ? len : time - loop * len;
			if (loopType == LoopType.Yoyo && loop % 2 == 1)
				local = len - local;
			ApplyTime(local);
			return done;
		}
	}

	public abstract class Tweener : Tween
	{
	}

	// Moves one value from its start (read at the first update) to the end value, linearly.
	sealed class TweenerCore<T> : Tweener
	{
		readonly DOGetter<T> getter;
		readonly DOSetter<T> setter;
		readonly T endValue;
		readonly Func<T, T, float, T> lerp;
		readonly Func<T, T, T> add;
		T from, to;

		internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, UnityEngine.Object target, Func<T, T, float, T> lerp, Func<T, T, T> add)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
			this.target = target;
			this.lerp = lerp;
			this.add = add;
		}

		internal override void Startup()
		{
			from = getter();
			to = isRelative ? add(from, endValue) : endValue;
		}

		internal override void ApplyTime(float t)
		{
			setter(lerp(from, to, duration > 0f ? Math.Clamp(t / duration, 0f, 1f) : 1f));
		}
	}

	// Places tweens on a timeline and drives them itself.
	public sealed class Sequence : Tween
	{
		readonly List<Tween> children = new List<Tween>();
		float lastAppended;

		public Sequence Append(Tween t)
		{
			lastAppended = Duration();
			return Insert(lastAppended, t);
		}

		public Sequence Join(Tween t)
		{
			return Insert(lastAppended, t);
		}

		public Sequence Insert(float atPosition, Tween t)
		{
			DOTween.Remove(t);
			t.atPosition = atPosition;
			children.Add(t);
			return this;
		}

		public float Duration()
		{
			float end = 0f;
			foreach (Tween c in children)
				end = Math.Max(end, c.atPosition + c.FullLength);
			return end;
		}

		internal override float Length { get { return Duration(); } }

		internal override void Startup()
		{
		}

		internal override void ApplyTime(float t)
		{
			foreach (Tween c in children)
				if ((c.started || t >= c.atPosition) && !c.TargetGone)
					c.Goto(Math.Clamp(t - c.atPosition, 0f, c.FullLength));
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween
		{
			t.isRelative = isRelative;
			return t;
		}

		// loops -1 repeats forever; Yoyo runs every other loop backward.
		public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
		{
			t.loops = loops == 0 ? 1 : loops;
			t.loopType = loopType;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return DOTween.To(() => target.position, v => target.position = snapping ? new Vector3((float)Math.Round(v.x), (float)Math.Round(v.y), (float)Math.Round(v.z)) : v, endValue, duration, target);
		}

		public static Tweener DOMoveX(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => target.position.x, x => { Vector3 p = target.position; p.x = x; target.position = p; }, endValue, duration, target);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration, target);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
		{
			return DOTween.To(() => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, target);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => target.localScale.y, y => { Vector3 s = target.localScale; s.y = y; target.localScale = s; }, endValue, duration, target);
		}

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
		{
			return DOTween.To(() => target.alpha, a => target.alpha = a, endValue, duration, target);
		}

		// Tweens play as soon as they are made, so this only reports how many this target has.
		public static int DOPlay(this Component target)
		{
			return DOTween.CountFor(target);
		}
	}

	// A tween set up in the scene: made on its own transform by the first DOPlay, kept for DORestart.
	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public Vector3 endValueV3;
		public float duration = 1f;
		public bool isRelative;

		Tween tween;

		public void DOPlay()
		{
			if (tween == null)
				tween = Create().SetRelative(isRelative);
		}

		// Plays again from the beginning; with fromHere the start is where the object is now.
		public void DORestart(bool fromHere)
		{
			if (tween == null)
			{
				DOPlay();
				return;
			}
			if (fromHere)
				tween.started = false;
			else
				tween.Goto(0f);
			tween.elapsed = 0f;
			DOTween.Play(tween);
		}

		Tween Create()
		{
			Transform t = transform;
			if (animationType == DOTweenAnimationType.Rotate)
				return t.DORotate(endValueV3, duration);
			return DOTween.To(() => t.localScale, v => t.localScale = v, endValueV3, duration, t);
		}
	}
}
