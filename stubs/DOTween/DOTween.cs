// Stand-in for the DOTween tweening plug-in (the members the game calls): tweens run on a small
// runner behaviour that steps them by Time.deltaTime. The enums and delegates that
// src/Boomlagoon/JSON/Copyright.cs declares in DG.Tweening are not repeated here: getters, setters
// and callbacks are plain Func/Action.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// DOTween has many more eases. Only these five exist here, and Eased gives any value it does
	/// not name the OutQuad curve, which is also DOTween's default.
	/// </summary>
	public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }

	public abstract class Tween
	{
		internal float duration, elapsed;
		internal Ease ease = Ease.OutQuad;
		internal Action onComplete;
		/// <summary>
		/// killed is set only when a tween completes or throws. DOTween's Kill, Pause and Restart,
		/// which stop or rewind a running tween, are not offered here.
		/// </summary>
		internal bool started, killed;
		internal abstract void Begin();
		internal abstract void Apply(float e);

		internal void Step(float dt)
		{
			if (!started) { started = true; Begin(); }
			elapsed += dt;
			float p = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
			Apply(Eased(ease, p));
			if (p < 1f) return;
			killed = true;
			if (onComplete != null) onComplete();
		}

		static float Eased(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				default: return 1f - (1f - t) * (1f - t);
			}
		}
	}

	public class Tweener : Tween
	{
		readonly Func<float> getter;
		readonly Action<float> setter;
		readonly float endValue;
		float startValue;

		internal Tweener(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			this.getter = getter;
			this.setter = setter;
			this.endValue = endValue;
			this.duration = duration;
		}

		internal override void Begin() { startValue = getter(); }
		internal override void Apply(float e) { setter(startValue + (endValue - startValue) * e); }
	}

	public static class DOTween
	{
		public static Tweener To(Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			Tweener t = new Tweener(getter, setter, endValue, duration);
			DOTweenRunner.Add(t);
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOMoveY(this Transform target, float endValue, float duration)
		{
			return DOTween.To(() => target.position.y, y => { Vector3 p = target.position; p.y = y; target.position = p; }, endValue, duration);
		}
	}

	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease == Ease.Unset ? Ease.OutQuad : ease; return t; }
		public static T OnComplete<T>(this T t, Action action) where T : Tween { t.onComplete = action; return t; }
	}
}

namespace DG.Tweening.Core
{
	// Steps every live tween once a frame; made again when the engine has forgotten the old one.
	public class DOTweenRunner : MonoBehaviour
	{
		static DOTweenRunner s_runner;
		readonly List<Tween> tweens = new List<Tween>();

		internal static void Add(Tween t)
		{
			if (s_runner == null || GameObject.Find("[DOTween]") != s_runner.gameObject)
			{
				GameObject go = new GameObject("[DOTween]");
				DontDestroyOnLoad(go);
				s_runner = go.AddComponent<DOTweenRunner>();
			}
			s_runner.tweens.Add(t);
		}

		void Update()
		{
			foreach (Tween t in tweens.ToArray())
			{
				if (t.killed) continue;
				try { t.Step(Time.deltaTime); }
				catch (Exception e) { t.killed = true; Debug.LogException(e); }
			}
			tweens.RemoveAll(t => t.killed);
		}
	}
}
