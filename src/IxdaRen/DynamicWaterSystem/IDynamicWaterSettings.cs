// The dynamic-water plug-in's settings of a water volume (written from DynamicWaterMesh's use): the
// mesh settings, and whether the mesh's vertex colours carry the baked obstruction data.
namespace IxdaRen.DynamicWaterSystem {
	public interface IDynamicWaterSettings : IDynamicWaterMeshSettings {
		bool MeshBakeObstructionData { get; }
	}
}
