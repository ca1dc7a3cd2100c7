// Stand-in for the DOTween tween library (DG.Tweening): the DO... shortcuts the scripts call,
// SetEase and OnKill. Tweens interpolate over game time from the value at their creation; a
// 0-second tween applies at once; OnKill runs when a tween completes; a tween whose target is
// destroyed is dropped.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only six of DOTween's ease types exist here. Unset, like any value without a case in Eased,
    /// gives the OutQuad curve, which is also DOTween's default ease.
    /// </summary>
    public enum Ease { Unset, Linear, InQuad, OutQuad, InBack, OutBack }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration, elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action<float> apply;
        internal TweenCallback onKill;

        static readonly List<Tween> running = new List<Tween>();
        static bool hooked;

        internal static Tweener Start(UnityEngine.Object target, float duration, Action<float> apply)
        {
            if (!hooked)
            {
                hooked = true;
                Host.OnAfterUpdate(UpdateAll);
            }
            var t = new Tweener { target = target, duration = duration, apply = apply };
            if (duration <= 0f) apply(1f);
            running.Add(t);
            return t;
        }

        static void UpdateAll()
        {
            foreach (Tween t in running.ToList())
            {
                if (t.target == null)
                {
                    running.Remove(t);
                    continue;
                }
                t.elapsed += Time.deltaTime;
                float p = t.duration <= 0f ? 1f : Math.Min(1f, t.elapsed / t.duration);
                t.apply(Eased(t.ease, p));
                if (p < 1f) continue;
                running.Remove(t);
                if (t.onKill != null) t.onKill();
            }
        }

        static float Eased(Ease ease, float t)
        {
            const float s = 1.70158f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                case Ease.InBack: return t * t * ((s + 1f) * t - s);
                case Ease.OutBack: t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
                default: return -t * (t - 2f);
            }
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }
    }

    public static class ShortcutExtensions
    {
        static float Lerp(float a, float b, float t) { return a + (b - a) * t; }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localScale;
            return Tween.Start(target, duration, p => target.localScale = Vector3.LerpUnclamped(from, endValue, p));
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.position;
            return Tween.Start(target, duration, p => target.position = Vector3.LerpUnclamped(from, endValue, p));
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            Vector3 from = target.localPosition;
            return Tween.Start(target, duration, p => target.localPosition = Vector3.LerpUnclamped(from, endValue, p));
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.x;
            return Tween.Start(target, duration, p => target.localPosition = new Vector3(Lerp(from, endValue, p), target.localPosition.y, target.localPosition.z));
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            float from = target.localPosition.y;
            return Tween.Start(target, duration, p => target.localPosition = new Vector3(target.localPosition.x, Lerp(from, endValue, p), target.localPosition.z));
        }

        public static Tweener DOSizeDelta(this RectTransform target, Vector2 endValue, float duration)
        {
            Vector2 from = target.sizeDelta;
            return Tween.Start(target, duration, p => target.sizeDelta = new Vector2(Lerp(from.x, endValue.x, p), Lerp(from.y, endValue.y, p)));
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            float from = target.anchoredPosition.x;
            return Tween.Start(target, duration, p => target.anchoredPosition = new Vector2(Lerp(from, endValue, p), target.anchoredPosition.y));
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            float from = target.color.a;
            return Tween.Start(target, duration, p => target.color = new Color(target.color.r, target.color.g, target.color.b, Lerp(from, endValue, p)));
        }

        public static Tweener DOFillAmount(this Image target, float endValue, float duration)
        {
            float from = target.fillAmount;
            return Tween.Start(target, duration, p => target.fillAmount = Lerp(from, endValue, p));
        }

        public static Tweener DOText(this Text target, string endValue, float duration)
        {
            return Tween.Start(target, duration, p => target.text = endValue.Substring(0, (int)Math.Round(endValue.Length * Math.Clamp(p, 0f, 1f))));
        }
    }
}
