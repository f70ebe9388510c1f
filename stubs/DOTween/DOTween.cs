// Stand-in for DOTween (DG.Tweening): tweens that really move their value over time, driven by the engine stand-in's frames.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>Stored but not applied: every tween moves linearly.</summary>
    public enum Ease { Linear, OutQuad }

    /// <summary>
    /// Starts on the frame after it was made (after its delay) from the value current then, and is
    /// dropped if its target is destroyed. Duration 0 sets the end value on its first frame.
    /// </summary>
    public class Tween
    {
        internal UnityEngine.Object target;
        internal Func<Action<float>> begin;
        Action<float> apply;
        internal float duration, delay, elapsed;
        internal int loops = 1, doneLoops, frameMade;
        internal bool realTime;
        TweenCallback onComplete, onUpdate;

        public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }
        public Tween OnUpdate(TweenCallback action) { onUpdate = action; return this; }
        /// <summary>
        /// The ease is discarded here, whereas DOTween applies it, with OutQuad as its default when
        /// none is set.
        /// </summary>
        public Tween SetEase(Ease ease) { return this; }
        public Tween SetDelay(float seconds) { delay = seconds; return this; }
        /// <summary>-1 repeats for ever; each loop restarts from the first start value.</summary>
        public Tween SetLoops(int count) { loops = count; return this; }
        /// <summary>True runs on real time, unaffected by Time.timeScale.</summary>
        public Tween SetUpdate(bool independentUpdate) { realTime = independentUpdate; return this; }

        /// <summary>False once the tween has ended.</summary>
        internal bool Step(float scaledDelta, float realDelta)
        {
            elapsed += realTime ? realDelta : scaledDelta;
            if (elapsed < delay) return true;
            if (apply == null) apply = begin();
            float p = duration <= 0 ? 1 : Math.Min(1, (elapsed - delay) / duration);
            apply(p);
            Engine.Guard(() => onUpdate?.Invoke());
            if (p < 1) return true;
            if (loops < 0 || ++doneLoops < loops)
            {
                elapsed -= duration;
                return true;
            }
            return false;
        }

        internal void Complete() { Engine.Guard(() => onComplete?.Invoke()); }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static Tween To(Func<int> getter, Action<int> setter, int endValue, float duration)
        {
            return Make(null, duration, () =>
            {
                int from = getter();
                return p => setter((int)Math.Round(from + (endValue - from) * p));
            });
        }

        public static Tween To(Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return Make(null, duration, () =>
            {
                float from = getter();
                return p => setter(from + (endValue - from) * p);
            });
        }

        internal static Tween Make(UnityEngine.Object target, float duration, Func<Action<float>> begin)
        {
            var t = new Tween { target = target, duration = duration, begin = begin, frameMade = Engine.frameCount };
            tweens.Add(t);
            return t;
        }

        internal static void Step(float scaledDelta, float realDelta)
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.frameMade == Engine.frameCount) continue;
                if ((object)t.target != null && t.target == null) { tweens.Remove(t); continue; }
                bool running = true;
                Engine.Guard(() => running = t.Step(scaledDelta, realDelta));
                if (running) continue;
                tweens.Remove(t);
                t.Complete();
            }
        }

        internal static void KillAll() { tweens.Clear(); }
    }

    /// <summary>The DO... shortcuts that the scripts call.</summary>
    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float p) { return a + (b - a) * p; }
        static Vector3 Lerp(Vector3 a, Vector3 b, float p) { return a + (b - a) * p; }
        /// <summary>Each angle takes the shorter way round.</summary>
        static Vector3 LerpAngles(Vector3 a, Vector3 b, float p)
        {
            Func<float, float, float> turn = (f, t) => f + ((t - f + 540f) % 360f - 180f) * p;
            return new Vector3(turn(a.x, b.x), turn(a.y, b.y), turn(a.z, b.z));
        }

        static Tween Vector(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end,
            Func<Vector3, Vector3, float, Vector3> lerp = null)
        {
            return DOTween.Make(t, duration, () =>
            {
                Vector3 from = get(), to = end(from);
                return p => set((lerp ?? Lerp)(from, to, p));
            });
        }

        public static Tween DOMove(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.position, v => t.position = v, _ => endValue);
        }

        public static Tween DOLocalMove(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, _ => endValue);
        }

        public static Tween DOLocalMoveX(this Transform t, float endValue, float duration)
        {
            return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(endValue, v.y, v.z));
        }

        public static Tween DOLocalMoveY(this Transform t, float endValue, float duration)
        {
            return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(v.x, endValue, v.z));
        }

        public static Tween DOLocalMoveZ(this Transform t, float endValue, float duration)
        {
            return Vector(t, duration, () => t.localPosition, v => t.localPosition = v, v => new Vector3(v.x, v.y, endValue));
        }

        public static Tween DORotate(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, _ => endValue, LerpAngles);
        }

        public static Tween DOLocalRotate(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.localEulerAngles, v => t.localEulerAngles = v, _ => endValue, LerpAngles);
        }

        public static Tween DOScale(this Transform t, Vector3 endValue, float duration)
        {
            return Vector(t, duration, () => t.localScale, v => t.localScale = v, _ => endValue);
        }

        static Tween Float(UnityEngine.Object target, float duration, Func<float> get, Action<float> set, float endValue)
        {
            return DOTween.Make(target, duration, () =>
            {
                float from = get();
                return p => set(Lerp(from, endValue, p));
            });
        }

        public static Tween DOFade(this Image image, float endValue, float duration)
        {
            return Float(image, duration, () => image.color.a, a => image.color.a = a, endValue);
        }

        public static Tween DOFillAmount(this Image image, float endValue, float duration)
        {
            return Float(image, duration, () => image.fillAmount, f => image.fillAmount = f, endValue);
        }

        public static Tween DOValue(this Slider slider, float endValue, float duration)
        {
            return Float(slider, duration, () => slider.value, v => slider.value = v, endValue);
        }

        /// <summary>
        /// snapping is ignored here; in DOTween, true rounds the tweened x to whole numbers.
        /// </summary>
        public static Tween DOAnchorPosX(this RectTransform t, float endValue, float duration, bool snapping)
        {
            return Float(t, duration, () => t.anchoredPosition.x, x => t.anchoredPosition.x = x, endValue);
        }

        /// <summary>Types the new text in, one character after another.</summary>
        public static Tween DOText(this Text text, string endValue, float duration, bool richTextEnabled)
        {
            // richTextEnabled is ignored, so tags appear character by character, where DOTween
            // with it true writes each tag whole.
            return DOTween.Make(text, duration, () => p => text.text = endValue.Substring(0, (int)Math.Round(endValue.Length * p)));
        }

        public static Tween DOColor(this Material material, Color endValue, float duration)
        {
            return DOTween.Make(material, duration, () =>
            {
                Color from = material.color;
                return p => material.color = new Color(Lerp(from.r, endValue.r, p), Lerp(from.g, endValue.g, p),
                    Lerp(from.b, endValue.b, p), Lerp(from.a, endValue.a, p));
            });
        }
    }
}
