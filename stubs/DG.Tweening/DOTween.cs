// Replacement of the DOTween library, not its code: sequences and the shortcut tweens that the
// game's scripts call. A tween moves its value from where it stands when it starts to its end value
// over the frames that the engine stand-in runs, then calls OnComplete. A tween whose target has
// been destroyed is dropped, as the library's safe mode does.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public abstract class Tween
	{
		internal TweenCallback onComplete;
		internal bool started;
		internal bool complete;

		/// <summary>Moves the tween on by dt seconds and returns the time left over after it ends.</summary>
		internal abstract float Step(float dt);

		internal abstract bool TargetGone { get; }
	}

	public class Tweener : Tween
	{
		readonly Object m_target;
		readonly float m_duration;
		readonly System.Action m_begin;
		readonly System.Action<float> m_apply;
		float m_elapsed;

		internal Tweener(Object target, float duration, System.Action begin, System.Action<float> apply)
		{
			m_target = target;
			m_duration = duration;
			m_begin = begin;
			m_apply = apply;
		}

		internal override bool TargetGone
		{
			get { return m_target == null; }
		}

		internal override float Step(float dt)
		{
			if (!started)
			{
				started = true;
				m_begin();
			}
			m_elapsed += dt;
			// Time maps to the value linearly, unlike DOTween, whose tweens use the OutQuad ease
			// unless another ease is set.
			float t = m_duration <= 0f ? 1f : Mathf.Clamp01(m_elapsed / m_duration);
			m_apply(t);
			if (t < 1f)
			{
				return 0f;
			}
			complete = true;
			return m_elapsed - m_duration;
		}
	}

	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> items = new List<Tween>();
		int m_index;

		internal override bool TargetGone
		{
			get { return m_index < items.Count && items[m_index].TargetGone; }
		}

		internal override float Step(float dt)
		{
			started = true;
			while (m_index < items.Count)
			{
				if (items[m_index].TargetGone)
				{
					return 0f;
				}
				dt = items[m_index].Step(dt);
				if (!items[m_index].complete)
				{
					return 0f;
				}
				items[m_index].onComplete?.Invoke();
				m_index++;
			}
			complete = true;
			return dt;
		}
	}

	public static class DOTween
	{
		static readonly List<Tween> s_playing = new List<Tween>();
		static bool s_hooked;

		public static Sequence Sequence()
		{
			return Play(new Sequence());
		}

		internal static T Play<T>(T tween) where T : Tween
		{
			if (!s_hooked)
			{
				s_hooked = true;
				PlayerLoop.FrameHooks += Update;
			}
			s_playing.Add(tween);
			return tween;
		}

		internal static void Adopt(Tween tween)
		{
			s_playing.Remove(tween);
		}

		static void Update(float dt)
		{
			foreach (Tween tween in s_playing.ToArray())
			{
				if (tween.TargetGone)
				{
					s_playing.Remove(tween);
					continue;
				}
				tween.Step(dt);
				if (tween.complete)
				{
					s_playing.Remove(tween);
					tween.onComplete?.Invoke();
				}
			}
		}
	}

	public static class TweenSettingsExtensions
	{
		public static Sequence Append(this Sequence s, Tween t)
		{
			DOTween.Adopt(t);
			s.items.Add(t);
			return s;
		}

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
		{
			t.onComplete = action;
			return t;
		}
	}

	public static class ShortcutExtensions
	{
		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			Vector3 from = Vector3.zero;
			return DOTween.Play(new Tweener(target, duration, () => from = target.localScale,
				t => target.localScale = Vector3.Lerp(from, Vector3.one * endValue, t)));
		}

		/// <summary>
		/// snapping is ignored in this stub, unlike DOTween, which rounds the position to whole
		/// numbers when it is true.
		/// </summary>
		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			Vector3 from = Vector3.zero;
			return DOTween.Play(new Tweener(target, duration, () => from = target.anchoredPosition,
				t => target.anchoredPosition = Vector3.Lerp(from, endValue, t)));
		}

		public static Tweener DOFade(this Text target, float endValue, float duration)
		{
			float from = 0f;
			return DOTween.Play(new Tweener(target, duration, () => from = target.color.a,
				t => target.color = new Color(target.color.r, target.color.g, target.color.b, from + (endValue - from) * t)));
		}

		public static Tweener DOText(this Text target, string endValue, float duration)
		{
			string from = string.Empty;
			return DOTween.Play(new Tweener(target, duration, () => from = target.text, t =>
			{
				int n = (int)(endValue.Length * t);
				target.text = endValue.Substring(0, n) + (from.Length > n ? from.Substring(n) : string.Empty);
			}));
		}
	}
}
