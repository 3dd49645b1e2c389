/*
 * Builds a Unity grid mesh whose vertex heights follow a caller-supplied height field. The
 * constructor derives the grid from resolution and size, allocates per-node arrays in
 * `_meshStruct`, fills them, and uploads them once. Only the vertex and normal arrays are kept
 * after that upload. Whenever the caller has set `IsDirty`, `UpdateMesh` writes new heights (and
 * optionally normals) into those arrays, using either the native library or a managed loop, and
 * re-uploads them. `FreeMesh` destroys the Unity mesh.
 */
using UnityEngine;
using IxdaRen.DynamicWaterNativeWrapper;

namespace IxdaRen.DynamicWaterSystem {
	public class DynamicWaterMesh {
		#region Private fields
		private readonly Vector2Int _grid;
		private readonly float _nodeSize;
		private readonly Vector2 _size;
		private readonly IDynamicWaterSettings _settings;

		private readonly Mesh _mesh;

		private bool _isDirty;
		private MeshStruct _meshStruct;
		#endregion

		#region Public properties
		public bool IsDirty {
			get { return _isDirty; }
			set { _isDirty = value; }
		}
		public bool IsReady { get; private set; }
		public Mesh Mesh { get { return _mesh; } }
		#endregion

		#region Constructors and destructors
		public DynamicWaterMesh(int resolution, Vector2 size, IDynamicWaterSettings settings,
			byte[] fieldObstruction = null) {
			IsReady = false;

			_settings = settings;
			_size = size;
			GridMath.CalculateGrid(resolution, size, out _grid, out _nodeSize);
			// A degenerate size forces a 1x1 grid, so the triangle array allocated later has zero
			// length and the mesh has no faces.
			if (_size.x < 0.00001f || _size.y < 0.00001f)
				_grid = new Vector2Int(1, 1);
			
			_mesh = new Mesh();
			_mesh.name = "DynamicWaterMesh";
			_mesh.MarkDynamic();

			AllocateMeshArrays();
			CreateMeshGrid(fieldObstruction);
			AssignMesh();
			_mesh.RecalculateBounds();

			IsReady = true;
		}
		#endregion

