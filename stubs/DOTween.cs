// Stand-in for DOTween (DG.Tweening), the tween plug-in: DOScale really animates localScale over
// the host's frames, shaped by its ease, then calls the OnComplete callback.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only three eases exist in this stub, while DOTween's Ease has many more, so these members do
    /// not carry DOTween's numeric values.
    /// </summary>
    public enum Ease { OutQuad, InBack, OutBack }

    public class Tweener
    {
        static readonly List<Tweener> running = new List<Tweener>();
        static bool hooked;

        readonly Transform target;
        readonly Vector3 from, to;
        readonly float duration;
        float elapsed;
        Ease ease = Ease.OutQuad;
        TweenCallback complete;

        internal Tweener(Transform target, Vector3 to, float duration)
        {
            this.target = target;
            this.from = target.localScale;
            this.to = to;
            this.duration = duration;
            if (!hooked) Engine.tick += Tick;
            hooked = true;
            running.Add(this);
        }

        public Tweener SetEase(Ease ease)
        {
            this.ease = ease;
            return this;
        }

        public Tweener OnComplete(TweenCallback action)
        {
            complete = action;
            return this;
        }

        static void Tick()
        {
            foreach (Tweener tween in running.ToArray())
            {
                tween.elapsed += Time.deltaTime;
                float t = Math.Min(1f, tween.elapsed / tween.duration);
                if (tween.target.destroyed)
                {
                    running.Remove(tween);
                    continue;
                }
                tween.target.localScale = Vector3.LerpUnclamped(tween.from, tween.to, Shape(tween.ease, t));
                if (t < 1f) continue;
                running.Remove(tween);
                if (tween.complete != null) Engine.Guard(() => tween.complete());
            }
        }

        static float Shape(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.InBack:
                    return (back + 1) * t * t * t - back * t * t;
                case Ease.OutBack:
                    return 1 + (back + 1) * (float)Math.Pow(t - 1, 3) + back * (t - 1) * (t - 1);
                default:
                    return t * (2 - t);
            }
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, endValue, duration);
        }
    }
}
