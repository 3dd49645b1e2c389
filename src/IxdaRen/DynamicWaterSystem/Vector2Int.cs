/*
 * Integer 2D pair that converts to and from Unity's Vector2. Conversion from Vector2 drops
 * fractions by casting, and conversion back is exact for normal ranges.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public struct Vector2Int {
        public int x;
        public int y;

        public Vector2Int(int x, int y) {
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The int cast truncates toward zero, so (-1.7, 2.9) becomes (-1, 2).
        /// </summary>
        public Vector2Int(Vector2 value) {
            this.x = (int)value.x;
            this.y = (int)value.y;
        }

        public override string ToString() {
            return "{" + x + ", " + y + "}";
        }

        /// <summary>
        /// This truncates the same way as the Vector2 constructor, so implicit assignment matches
        /// explicit construction.
        /// </summary>
        public static implicit operator Vector2Int(Vector2 value) {
            return new Vector2Int((int)value.x, (int)value.y);
        }

        public static implicit operator Vector2(Vector2Int value) {
            return new Vector2(value.x, value.y);
        }
    }
}
