// Replacement for DOTween (DG.Tweening), which no registry serves: linear tweens of a Transform's
// scale and local position, advanced by the host's frames; a tween whose target is destroyed stops.
using System;
using UnityEngine;

namespace DG.Tweening;

public enum LoopType { Restart, Yoyo }
public delegate void TweenCallback();

public class Tween
{
    readonly Transform target;
    readonly Vector3 from, to;
    readonly float duration;
    readonly Action<Vector3> set;
    float elapsed;
    int loops = 1;
    LoopType loopType;
    TweenCallback onComplete;

    internal Tween(Transform target, Vector3 from, Vector3 to, float duration, Action<Vector3> set)
    {
        this.target = target; this.from = from; this.to = to; this.duration = duration; this.set = set;
        Host.frame += Step;
    }

    public Tween SetLoops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
    public Tween OnComplete(TweenCallback action) { onComplete = action; return this; }

    void Step(float deltaTime)
    {
        if (target == null) { Host.frame -= Step; return; }
        elapsed += deltaTime;
        bool end = loops >= 0 && elapsed >= duration * loops - 1e-4f;
        int loop = end ? loops - 1 : (int)(elapsed / duration);
        // t grows linearly with time in this stub, while DOTween's tweens default to the eased
        // OutQuad curve unless SetEase changes it.
        float t = end ? 1 : elapsed / duration - loop;
        if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1 - t;
        set(from + (to - from) * t);
        if (!end) return;
        Host.frame -= Step;
        if (onComplete != null) Host.Guard(() => onComplete());
    }
}

public static class ShortcutExtensions
{
    public static Tween DOScale(this Transform target, float endValue, float duration) =>
        new Tween(target, target.localScale, new Vector3(endValue, endValue, endValue), duration, v => target.localScale = v);

    public static Tween DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
        new Tween(target, target.localPosition, endValue, duration, v => target.localPosition = v);
}
