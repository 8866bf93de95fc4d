// Stand-in for the DOTween plug-in: tweens and sequences driven by the engine stand-in's frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Easing curves. Tweens without SetEase use OutQuad.</summary>
    public enum Ease { Linear, OutQuad, OutExpo }

    /// <summary>
    /// A running animation. Tweens start playing when created and advance once a frame on EngineHost.Frame, by
    /// Time.deltaTime, or by Time.unscaledDeltaTime after SetUpdate(true).
    /// </summary>
    public abstract class Tween
    {
        internal object target;
        internal float duration;
        internal bool isIndependentUpdate;
        internal TweenCallback onComplete;
        internal bool completed, killed;
        float position;

        internal bool IsDone => completed || killed;

        internal void Advance(float deltaTime)
        {
            position += deltaTime;
            Goto(position);
        }

        /// <summary>Puts the tween at the given time from its start; at its duration it completes and calls OnComplete.</summary>
        internal void Goto(float time)
        {
            if (IsDone) return;
            if (target is UnityEngine.Object o && o == null) { killed = true; return; }
            Apply(Math.Min(time, duration));
            if (IsDone || time < duration) return;
            completed = true;
            onComplete?.Invoke();
        }

        internal abstract void Apply(float time);
    }

    /// <summary>Moves one value of a target from where it is when the tween starts to an end value.</summary>
    public class Tweener : Tween
    {
        internal Ease ease = Ease.OutQuad;
        readonly Func<Action<float>> begin;
        Action<float> setter;

        internal Tweener(object target, float duration, Func<Action<float>> begin)
        {
            this.target = target;
            this.duration = duration;
            this.begin = begin;
            DOTween.Add(this);
        }

        internal override void Apply(float time)
        {
            setter ??= begin(); // the start value is read when the tween starts
            setter(Evaluate(ease, duration > 0 ? time / duration : 1f));
        }

        static float Evaluate(Ease ease, float t)
        {
            if (t >= 1f) return 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.OutExpo: return 1f - MathF.Pow(2f, -10f * t);
                default: return t * (2f - t);
            }
        }

        /// <summary>A tween of a value read by get and written by set; at the end it writes exactly end.</summary>
        internal static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
        {
            return new Tweener(target, duration, () =>
            {
                T from = get();
                return f => set(f >= 1f ? end : lerp(from, end, f));
            });
        }
    }

    /// <summary>A timeline of tweens and intervals played one after another.</summary>
    public sealed class Sequence : Tween
    {
        readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();

        internal Sequence() { DOTween.Add(this); }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        /// <summary>Adds the tween at the end of the timeline; from now on the sequence plays it.</summary>
        public Sequence Append(Tween tween)
        {
            DOTween.Remove(tween);
            items.Add((duration, tween));
            duration += tween.duration;
            return this;
        }

        internal override void Apply(float time)
        {
            foreach (var (at, tween) in items)
            {
                if (time < at) break;
                tween.Goto(time - at);
                if (tween.killed) { killed = true; return; } // its target was destroyed
            }
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween tween)
        {
            if (!hooked)
            {
                hooked = true;
                EngineHost.Frame += Update;
            }
            running.Add(tween);
        }

        internal static void Remove(Tween tween) => running.Remove(tween);

        static void Update()
        {
            foreach (Tween tween in running.ToArray())
            {
                if (tween.IsDone) continue;
                try { tween.Advance(tween.isIndependentUpdate ? Time.unscaledDeltaTime : Time.deltaTime); }
                catch (Exception e) { tween.killed = true; Debug.LogException(e); }
            }
            running.RemoveAll(t => t.IsDone);
        }

        /// <summary>Kills the playing tweens of a target; with complete, each first jumps to its end and calls OnComplete.</summary>
        internal static int Kill(object target, bool complete)
        {
            int count = 0;
            foreach (Tween tween in running.ToArray())
            {
                if (tween.IsDone || !ReferenceEquals(tween.target, target)) continue;
                if (complete) tween.Goto(tween.duration);
                tween.killed = true;
                count++;
            }
            running.RemoveAll(t => t.IsDone);
            return count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T tween, Ease ease) where T : Tweener
        {
            tween.ease = ease;
            return tween;
        }

        /// <summary>true: the tween runs on unscaled time, so it plays while Time.timeScale is 0.</summary>
        public static T SetUpdate<T>(this T tween, bool isIndependentUpdate) where T : Tween
        {
            tween.isIndependentUpdate = isIndependentUpdate;
            return tween;
        }

        public static T OnComplete<T>(this T tween, TweenCallback action) where T : Tween
        {
            tween.onComplete = action;
            return tween;
        }

        /// <summary>Tweens play from their creation and nothing pauses them, so this hands the tween back.</summary>
        public static T Play<T>(this T tween) where T : Tween => tween;
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOFade(this Image target, float endValue, float duration) =>
            Tweener.To(target, () => target.color.a, a => { Color c = target.color; c.a = a; target.color = c; },
                endValue, duration, Lerp);

        public static Tweener DOFloat(this Material target, float endValue, string property, float duration) =>
            Tweener.To(target, () => target.GetFloat(property), v => target.SetFloat(property, v), endValue, duration, Lerp);

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration,
                (a, b, f) => a + (b - a) * f);

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
            Tweener.To(target, () => target.localRotation, q => target.localRotation = q, Quaternion.Euler(endValue), duration,
                Quaternion.Lerp);

        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration) =>
            Tweener.To(target, () => target.anchoredPosition.y,
                y => { Vector2 p = target.anchoredPosition; p.y = y; target.anchoredPosition = p; }, endValue, duration, Lerp);

        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

        public static int DOKill(this Material target, bool complete = false) => DOTween.Kill(target, complete);

        static float Lerp(float a, float b, float f) => a + (b - a) * f;
    }
}
