// The dynamic-water plug-in's fast maths helpers (written from DynamicWaterMesh's use): a float and
// an int over the same four bytes, for the inverse square root bit trick.
using System.Runtime.InteropServices;

namespace IxdaRen.DynamicWaterSystem {
	public static class FastFunctions {
		[StructLayout(LayoutKind.Explicit)]
		public struct FloatIntUnion {
			[FieldOffset(0)]
			public float f;
			[FieldOffset(0)]
			public int i;
		}
	}
}