		#region Public methods
		/// <summary>
		/// `field` and `fieldObstruction` are indexed like the vertices (row-major, `y * _grid.x +
		/// x`), so each must hold at least `_grid.x * _grid.y` entries. Nothing happens unless the
		/// mesh is dirty, and the flag is cleared at the end.
		/// </summary>
		public void UpdateMesh(float[] field, byte[] fieldObstruction) {
			if (_isDirty && IsReady) {
				bool useNative = DynamicWaterNativeLibrary.CanUseNative;
				bool useFlatNormals = fieldObstruction == null;

				if (useNative) {
					DynamicWaterNativeLibrary.UpdateMesh(
						_settings.CalculateNormals,
						_settings.UseFastNormals,
						_nodeSize,
						_grid.x,
						_grid.y,
						field,
						fieldObstruction,
						_meshStruct.Vertices,
						_meshStruct.Normals
						);
				} else {

					Vector3 normal = Vector3.up;

					// The central differences below span two nodes, so 2 * `_nodeSize` is the
					// matching horizontal distance for the normal's y component.
					float dYn = 2.0f * _nodeSize;

					// Without fast normals only the heights change here; normals come from
					// `RecalculateNormals` after upload, if enabled.
					if (!_settings.UseFastNormals) {
						// Only recalculate heights
						for (int y = 0; y < _grid.y; y++) {
							int index = y * _grid.x;
							for (int x = 0; x < _grid.x; x++) {
								_meshStruct.Vertices[index].y = field[index];
								++index;
							}
						}
					} else {
						for (int y = 0; y < _grid.y; y++) {
							int index = y*_grid.x;
							for (int x = 0;
							     x < _grid.x;
							     x++) {
								// Calulcate normals
								if (x != 0 && y != 0 && x != _grid.x - 1 && y != _grid.y - 1 &&
								    (useFlatNormals || fieldObstruction[index] != 0)) {
									// A height within 0.0001 of zero counts as still water and
									// gets an up normal without the square-root work.
									bool flat = (field[index] > 0 ? field[index] : -field[index]) <= 0.0001f;
									if (!flat) {
										// For example, with neighbour heights 0.3 left and 0.1
										// right, `normal.x` is 0.2, tilting the normal toward the
										// lower side.
										normal.x = (field[index - 1] - field[index + 1]);
										normal.y = dYn;
										normal.z = (field[index - _grid.x] - field[index + _grid.x]);

										FastFunctions.FloatIntUnion conv = new FastFunctions.FloatIntUnion();
										conv.i = 0;
										conv.f = normal.x * normal.x + normal.y * normal.y +
										         normal.z * normal.z;
										float x2 = 0.5f * conv.f;
										conv.i = 0x5f3759df - (conv.i >> 1);
										conv.f = conv.f * (1.5f - (x2 * conv.f * conv.f));
										normal.x = normal.x * conv.f;
										normal.y = normal.y * conv.f;
										normal.z = normal.z * conv.f;
									} else
										normal = Vector3.up;
								} else {
									normal = Vector3.up;
								}

								_meshStruct.Normals[index] = normal;

								// Recalculate height
								_meshStruct.Vertices[index].y = field[index];
								++index;
							}
						}
					}
				}

				// Vertices are re-uploaded on every dirty update, whichever path wrote them.
				_mesh.vertices = _meshStruct.Vertices;
				
				// Update normals
				if (_settings.CalculateNormals) {
					if (_settings.UseFastNormals)
						_mesh.normals = _meshStruct.Normals;
					else
						_mesh.RecalculateNormals();
				}
				
				_isDirty = false;
			}
		}

		public void FreeMesh() {
			if (_mesh != null)
				Object.DestroyImmediate(_mesh);
		}
		#endregion

		#region Private methods
		/// <summary>
		/// After the upload, tangents, triangles, UV and colours are dropped because `UpdateMesh`
		/// never rewrites them.
		/// </summary>
		private void AssignMesh() {
			_mesh.vertices = _meshStruct.Vertices;
			_mesh.normals = _meshStruct.Normals;
			if (_settings.SetTangents)
				_mesh.tangents = _meshStruct.Tangents;
			_mesh.uv = _meshStruct.UV;
			_mesh.colors32 = _meshStruct.Colors32;
			_mesh.triangles = _meshStruct.Triangles;
			_mesh.RecalculateBounds();

			_meshStruct.Tangents = null;
			_meshStruct.Triangles = null;
			_meshStruct.UV = null;
			_meshStruct.Colors32 = null;
		}

