/*
 * Spring pad: a triggerMultiplayerZombie that enters is launched along the pad's up axis and given
 * 10 extra time, while the pad pops one unit up in 0.25 seconds.
 */
using UnityEngine;

public class beZombieMuelle : MonoBehaviour {
	
	Vector3 initialPos;
	Vector3 targetPos;
	public iTween.EaseType efectomuelle;
	bool activada=false;
	
	public float multiplicador=2.0f;
	public float desviacion=1.0f;
	
	// Use this for initialization
	void Start () {
		initialPos=transform.position;
		targetPos=initialPos+transform.up;
	}
	
	void Update () {
	}
	
	void OnTriggerEnter(Collider other){
		triggerMultiplayerZombie tmz=other.GetComponent<triggerMultiplayerZombie>();
		if(tmz && !activada){
			activada=true;
			tmz.personcontrol.activaTrampa(transform.up,multiplicador,desviacion);//a velocidad x10 vertical
			tmz.personcontrol.addExtraTime(10);
			
			iTween.MoveTo(transform.gameObject,iTween.Hash("position",targetPos,"time",0.25f,"easetype",efectomuelle));
			// activada blocks further launches until activardenuevo, 3 seconds later, slides the
			// pad back over 1.5 seconds and rearms it.
			Invoke("activardenuevo",3.0f);
		}
	}

	void activardenuevo(){
		iTween.MoveTo(transform.gameObject,iTween.Hash("position",initialPos,"time",1.5f,"easetype",iTween.EaseType.linear));
		activada=false;
	}
}
