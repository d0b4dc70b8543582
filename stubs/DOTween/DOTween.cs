// Stand-in for DOTween's DOTween class and tween manager (not DOTween's code): tweens are made here and played
// each frame after the Update scripts (Engine.AfterUpdate), on Time.deltaTime or, with SetUpdate(true), on
// Time.unscaledDeltaTime; Kill, Pause and Play find them by id or target; Engine.Reset drops them all.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        // Kills the tweens whose id or target is the given object; with complete, they jump to their end first.
        public static int Kill(object targetOrId, bool complete = false)
        {
            return TweenManager.Kill(targetOrId, complete);
        }

        // Holds the tweens whose id or target is the given object where they are, until Play lets them go on.
        public static int Pause(object targetOrId)
        {
            return TweenManager.SetPaused(targetOrId, true);
        }

        public static int Play(object targetOrId)
        {
            return TweenManager.SetPaused(targetOrId, false);
        }

        public static Sequence Sequence()
        {
            return TweenManager.Add(new Sequence());
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return TweenBuilder.Float(new TweenerCore<float, float, FloatOptions>(), null, () => getter(), v => setter(v), endValue, duration);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return TweenBuilder.Vector(new TweenerCore<Vector3, Vector3, VectorOptions>(), null, () => getter(), v => setter(v), endValue, duration, false);
        }

        // Whole numbers: the value is rounded at each step.
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            TweenerCore<int, int, NoOptions> t = new TweenerCore<int, int, NoOptions>();
            int start = 0;
            int change = 0;
            return TweenBuilder.Setup(t, null, duration,
                () =>
                {
                    start = getter();
                    change = t.isRelative ? endValue : endValue - start;
                },
                (e, n) => setter((int)Math.Round(start + change * (double)(n + e))));
        }
    }

    internal static class TweenManager
    {
        private const int ShakeSeed = 20240611;

        private static readonly List<Tween> running = new List<Tween>();

        // Shakes draw from their own fixed-seed generator, so runs repeat and the game's Random is untouched.
        internal static System.Random random = new System.Random(ShakeSeed);

        [ModuleInitializer]
        internal static void Hook()
        {
            Engine.AfterUpdate += Update;
            Engine.OnReset += Clear;
        }

        internal static T Add<T>(T tween) where T : Tween
        {
            running.Add(tween);
            return tween;
        }

        // Tweens made during this pass (by a callback) get their first frame next time.
        private static void Update()
        {
            float scaled = Time.deltaTime;
            float unscaled = Time.unscaledDeltaTime;
            Tween[] now = running.ToArray();
            foreach (Tween t in now)
            {
                if (!t.alive || t.parent != null || t.paused)
                {
                    continue;
                }
                try
                {
                    t.Advance(t.isIndependentUpdate ? unscaled : scaled);
                }
                catch (Exception e)
                {
                    // As DOTween's safe mode: a tween whose setter or callback throws is dropped; the error is
                    // reported on standard error, as the frame loop reports a script's.
                    t.alive = false;
                    Console.Error.WriteLine("Exception in a tween (killed): " + e);
                }
            }
            running.RemoveAll(t => !t.alive || t.parent != null);
        }

        internal static int Kill(object targetOrId, bool complete)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Tween t in running.ToArray())
            {
                if (!Playing(t, targetOrId))
                {
                    continue;
                }
                count++;
                if (complete)
                {
                    try
                    {
                        t.Complete();
                    }
                    catch (Exception e)
                    {
                        Console.Error.WriteLine("Exception in a tween (killed): " + e);
                    }
                }
                t.alive = false;
            }
            running.RemoveAll(t => !t.alive);
            return count;
        }

        internal static int SetPaused(object targetOrId, bool paused)
        {
            int count = 0;
            foreach (Tween t in running)
            {
                if (targetOrId != null && Playing(t, targetOrId) && t.paused != paused)
                {
                    t.paused = paused;
                    count++;
                }
            }
            return count;
        }

        // A live tween of the frame loop (not inside a sequence) whose id or target is targetOrId.
        private static bool Playing(Tween t, object targetOrId)
        {
            return t.alive && t.parent == null && (Equals(targetOrId, t.id) || Equals(targetOrId, t.target));
        }

        // A tween put in a sequence leaves the frame loop: the sequence plays it.
        internal static void Adopt(Sequence s, Tween t)
        {
            running.Remove(t);
            s.AddTween(t);
        }

        private static void Clear()
        {
            foreach (Tween t in running)
            {
                t.alive = false;
            }
            running.Clear();
            random = new System.Random(ShakeSeed);
        }
    }
}
