using UnityEngine;

// a cada uno de los triggers alrededor de personajes le pongo uno de estos; funciona en cascada con todos los triggers disponibles del nivel. Los triggers sanos al principio los que no miran, faltaba nada más.
// Luego me encargo yo personalmente en cada caso de hostiar a humanos inoportunos, de tirar de corrimiento a los zombies cubiertos, etc...
public class triggerdetectperson : MonoBehaviour {
	
	public PersonControl2 personcontrol;
	
	private bool humanonlyoneatacado = false;
	
	public Transform positionref;
	private Transform tr;
	
	// Use this for initialization
	void Start () {
		tr = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// Follows positionref every frame; this is skipped while positionref is unset.
		if(positionref) tr.position = positionref.position;
	}
	
	/// <summary>
	/// Both characters' triggers receive this callback. The first branch runs on the human's side
	/// and the second on the zombie's side. Zombie-zombie contacts match neither branch.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		// raton sangriento para cuando editas un nivel en el editor, no dejara que los zombies ataquen físicamente
		if (DeadHunter.MODE_LEVEL_LOCAL_EDITOR == true) return;
		
		triggerdetectperson pm = other.GetComponent<triggerdetectperson>();
		
		if(pm) // si el collider que entra es en realidad un trigger de mi tipo
		{
			PersonControl2 otherpersoncontrol = pm.personcontrol; // referencia interna
			
			// si yo soy uno de los dos,
			if( personcontrol.ishuman && otherpersoncontrol.ishuman) return; // si los dos son humanos, mamalas, me estas pidiendo que no pare a charlar con los tipos... por aqui no...
			
			// si soy humano o el otro y el otro humano
			//   o si yo no soy humano pero el otro si, y no estoy muerto y él tampoco
			// entonces va todo perfecto, arreglo y atiendo yo el asunto :)
			if(personcontrol.ishuman == true && humanonlyoneatacado == false && personcontrol.isdead == false && otherpersoncontrol.isdead == false)
			{
				// Set before atacado so this human reacts only to the first zombie. Nothing here
				// resets it, so later contacts skip this branch.
				humanonlyoneatacado = true;
				personcontrol.atacado(other.transform.position); // llamo a un método atacado() para el que recibe la noticia
				
				// The attacking zombie's name is recorded only while status_game is 2.
				if(DeadHunter.status_game == 2)
				{
					Debug.Log("zombie que ataca:"+otherpersoncontrol.name);
					DeadHunter.ultimo_zombie = otherpersoncontrol.name;
				}
			}
			// si no, pero el comemierda del zombie ha pillado encima a un humano, zombiello no puede fiar en el resto de triggers o pasará de él con su pequeña fiambre entre manos :p
			else if (otherpersoncontrol.ishuman == true && personcontrol.isdead == false && otherpersoncontrol.isdead == false)
			{
				// eso haré yo, solo quería preguntarte antes de interferir, pero te invito a que te quedes ahí como estés :)
				personcontrol.action_attack();
			}
		}
		else
		{
			// The collider is not a person trigger, so only a zombie can activate a dog it
			// touches.
			dogControl dc = other.GetComponent<dogControl>();
			
			if(dc && personcontrol.ishuman == false) // si el collider que entra es en realidad un trigger de perro
			{
				personcontrol.action_dog_on();
				dc.activatedog();
			}
		}
	}
}
