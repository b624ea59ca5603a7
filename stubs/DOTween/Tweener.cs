// Stand-in for a DOTween tween: it runs as a coroutine in the engine stand-in's frame loop.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, OutSine }

    public class Tweener : MonoBehaviour
    {
        /// <summary>
        /// The ease defaults to Linear in this stub, unlike DOTween, whose default ease is OutQuad.
        /// </summary>
        Ease ease = Ease.Linear;

        public Tweener SetEase(Ease value)
        {
            ease = value;
            return this;
        }

        internal IEnumerator Move(RectTransform target, float endValue, float duration)
        {
            float start = target.anchoredPosition.x;
            float time = 0;
            while (time < duration)
            {
                yield return null;
                time = Math.Min(duration, time + Time.deltaTime);
                float k = time / duration;
                if (ease == Ease.OutSine)
                    k = (float)Math.Sin(k * Math.PI / 2);
                target.anchoredPosition.x = start + (endValue - start) * k;
            }
        }
    }
}
