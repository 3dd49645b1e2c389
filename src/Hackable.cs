using System.Collections.Generic;
using DranoRia.SyriRia;
using UnityEngine;

/// <summary>
/// The mesh slicer's sliceable object. Slice cuts the mesh of its MeshFilter by a plane: the part in
/// front of the plane (the normal's side) stays on this object, the part behind goes to a copy of it,
/// each cut closed by a cap. The handlers (AbstractSliceHandler) are asked first whether the copy is
/// made, told which children lie in front; each child then stays with the piece on its side, and the
/// handlers get the pieces. A plane that misses the mesh cuts nothing and gives no pieces.
/// </summary>
public class Hackable : MonoBehaviour, ISliceable
{
	class Piece
	{
		public readonly TurboList<Vector3> vertices = new TurboList<Vector3>(96);
		public readonly TurboList<Vector2> uv = new TurboList<Vector2>(96);

		public void Add(Vector3 a, Vector3 b, Vector3 c, Vector2 ua, Vector2 ub, Vector2 uc)
		{
			vertices.AddArray(new Vector3[] { a, b, c });
			uv.AddArray(new Vector2[] { ua, ub, uc });
		}

		public Mesh ToMesh(string name)
		{
			Mesh mesh = new Mesh();
			mesh.name = name;
			mesh.vertices = vertices.ToArray();
			mesh.uv = uv.ToArray();
			int[] triangles = new int[vertices.Count];
			for (int i = 0; i < triangles.Length; i++)
				triangles[i] = i;
			mesh.triangles = triangles;
			mesh.RecalculateNormals();
			mesh.RecalculateBounds();
			return mesh;
		}
	}

	public GameObject[] Slice(Vector3 positionInWorldSpace, Vector3 normalInWorldSpace)
	{
		MeshFilter filter = GetComponent<MeshFilter>();
		if (filter == null || filter.sharedMesh == null)
			return new GameObject[0];
		Vector3 point = transform.InverseTransformPoint(positionInWorldSpace);
		Vector3 normal = transform.InverseTransformDirection(normalInWorldSpace).normalized;

		Piece front = new Piece(), back = new Piece();
		if (!Split(filter.sharedMesh, point, normal, front, back))
			return new GameObject[0];

		var hierarchyPresence = new Dictionary<string, bool>();
		foreach (Transform child in transform)
			hierarchyPresence[child.name] = Vector3.Dot(child.localPosition - point, normal) > 0f;
		AbstractSliceHandler[] handlers = GetComponents<AbstractSliceHandler>();
		bool cloneAlternate = true;
		foreach (AbstractSliceHandler handler in handlers)
			cloneAlternate &= handler.cloneAlternate(hierarchyPresence);

		GameObject[] results;
		if (cloneAlternate)
		{
			GameObject alternate = (GameObject)Instantiate(gameObject);
			alternate.name = name;
			alternate.transform.SetParent(transform.parent, false);
			alternate.GetComponent<MeshFilter>().sharedMesh = back.ToMesh(filter.sharedMesh.name + " back");
			for (int i = 0; i < transform.childCount; i++)
				if (Vector3.Dot(transform.GetChild(i).localPosition - point, normal) > 0f)
					Destroy(alternate.transform.GetChild(i).gameObject);
			results = new GameObject[] { gameObject, alternate };
		}
		else
			results = new GameObject[] { gameObject };
		filter.sharedMesh = front.ToMesh(filter.sharedMesh.name + " front");
		foreach (Transform child in transform)
			if (Vector3.Dot(child.localPosition - point, normal) <= 0f)
				Destroy(child.gameObject);

		foreach (AbstractSliceHandler handler in handlers)
			handler.handleSlice(results);
		return results;
	}

	// Each triangle goes whole to the side its corners are on, or is cut into a triangle on the side
	// of its lone corner and two on the other. The cut's segments are closed by a fan around their
	// mean. False when all triangles fall on one side.
	static bool Split(Mesh mesh, Vector3 point, Vector3 normal, Piece front, Piece back)
	{
		Vector3[] vertices = mesh.vertices;
		Vector2[] uv = mesh.uv.Length == vertices.Length ? mesh.uv : new Vector2[vertices.Length];
		int[] triangles = mesh.triangles;
		var cut = new VectorAccumulator();
		var segments = new List<Vector3>();
		int[] corner = new int[3];
		float[] distance = new float[3];
		for (int t = 0; t + 2 < triangles.Length; t += 3)
		{
			int inFront = 0;
			for (int k = 0; k < 3; k++)
			{
				corner[k] = triangles[t + k];
				distance[k] = Vector3.Dot(vertices[corner[k]] - point, normal);
				if (distance[k] > 0f)
					inFront++;
			}
			PlaneTriResult result = inFront == 3 ? PlaneTriResult.PTR_FRONT : inFront == 0 ? PlaneTriResult.PTR_BACK : PlaneTriResult.PTR_SPLIT;
			if (result != PlaneTriResult.PTR_SPLIT)
			{
				(result == PlaneTriResult.PTR_FRONT ? front : back).Add(vertices[corner[0]], vertices[corner[1]], vertices[corner[2]], uv[corner[0]], uv[corner[1]], uv[corner[2]]);
				continue;
			}
			// The lone corner is the only one in front (one in front) or the only one behind (two).
			int lone = 0;
			for (int k = 0; k < 3; k++)
				if ((distance[k] > 0f) == (inFront == 1))
					lone = k;
			int a = corner[lone], b = corner[(lone + 1) % 3], c = corner[(lone + 2) % 3];
			float da = distance[lone], db = distance[(lone + 1) % 3], dc = distance[(lone + 2) % 3];
			float tb = da / (da - db), tc = da / (da - dc);
			Vector3 ab = Vector3.Lerp(vertices[a], vertices[b], tb), ac = Vector3.Lerp(vertices[a], vertices[c], tc);
			Vector2 uab = Vector2.Lerp(uv[a], uv[b], tb), uac = Vector2.Lerp(uv[a], uv[c], tc);
			Piece lonePiece = inFront == 1 ? front : back, otherPiece = inFront == 1 ? back : front;
			lonePiece.Add(vertices[a], ab, ac, uv[a], uab, uac);
			otherPiece.Add(ab, vertices[b], vertices[c], uab, uv[b], uv[c]);
			otherPiece.Add(ab, vertices[c], ac, uab, uv[c], uac);
			segments.Add(ab);
			segments.Add(ac);
			cut.addFigure(ab);
			cut.addFigure(ac);
		}
		if (segments.Count == 0)
			return false;

		// The front piece's cap faces against the normal, the back piece's along it.
		Vector3 center = cut.mean;
		for (int s = 0; s < segments.Count; s += 2)
		{
			Vector3 p = segments[s], q = segments[s + 1];
			if (Vector3.Dot(Vector3.Cross(p - center, q - center), normal) > 0f)
			{
				Vector3 swap = p;
				p = q;
				q = swap;
			}
			front.Add(center, p, q, Vector2.zero, Vector2.zero, Vector2.zero);
			back.Add(center, q, p, Vector2.zero, Vector2.zero, Vector2.zero);
		}
		return true;
	}
}
