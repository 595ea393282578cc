/*
 * Working replacement of DOTween's shortcut methods that the scripts call on transforms and UI
 * graphics: each makes a Tweener from the current value to the given end.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Each shortcut reads its start value when the tween first advances, not when it is called,
    /// then lerps unclamped toward the end. Snapping, vibrato and randomness are ignored here,
    /// while DOTween rounds snapped values to whole numbers.
    /// </summary>
    public static class ShortcutExtensions
    {
        static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> setup) => new Tweener(target, duration, setup);

        static Tweener MoveLocal(Transform t, float duration, Func<Vector3, Vector3> end) => To(t, duration, () =>
        {
            Vector3 from = t.localPosition, to = end(from);
            return k => t.localPosition = Vector3.LerpUnclamped(from, to, k);
        });

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) => MoveLocal(t, duration, from => endValue);
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) => MoveLocal(t, duration, from => new Vector3(endValue, from.y, from.z));
        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) => MoveLocal(t, duration, from => new Vector3(from.x, endValue, from.z));
        public static Tweener DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false) => MoveLocal(t, duration, from => new Vector3(from.x, from.y, endValue));

        public static Tweener DOMoveZ(this Transform t, float endValue, float duration, bool snapping = false) => To(t, duration, () =>
        {
            Vector3 from = t.position, to = new Vector3(from.x, from.y, endValue);
            return k => t.position = Vector3.LerpUnclamped(from, to, k);
        });

        /// <summary>
        /// Each Euler component is lerped on its own, so going from 350 to 10 degrees turns back
        /// through 340 degrees, unlike DOTween's Fast mode, which takes the shortest way.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) => To(t, duration, () =>
        {
            Vector3 from = t.localEulerAngles;
            return k => t.localEulerAngles = Vector3.LerpUnclamped(from, endValue, k);
        });

        static Tweener Scale(Transform t, float duration, Func<Vector3, Vector3> end) => To(t, duration, () =>
        {
            Vector3 from = t.localScale, to = end(from);
            return k => t.localScale = Vector3.LerpUnclamped(from, to, k);
        });
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) => Scale(t, duration, from => endValue);
        public static Tweener DOScale(this Transform t, float endValue, float duration) => Scale(t, duration, from => new Vector3(endValue, endValue, endValue));
        public static Tweener DOScaleX(this Transform t, float endValue, float duration) => Scale(t, duration, from => new Vector3(endValue, from.y, from.z));
        public static Tweener DOScaleY(this Transform t, float endValue, float duration) => Scale(t, duration, from => new Vector3(from.x, endValue, from.z));

        /// <summary>Jumps numJumps times, jumpPower high, on the way to the end position.</summary>
        public static Tweener DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) => To(t, duration, () =>
        {
            Vector3 from = t.localPosition;
            return k => t.localPosition = Vector3.LerpUnclamped(from, endValue, k) + new Vector3(0, jumpPower * Mathf.Abs(Mathf.Sin(k * numJumps * Mathf.PI)), 0);
        });

        /// <summary>Random offsets of up to strength, smaller as it fades out, back at the start when done.</summary>
        static Tweener Shake(Transform t, float duration, Vector3 strength, bool fadeOut, bool rotation) => To(t, duration, () =>
        {
            Vector3 from = rotation ? t.localEulerAngles : t.localPosition;
            return k =>
            {
                float power = k >= 1 ? 0 : fadeOut ? 1 - k : 1;
                // A fresh random offset is drawn every frame, unlike DOTween, whose shake rate
                // follows vibrato.
                Vector3 offset = new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f)) * power;
                if (rotation) t.localEulerAngles = from + offset;
                else t.localPosition = from + offset;
            };
        }).SetEase(Ease.Linear);

        public static Tweener DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false, bool fadeOut = true) =>
            Shake(t, duration, strength, fadeOut, false);
        public static Tweener DOShakeRotation(this Transform t, float duration, float strength = 90, int vibrato = 10, float randomness = 90, bool fadeOut = true) =>
            Shake(t, duration, new Vector3(0, 0, strength), fadeOut, true);

        public static Tweener DOFade(this Graphic g, float endValue, float duration) => To(g, duration, () =>
        {
            float from = g.color.a;
            return k => g.color = new Color(g.color.r, g.color.g, g.color.b, from + (endValue - from) * k);
        });

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false) => To(t, duration, () =>
        {
            Vector2 from = t.sizeDelta;
            return k => t.sizeDelta = Vector3.LerpUnclamped(from, endValue, k);
        });
    }
}

namespace DG.Tweening.Core
{
    /// <summary>The scripts name this namespace only; the tween types live in DG.Tweening.</summary>
    public static class DOTweenSettings { }
}
