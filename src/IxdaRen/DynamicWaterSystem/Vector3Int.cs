/*
 * Integer 3D triple that can be built implicitly from a Vector3 by rounding each component.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public struct Vector3Int {
        public int x;
        public int y;
        public int z;

        public Vector3Int(int x, int y, int z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public override string ToString() {
            return "{" + x + ", " + y + ", " + z + "}";
        }

        /// <summary>
        /// This rounds rather than truncates, unlike Vector2Int; Mathf.RoundToInt sends halves to
        /// even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static implicit operator Vector3Int(Vector3 value) {
            return new Vector3Int(Mathf.RoundToInt(value.x), Mathf.RoundToInt(value.y), Mathf.RoundToInt(value.z));
        }
    }
}
