/*
 * Splits a rectangle into square cells so the longer side gets resolution cells, then counts nodes
 * per axis including both edges.
 */
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
    public static class GridMath {
        public static void CalculateGrid(int resolution, Vector2 size, out Vector2Int grid, out float nodeSize) {
            nodeSize = Mathf.Max(size.x, size.y) / resolution;
            // Example: resolution 10 and size (20, 5) give nodeSize 2, so x is floor(11) = 11 and
            // y is floor(3.5) = 3.
            grid.x = Mathf.FloorToInt(size.x / nodeSize + 1);
            grid.y = Mathf.FloorToInt(size.y / nodeSize + 1);
        }
    }
}
