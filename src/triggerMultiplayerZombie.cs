using UnityEngine;

public class triggerMultiplayerZombie : MonoBehaviour {
	
	public ZombieMultiplayerControl personcontrol;
	
	private bool humanonlyoneatacado = false;
	
	public Transform positionref;
	private Transform tr;
	
	public LayerMask ReboteLayer;
	
	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Follows positionref every frame so the trigger stays on the character; this is skipped
		// while positionref is unset.
		if(positionref) tr.position = positionref.position;
	}
	
	/// <summary>
	/// Only a human's triggerdetectperson causes a bite, and only when both this zombie and the
	/// human are alive.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// raton sangriento para cuando editas un nivel en el editor, no dejara que los zombies ataquen físicamente
		if (DeadHunter.MODE_LEVEL_LOCAL_EDITOR == true) return;
		
		triggerdetectperson pm = other.GetComponent<triggerdetectperson>();
		
		if(pm) // si el collider que entra es en realidad un trigger de mi tipo
		{
			PersonControl2 otherpersoncontrol = pm.personcontrol; // referencia interna
			
			// si el otro es humano, y no estoy muerto y él tampoco
			// entonces va todo perfecto, arreglo y atiendo yo el asunto :)
			if(otherpersoncontrol.ishuman == true && personcontrol.isDead == false && otherpersoncontrol.isdead == false)
			{
				personcontrol.muerde();
				// Passes a zero vector as the attacker position, whereas triggerdetectperson
				// passes the collider's position.
				otherpersoncontrol.atacado(Vector3.zero); // llamo a un método atacado() para el que recibe la noticia
			}
		}
	}
}
