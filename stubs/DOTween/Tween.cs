/*
 * Working replacement of DOTween's tweens and sequences: real tweening on the engine stand-in's
 * loop, in scaled time. Tweens play from the frame after they are made, sequences own the tweens
 * put into them; as DOTween's safe mode does, a tween whose target is destroyed stops quietly, and
 * one whose start or update throws is logged and killed while the others run on. A tween that
 * completes is killed unless its auto-kill is off, and one linked to an object is killed with it;
 * a killed tween can't play again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Linear, InSine, OutQuad, InCubic, InOutCubic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast }
    public enum LogBehaviour { ErrorsOnly }

    public abstract class Tween
    {
        /// <summary>1 plays, 0 pauses; a negative value holds a tween here too.</summary>
        public float timeScale = 1;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal UnityEngine.Object target;
        internal bool started, completed, nested, killed, autoKill = true;
        internal GameObject link;
        internal float position;
        internal int completedLoops;

        protected Tween() { DOTween.Add(this); }

        internal float totalDuration => loops < 0 ? float.PositiveInfinity : duration * loops;
        internal bool targetLost => !ReferenceEquals(target, null) && !target || !ReferenceEquals(link, null) && !link;

        protected abstract void Startup();
        protected abstract void Render(float loopPosition, int loopIndex);
        protected virtual void Rewind() { }

        /// <summary>Moves the tween on by dt seconds, through loop ends and its completion.</summary>
        internal void Advance(float dt)
        {
            if (completed || targetLost) return;
            if (!started) { started = true; Startup(); }
            while (true)
            {
                float left = duration - position;
                if (dt < left) { position += dt; Render(position, completedLoops); return; }
                dt -= left;
                position = duration;
                Render(duration, completedLoops);
                completedLoops++;
                if (loops >= 0 && completedLoops >= loops) { Finish(); return; }
                if (duration <= 0) return;
                position = 0;
                Rewind();
            }
        }

        void Finish()
        {
            completed = true;
            killed = autoKill && !nested;
            try { onComplete?.Invoke(); }
            catch (Exception e) { UnityEngine.Debug.LogException(e); }
        }

        /// <summary>Back to the start values and playing again, even after it completed.</summary>
        internal void ResetToStart()
        {
            completed = false;
            position = 0;
            completedLoops = 0;
            if (!started || targetLost) return;
            Rewind();
            Render(0, 0);
        }

        public void Restart(bool includeDelay = true)
        {
            if (killed) return;
            ResetToStart();
            if (!nested) DOTween.Add(this);
        }
        public void Play() { }

        protected float Eased(float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1 - (float)Math.Cos(t * Math.PI / 2);
                case Ease.InCubic: return t * t * t;
                case Ease.InOutCubic: return t < 0.5f ? 4 * t * t * t : 1 - 4 * (1 - t) * (1 - t) * (1 - t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    /// <summary>One value moved from where it is at the start to an end value.</summary>
    public class Tweener : Tween
    {
        readonly Func<Action<float>> setup;
        Action<float> apply;

        internal Tweener(UnityEngine.Object target, float duration, Func<Action<float>> setup)
        {
            this.target = target;
            this.duration = duration;
            this.setup = setup;
        }

        protected override void Startup() => apply = setup();
        protected override void Render(float loopPosition, int loopIndex)
        {
            float t = duration > 0 ? loopPosition / duration : 1;
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1) t = 1 - t;
            apply(Eased(t));
        }
    }

    /// <summary>Tweens and intervals on one timeline; what a nested tween does at its end happens on every loop.</summary>
    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { }

        public Sequence Append(Tween t) => Insert(duration, t);
        public Sequence Insert(float atPosition, Tween t)
        {
            t.nested = true;
            DOTween.Remove(t);
            items.Add(new KeyValuePair<float, Tween>(atPosition, t));
            duration = Math.Max(duration, atPosition + t.totalDuration);
            return this;
        }
        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        protected override void Startup() { }
        protected override void Render(float loopPosition, int loopIndex)
        {
            foreach (KeyValuePair<float, Tween> item in items.ToArray())
            {
                Tween t = item.Value;
                if (loopPosition < item.Key && !t.started) continue;
                float local = Math.Min(loopPosition - item.Key, t.totalDuration);
                float done = t.position + t.completedLoops * t.duration;
                if (local > done) t.Advance(local - done);
            }
        }
        protected override void Rewind()
        {
            for (int i = items.Count - 1; i >= 0; i--) items[i].Value.ResetToStart();
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> running = new List<Tween>();
        static GameObject updater;

        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null) { }
        public static Sequence Sequence() => new Sequence();

        internal static void Add(Tween t)
        {
            if (!updater)
            {
                running.Clear();
                updater = new GameObject("[DOTween]");
                updater.AddComponent<DOTweenUpdater>();
            }
            if (!running.Contains(t)) running.Add(t);
        }
        internal static void Remove(Tween t) => running.Remove(t);

        internal static void Update(float deltaTime)
        {
            foreach (Tween t in running.ToArray())
            {
                if (t.completed || t.targetLost) { running.Remove(t); continue; }
                if (t.timeScale <= 0) continue;
                try { t.Advance(deltaTime * t.timeScale); }
                catch (Exception e)
                {
                    UnityEngine.Debug.LogException(e);
                    t.completed = t.killed = true;
                    running.Remove(t);
                }
            }
        }
    }

    /// <summary>The object DOTween keeps in the scene to run its tweens each frame.</summary>
    public class DOTweenUpdater : MonoBehaviour
    {
        void Update() => DOTween.Update(Time.deltaTime);
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            t.autoKill = autoKillOnCompletion;
            return t;
        }
        /// <summary>Kills the tween when the object is destroyed.</summary>
        public static T SetLink<T>(this T t, GameObject gameObject) where T : Tween
        {
            t.link = gameObject;
            return t;
        }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops == 0 ? 1 : loops;
            t.loopType = loopType;
            return t;
        }
    }
}
