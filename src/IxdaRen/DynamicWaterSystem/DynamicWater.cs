// The dynamic-water plug-in's water volume (written from how WaterDetector and DynamicWaterMesh use
// it): a box of water tagged "DynamicWater" whose surface is a wave field, solved each frame while it
// moves and shown by a DynamicWaterMesh in the object's MeshFilter.
using UnityEngine;

namespace IxdaRen.DynamicWaterSystem {
	[RequireComponent(typeof(MeshFilter), typeof(BoxCollider))]
	public class DynamicWater : MonoBehaviour, IDynamicWaterFluidVolume, IDynamicWaterSettings {
		public Vector2 size = new Vector2(10f, 10f);
		// Nodes along the longer side.
		public int quality = 64;
		public float depth = 2f;
		public float density = 1000f;
		public float damping = 0.99f;
		// Wave speed in world units a second.
		public float speed = 2f;
		public bool calculateNormals = true;
		public bool useFastNormals = true;
		public bool setTangents;
		public bool meshBakeObstructionData;

		Vector2Int _grid;
		float _nodeSize;
		float[] _field, _fieldNew, _fieldSpeed;
		DynamicWaterMesh _mesh;
		BoxCollider _collider;
		bool _moving;

		public Vector2 Size { get { return size; } }
		public float Density { get { return density; } }
		public BoxCollider Collider { get { return _collider; } }
		public bool CalculateNormals { get { return calculateNormals; } }
		public bool UseFastNormals { get { return useFastNormals; } }
		public bool SetTangents { get { return setTangents; } }
		public bool MeshBakeObstructionData { get { return meshBakeObstructionData; } }

		void Awake() {
			gameObject.tag = "DynamicWater";
			// The surface lies on the object's xz plane from its origin to size; the water fills depth below it.
			_collider = GetComponent<BoxCollider>();
			_collider.isTrigger = true;
			_collider.center = new Vector3(size.x * 0.5f, -depth * 0.5f, size.y * 0.5f);
			_collider.size = new Vector3(size.x, depth, size.y);

			GridMath.CalculateGrid(quality, size, out _grid, out _nodeSize);
			_field = new float[_grid.x * _grid.y];
			_fieldNew = new float[_field.Length];
			_fieldSpeed = new float[_field.Length];
			_mesh = new DynamicWaterMesh(quality, size, this);
			GetComponent<MeshFilter>().sharedMesh = _mesh.Mesh;
		}

		void OnDestroy() {
			if (_mesh != null)
				_mesh.FreeMesh();
		}

		void FixedUpdate() {
			if (!_moving)
				return;
			// The solver's step is 4 (c dt / h)^2 of the discrete wave equation, kept under its stable limit.
			float courant = speed * Time.deltaTime / _nodeSize;
			float maxValue;
			LinearWaveEqueationSolver.Solve(_field, _fieldNew, _fieldSpeed, null, _grid,
				Mathf.Min(4f * courant * courant, LinearWaveEqueationSolver.MaxDt), damping, out maxValue);
			float[] solved = _fieldNew;
			_fieldNew = _field;
			_field = solved;
			// At rest again once no node is off flat by more than a ten-thousandth.
			_moving = maxValue > 0.0001f;
			_mesh.IsDirty = true;
			_mesh.UpdateMesh(_field, null);
		}

		// Pushes the surface down around center, deepest (force) at the centre and nothing at radius;
		// the border nodes stay fixed.
		public void CreateSplash(Vector3 center, float radius, float force) {
			Vector3 local = transform.InverseTransformPoint(center);
			float reach = Mathf.Max(radius, _nodeSize);
			for (int y = 1; y < _grid.y - 1; y++) {
				for (int x = 1; x < _grid.x - 1; x++) {
					float dx = x * _nodeSize - local.x, dz = y * _nodeSize - local.z;
					float distance = Mathf.Sqrt(dx * dx + dz * dz);
					if (distance < reach) {
						_field[y * _grid.x + x] -= force * (1f - distance / reach);
						_moving = true;
					}
				}
			}
		}

		public float GetWaterLevel(Vector3 position) {
			return GetWaterLevel(position.x, position.z);
		}

		public float GetWaterLevel(float x, float y, float z) {
			return GetWaterLevel(x, z);
		}

		// The surface height in world space over (x, z), read between the four nearest nodes; a point
		// off the surface reads its nearest edge.
		public float GetWaterLevel(float x, float z) {
			Vector3 local = transform.InverseTransformPoint(new Vector3(x, transform.position.y, z));
			float gx = Mathf.Clamp(local.x / _nodeSize, 0f, _grid.x - 1), gz = Mathf.Clamp(local.z / _nodeSize, 0f, _grid.y - 1);
			int x0 = Mathf.Min((int)gx, Mathf.Max(_grid.x - 2, 0)), z0 = Mathf.Min((int)gz, Mathf.Max(_grid.y - 2, 0));
			int x1 = Mathf.Min(x0 + 1, _grid.x - 1), z1 = Mathf.Min(z0 + 1, _grid.y - 1);
			float tx = gx - x0, tz = gz - z0;
			float near = Mathf.Lerp(_field[z0 * _grid.x + x0], _field[z0 * _grid.x + x1], tx);
			float far = Mathf.Lerp(_field[z1 * _grid.x + x0], _field[z1 * _grid.x + x1], tx);
			return transform.TransformPoint(new Vector3(local.x, Mathf.Lerp(near, far, tz), local.z)).y;
		}
	}
}
