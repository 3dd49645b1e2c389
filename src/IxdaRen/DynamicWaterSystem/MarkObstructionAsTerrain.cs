/*
 * Declares an empty component; it only marks the GameObject it is attached to.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public class MarkObstructionAsTerrain : MonoBehaviour {
    }
}
