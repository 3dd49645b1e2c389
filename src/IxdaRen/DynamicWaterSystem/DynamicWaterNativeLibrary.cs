// The dynamic-water plug-in's native mesh library, its work done here in managed code: writes the
// wave field's heights into the mesh vertices and, for fast normals, each node's normal from its
// neighbours.
using UnityEngine;

namespace IxdaRen.DynamicWaterNativeWrapper {
	public static class DynamicWaterNativeLibrary {
		// Always there: it is managed code.
		public static bool CanUseNative {
			get { return true; }
		}

		// Border nodes, obstructed nodes (obstruction 0) and flat nodes keep the up normal, as the
		// managed path of DynamicWaterMesh does.
		public static void UpdateMesh(bool calculateNormals, bool useFastNormals, float nodeSize, int gridX, int gridY,
			float[] field, byte[] fieldObstruction, Vector3[] vertices, Vector3[] normals) {
			bool fastNormals = calculateNormals && useFastNormals;
			for (int y = 0; y < gridY; y++) {
				for (int x = 0; x < gridX; x++) {
					int index = y * gridX + x;
					vertices[index].y = field[index];
					if (!fastNormals)
						continue;
					Vector3 normal = Vector3.up;
					if (x != 0 && y != 0 && x != gridX - 1 && y != gridY - 1 &&
					    (fieldObstruction == null || fieldObstruction[index] != 0) && Mathf.Abs(field[index]) > 0.0001f)
						normal = new Vector3(field[index - 1] - field[index + 1], 2f * nodeSize,
							field[index - gridX] - field[index + gridX]).normalized;
					normals[index] = normal;
				}
			}
		}
	}
}
