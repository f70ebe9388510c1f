// Stand-in for Unity's Standard Assets cameras (UnityStandardAssets.Cameras): rigs that follow or face the target they are given.
using System;
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
    /// <summary>The rig moves to its target each frame.</summary>
    public class FreeLookCam : MonoBehaviour
    {
        public float m_TiltMax = 75f;
        Transform target;

        public void SetTarget(Transform newTransform) { target = newTransform; }

        void Update()
        {
            if (target != null) transform.position = target.position;
        }
    }

    public class ProtectCameraFromWallClip : MonoBehaviour
    {
        public float closestDistance = 0.5f;
    }

    /// <summary>Turns each frame to face its target.</summary>
    public class LookatTarget : MonoBehaviour
    {
        Transform target;

        public void SetTarget(Transform newTransform) { target = newTransform; }

        void Update()
        {
            if (target == null) return;
            var d = target.position - transform.position;
            double flat = Math.Sqrt(d.x * d.x + d.z * d.z);
            transform.eulerAngles = new Vector3((float)(-Math.Atan2(d.y, flat) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
        }
    }
}
