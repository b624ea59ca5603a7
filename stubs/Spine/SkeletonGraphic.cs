// Stand-in for Spine's SkeletonGraphic UI component: no renderer, only its Skeleton.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : Component
    {
        public Skeleton Skeleton = new Skeleton();
    }
}
