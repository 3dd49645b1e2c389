/*
 * Tracks which water volume the object's collider is inside by using trigger enter and exit events
 * with the "DynamicWater" tag. It forwards water-level queries to that volume and returns negative
 * infinity while it is outside any water.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    [RequireComponent(typeof(Collider))]
    public class WaterDetector : MonoBehaviour, IDynamicWaterFieldState {
        IDynamicWaterFluidVolume _water;

        public IDynamicWaterFluidVolume Water {
            get { return _water; }
        }

        public float GetWaterLevel(Vector3 position) {
            return _water != null ? _water.GetWaterLevel(position) : Mathf.NegativeInfinity;
        }

        public float GetWaterLevel(float x, float y, float z) {
            return _water != null ? _water.GetWaterLevel(x, y, z) : Mathf.NegativeInfinity;
        }

        public float GetWaterLevel(float x, float z) {
            return _water != null ? _water.GetWaterLevel(x, z) : Mathf.NegativeInfinity;
        }

        void OnTriggerEnter(Collider otherCollider) {
            // Each tagged entry replaces the stored volume. It becomes null if the tagged object
            // has no DynamicWater component.
            if (otherCollider.CompareTag("DynamicWater"))
                _water = otherCollider.gameObject.GetComponent<DynamicWater>();
        }

        void OnTriggerExit(Collider otherCollider) {
            // It clears only when the collider it leaves belongs to the stored volume, so leaving
            // an overlapping second water keeps the current one.
            if (_water != null && otherCollider.CompareTag("DynamicWater") && otherCollider == _water.Collider)
                _water = null;
        }
    }
}
