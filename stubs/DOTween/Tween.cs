// Stand-in for DOTween's Tween, Tweener, TweenerCore and Sequence (not DOTween's code): a tween runs on the
// frame loop (see TweenManager): it waits its delay, reads its start value when it starts, applies the eased
// value each frame through its loops (Restart, Yoyo, Incremental; -1 = forever), then calls OnComplete.
// A sequence lays tweens, intervals and callbacks on a time line and plays them (callbacks at their times).
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
    public abstract class Tween
    {
        // Positions closer than this count as equal (frame times add up in float steps).
        internal const double Epsilon = 1e-6;

        internal object id;
        internal object target;
        internal float delay;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal bool isIndependentUpdate;
        internal Ease easeType = Ease.OutQuad;
        internal bool isRelative;
        internal TweenCallback onComplete;
        internal TweenCallback onUpdate;

        // False once killed or finished.
        internal bool alive = true;
        // True while DOTween.Pause holds it.
        internal bool paused;
        // The sequence this tween was put in; such a tween is played by it, not by the frame loop.
        internal Sequence parent;
        // Time run since creation, delay included (tweens the frame loop plays).
        internal double elapsed;
        // Where the tween was last put: time after the delay, loops laid end to end; -1 = not started.
        internal double position = -1;
        private bool completeCalled;

        internal Tween()
        {
        }

        // The length of one loop.
        internal abstract double LoopDuration { get; }

        internal bool LoopsForever
        {
            get { return loops < 0 && LoopDuration > 0; }
        }

        // The length of all loops (infinite when it loops forever).
        internal double FullDuration
        {
            get
            {
                double d = LoopDuration;
                if (d <= 0)
                {
                    return 0;
                }
                return loops < 0 ? double.PositiveInfinity : d * Math.Max(loops, 1);
            }
        }

        internal int LastLoop
        {
            get { return loops < 0 ? int.MaxValue : Math.Max(loops, 1) - 1; }
        }

        // A tween on a destroyed object stops.
        internal bool TargetGone
        {
            get { return target is UnityEngine.Object o && o == null; }
        }

        // One frame of a tween the frame loop plays.
        internal void Advance(float dt)
        {
            if (TargetGone)
            {
                alive = false;
                return;
            }
            elapsed += dt;
            double pos = elapsed - delay;
            if (pos < -Epsilon && position < 0)
            {
                return;
            }
            if (pos < 0)
            {
                pos = 0;
            }
            double full = FullDuration;
            if (pos >= full - Epsilon)
            {
                pos = full;
            }
            GoTo(pos);
            if (pos >= full)
            {
                alive = false;
            }
        }

        // Puts the tween at a position (after the delay), calling OnUpdate and, at the end, OnComplete.
        internal void GoTo(double pos)
        {
            double from = position;
            position = pos;
            Render(from, pos);
            if (!alive)
            {
                return;
            }
            if (onUpdate != null)
            {
                onUpdate();
                if (!alive)
                {
                    return;
                }
            }
            if (pos >= FullDuration)
            {
                if (!completeCalled)
                {
                    completeCalled = true;
                    if (onComplete != null)
                    {
                        onComplete();
                    }
                }
            }
            else
            {
                completeCalled = false;
            }
        }

        // Kill(complete: true): jump to the end first (not for endless loops).
        internal void Complete()
        {
            if (!LoopsForever && alive)
            {
                GoTo(FullDuration);
            }
        }

        // Shows the tween moved from one position to another (from = -1: it starts now).
        protected abstract void Render(double from, double to);

        // The loop a position falls in; a position on a loop's end belongs to that loop.
        internal int LoopOf(double pos)
        {
            double d = LoopDuration;
            if (pos <= 0 || d <= 0)
            {
                return 0;
            }
            int k = (int)Math.Ceiling(pos / d - Epsilon) - 1;
            return Math.Max(0, Math.Min(k, LastLoop));
        }
    }

    public class Tweener : Tween
    {
        internal float duration;
        // Reads the start value (and works out the change) when the tween starts.
        internal Action startup;
        // Sets the value for an eased progress, after a number of whole changes (Incremental loops).
        internal Action<float, int> apply;
        private bool started;

        internal Tweener()
        {
        }

        internal override double LoopDuration
        {
            get { return duration; }
        }

        protected override void Render(double from, double to)
        {
            if (!started)
            {
                started = true;
                if (startup != null)
                {
                    startup();
                }
            }
            int loop;
            float progress;
            if (duration <= 0f || to >= FullDuration)
            {
                loop = loops < 0 ? 0 : Math.Max(loops, 1) - 1;
                progress = 1f;
            }
            else
            {
                loop = (int)Math.Floor(to / duration);
                progress = (float)((to - loop * (double)duration) / duration);
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1)
            {
                progress = 1f - progress;
            }
            float eased = EaseCurves.Evaluate(easeType, progress);
            if (apply != null)
            {
                apply(eased, loopType == LoopType.Incremental ? loop : 0);
            }
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            internal double at;
            internal Tween tween;
            internal TweenCallback callback;
        }

        private readonly List<Item> items = new List<Item>();
        // Where the next Append goes, i.e. the length of one loop.
        private double length;

        internal Sequence()
        {
        }

        internal override double LoopDuration
        {
            get { return length; }
        }

        internal void AddTween(Tween t)
        {
            t.parent = this;
            items.Add(new Item { at = length, tween = t });
            length += t.delay + (t.LoopsForever ? t.LoopDuration : t.FullDuration);
        }

        internal void AddInterval(float interval)
        {
            length += interval;
        }

        internal void AddCallback(TweenCallback callback)
        {
            items.Add(new Item { at = length, callback = callback });
        }

        protected override void Render(double from, double to)
        {
            bool started = from >= 0;
            double d = length;
            if (d <= 0)
            {
                // Nothing but callbacks at time 0: play them once.
                if (!started)
                {
                    PlaySpan(0, 0, true, false);
                }
                return;
            }
            int first = started ? LoopOf(from) : 0;
            int last = LoopOf(to);
            for (int k = first; k <= last; k++)
            {
                bool resumed = started && k == first;
                double a = resumed ? from - k * d : 0;
                double b = Math.Min(to - k * d, d);
                if (k == last && to >= FullDuration)
                {
                    b = d;
                }
                // A yoyo loop does not replay the point where the previous loop turned.
                bool entry = !resumed && (k == 0 || loopType != LoopType.Yoyo);
                bool backward = loopType == LoopType.Yoyo && k % 2 == 1;
                if (!PlaySpan(a, b, entry, backward))
                {
                    return;
                }
            }
        }

        // Plays the part [a, b] of one loop: callbacks passed fire, nested tweens follow, in time order
        // (reversed on a yoyo's way back). The start a counts only when the loop is entered there.
        private bool PlaySpan(double a, double b, bool entry, bool backward)
        {
            if (!backward)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Item item = items[i];
                    if (item.callback != null)
                    {
                        double c = item.at;
                        if (c <= b + Epsilon && (entry || c > a + Epsilon))
                        {
                            item.callback();
                            if (!alive)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        Follow(item, b);
                    }
                }
            }
            else
            {
                double from = length - a;
                double to = length - b;
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    Item item = items[i];
                    if (item.callback != null)
                    {
                        double c = item.at;
                        if (c >= to - Epsilon && (entry || c < from - Epsilon))
                        {
                            item.callback();
                            if (!alive)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        Follow(item, to);
                    }
                }
            }
            return alive;
        }

        // Puts a nested tween where the sequence's time says (it starts when the time reaches it).
        private static void Follow(Item item, double time)
        {
            Tween t = item.tween;
            if (!t.alive)
            {
                return;
            }
            if (t.TargetGone)
            {
                t.alive = false;
                return;
            }
            double q = time - item.at - t.delay;
            if (q < -Epsilon && t.position < 0)
            {
                return;
            }
            double span = t.LoopsForever ? t.LoopDuration : t.FullDuration;
            if (q < 0)
            {
                q = 0;
            }
            if (q >= span - Epsilon)
            {
                q = span;
            }
            if (q == t.position)
            {
                return;
            }
            t.GoTo(q);
        }
    }
}

namespace DG.Tweening.Core
{
    // The typed tweens the shortcuts return (value type, end-value type, options); they behave as Tweener.
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal TweenerCore()
        {
        }
    }
}