		private void CreateMeshGrid(byte[] fieldObstruction = null) {
			// This is the UV step per node. For example, a size x of 10 and a node size of 1 give
			// 0.1.
			float i = 1f/(_size.x/_nodeSize);
			float j = 1f/(_size.y/_nodeSize);
			
			Vector3 normal = Vector3.up;
			Vector4 tangent = new Vector4(1.0f, 0.0f, 0.0f, 1.0f);
			Color32 ObsColor32 = new Color32(255, 0, 0, 0);
			Color32 color32Temp = new Color32(0, 0, 0, 0);
			Color32 NoObsColor32 = new Color32(0, 0, 255, 0);

			bool setTangents = _settings.SetTangents;
			// Obstruction bytes are baked into vertex colours only when the settings allow it and
			// data was passed. Otherwise every vertex gets full red.
			bool hasFieldObstruction = _settings.MeshBakeObstructionData && fieldObstruction != null;

			int trianglesIndex = 0;
			for (int y = 0;
				y < _grid.y;
				y++) {
				for (int x = 0; x < _grid.x; x++) {
					int index = y*_grid.x + x;
					_meshStruct.Vertices[index].x = x*_nodeSize;
					_meshStruct.Vertices[index].y = 0;
					_meshStruct.Vertices[index].z = y*_nodeSize;
					
					// Each cell left of the last column and below the last row gets two triangles,
					// so the array holds (x-1)(y-1)*6 indices.
					if (y < _grid.y - 1 && x < _grid.x - 1) {
						_meshStruct.Triangles[trianglesIndex + 0] = y*_grid.x + x;
						_meshStruct.Triangles[trianglesIndex + 1] = (y + 1)*_grid.x + x;
						_meshStruct.Triangles[trianglesIndex + 2] = (y)*_grid.x + x + 1;
						_meshStruct.Triangles[trianglesIndex + 3] = (y + 1)*_grid.x + x;
						_meshStruct.Triangles[trianglesIndex + 4] = (y + 1)*_grid.x + x + 1;
						_meshStruct.Triangles[trianglesIndex + 5] = (y)*_grid.x + x + 1;
						trianglesIndex += 6;
					}

					float uvx = i;
					float uvy = j;
					_meshStruct.UV[index].x = x*uvx;
					_meshStruct.UV[index].y = y*uvy;
					
					if (hasFieldObstruction) {
						color32Temp.r = fieldObstruction[index];
						// A zero byte marks a node as unobstructed and gets blue. Any other byte
						// is copied into the red channel.
						_meshStruct.Colors32[index] = fieldObstruction[index] == 0 ? NoObsColor32 : color32Temp;
					} else {
						_meshStruct.Colors32[index] = ObsColor32;
					}
					
					_meshStruct.Normals[index] = normal;
					
					if (setTangents)
						_meshStruct.Tangents[index] = tangent;

					// Force UVs on edges
					if (x == _grid.x - 1) {
						if (_meshStruct.Vertices[index].x > _size.x) {
							float dsize = (_size.x - _meshStruct.Vertices[index].x)/_nodeSize;
							_meshStruct.UV[index].x -= uvx*dsize;
							_meshStruct.Vertices[index].x = _size.x;
						}
						// This snaps the last column onto the mesh edge and stretches its UV to
						// match. For example, with size 10, node size 3 and the vertex at 9: dsize
						// = 1/3, the UV goes from 0.9 to 1.0, and x becomes 10.
						if (_size.x - _meshStruct.Vertices[index].x < _nodeSize) {
							float dsize = (_size.x - _meshStruct.Vertices[index].x)/_nodeSize;
							_meshStruct.UV[index].x += uvx*dsize;
							_meshStruct.Vertices[index].x = _size.x;
						}
					}

					if (y == _grid.y - 1) {
						if (_meshStruct.Vertices[index].z > _size.y) {
							float dsize = (_size.y - _meshStruct.Vertices[index].z)/_nodeSize;
							_meshStruct.UV[index].y -= uvy*dsize;
							_meshStruct.Vertices[index].z = _size.y;
						}
						if (_size.y - _meshStruct.Vertices[index].z < _nodeSize) {
							float dsize = (_size.y - _meshStruct.Vertices[index].z)/_nodeSize;
							_meshStruct.UV[index].y += uvy*dsize;
							_meshStruct.Vertices[index].z = _size.y;
						}
					}
				}
			}
		}

		private void AllocateMeshArrays() {
			int gridSize = _grid.x*_grid.y;

			_meshStruct.Vertices = new Vector3[gridSize];
			_meshStruct.Normals = new Vector3[gridSize];
			if (_settings.SetTangents)
				_meshStruct.Tangents = new Vector4[gridSize];
			_meshStruct.Colors32 = new Color32[gridSize];
			_meshStruct.UV = new Vector2[gridSize];
			_meshStruct.Triangles = new int[(_grid.x - 1)*(_grid.y - 1)*2*3];

			// Starting dirty lets the first `UpdateMesh` call apply the field.
			_isDirty = true;
		}
		#endregion
	}
}
