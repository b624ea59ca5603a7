// Stand-in for DOTween's UI module: DOAnchorPosX moves anchoredPosition.x over scaled time.
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration)
        {
            Tweener tweener = new GameObject("[DOTween]").AddComponent<Tweener>();
            tweener.StartCoroutine(tweener.Move(target, endValue, duration));
            return tweener;
        }
    }
}
