/*
 * On Awake, when dochangecolor is set, paints every vertex of each listed mesh with mycolor. If
 * the list is empty, it uses all child meshes instead.
 */
using UnityEngine;

public class changecolor : MonoBehaviour {
	public MeshFilter[] allmesh;
	public Color32 mycolor;
	public bool dochangecolor = true;
	
	void Awake () {
		if(dochangecolor){
			if(allmesh.Length == 0) allmesh = GetComponentsInChildren<MeshFilter>();
			for(int i=0;i<allmesh.Length;i++) 
			{
			 // Reading mesh gives this filter its own mesh instance, so other objects sharing the
			 // mesh keep their colours.
			 Mesh mesh = allmesh[i].mesh;
			 Vector3[] vertices = mesh.vertices;
			 Color[] colors = new Color[vertices.Length];
			 for (int j=0;j< vertices.Length;j++)
			 {
			  colors[j] = mycolor;
			 }
			 mesh.colors = colors;
			} 
		}
	}
	
	void Update () {
	
	}
}
