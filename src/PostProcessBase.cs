/*
 * Base for image-effect components: it builds a hidden, unsaved Material from the shader on first
 * access, disables itself when effects or the shader are unsupported, and destroys the material on
 * disable.
 */
using UnityEngine;


[AddComponentMenu("")]
public class PostProcessBase : MonoBehaviour{
	public Shader shader;
	private Material m_Material;
	
	protected Material material{
		get 
		{
			if (m_Material == null)
			{
				m_Material = new Material(shader);
				m_Material.hideFlags = HideFlags.HideAndDontSave;
			}
			return m_Material;
		}
	}
	

	protected void Start() {
		if(!SystemInfo.supportsImageEffects) {
			enabled = false;
			return;
		}
		
		
		if(!shader||!shader.isSupported)
			enabled = false;
	}
	

	protected void OnDisable(){
		if(m_Material)
			DestroyImmediate(m_Material);
	}
}
