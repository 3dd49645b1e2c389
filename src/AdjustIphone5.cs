using UnityEngine;


[RequireComponent(typeof(Camera))]
//Descripción: Se le añade a la capa que se le quiere cambiar el ancho
public class AdjustIphone5 : MonoBehaviour {
	/// <summary>
	/// Cached in Start before the layer is shifted.
	/// </summary>
	private Transform tr;				//Transform de la capa

	public float offsetX;				//Variable de ancho pasada por parámetro, definida en inspector

	public Camera CameraUI;				//Cámara UI a la que hay que decirle que se adapte.
	public string CameraUIString;		//Si CameraUI está libre, buscaremos el objeto por nombre.
	public string secondCameraUIString;	//Si no se encuentra la primera, buscaremos esta.

	void Start ()
	{
		tr = transform;

		//Para que no haya que meterle la cámara como parámetro, podemos buscarla.
		if (!CameraUI && CameraUIString != string.Empty)
		{
			GameObject go = GameObject.Find(CameraUIString);

			if (go)
				CameraUI = go.GetComponent<Camera>();
			else if (secondCameraUIString != string.Empty)
			{
				GameObject secondGo = GameObject.Find(secondCameraUIString);

				if (secondGo)
					CameraUI = secondGo.GetComponent<Camera>();
			}
		}

		//Miramos el aspect ratio de la cámara.
		if (CameraUI)
		{
			float aspect_ratio = CameraUI.aspect;

			// Only aspect ratios between 1.7 and 1.8 (a 16:9 screen gives about 1.78) shift the
			// layer, once, by offsetX on the world x axis.
			if (aspect_ratio > 1.7f && aspect_ratio < 1.8f)
				tr.position += (new Vector3(offsetX, 0f, 0f));
		}
	}
	
	void Update () {
	
	}
}
