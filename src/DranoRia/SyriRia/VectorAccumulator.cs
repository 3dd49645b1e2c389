/*
 * Keeps a running sum and count of Vector3 values to give their mean, which stays zero until a
 * value is added.
 */
using UnityEngine;

namespace DranoRia.SyriRia {
	public class VectorAccumulator {

		public VectorAccumulator() {}

		private int count = 0;
		private Vector3 aggregatedFigures = Vector3.zero;

		public Vector3 mean {
			get {
				if (count == 0) {
					return Vector3.zero;
				} else {
					float f_count = count;
					return aggregatedFigures / f_count;
				}
			}
		}

		public void addFigure(Vector3 v) {
			aggregatedFigures += v;
			count++;
		}

	}

}
