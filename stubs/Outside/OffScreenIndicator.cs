// Stand-in for the off-screen indicator: keeps the targets that an arrow points at; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Greyman
{
    public class OffScreenIndicator : MonoBehaviour
    {
        public readonly List<Transform> targets = new List<Transform>();

        public void AddIndicator(Transform target, int indicatorId)
        {
            if (!targets.Contains(target)) targets.Add(target);
        }

        public void RemoveIndicator(Transform target)
        {
            targets.Remove(target);
        }
    }
}
