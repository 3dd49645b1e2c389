/*
 * Rolls the prize of a bonus box the first time it is hit, pushes the box, shows the result on a
 * flag and reports type and amount to the shared MODEBONUS, whose counters cap the special prizes.
 */
using UnityEngine;

public class bonusbox : MonoBehaviour {
	public MODEBONUS mymodebonus;
	public tk2dTextMesh value_text;
	public tk2dSprite icon_sprite;
	public GameObject cajaobj;
	public GameObject resultobj;
	
	bool isActived=false;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void activarCaja(Vector3 fuerza,Vector3 punto){
		if(!isActived){
			isActived=true;
			if(rigidbody)
				rigidbody.AddForceAtPosition(15.0f*fuerza,punto,ForceMode.Impulse);
		
			//premios en la caja
			int[] tipo_premios_final=new int[]{1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1,2,2,2,3,4,5,6,6,6};
			//premios monetarios en caja
			int[] money_premios_final=new int[]{10,10,10,10,10,10,10,25,25,25,25,50,50,50,75,75,100,125,200};//19 premiosl
			
			// The tier is days logged plus one, capped at 5, e.g. 0 days gives tier 1 and 7 days
			// gives tier 5; each tier swaps in its own money table, and tiers 3 to 5 allow 2, 2
			// and 3 special items instead of 1.
			int number_mission=Mathf.Min(5,(DeadHunter.dayslogged+1));
			int max_specialitems=1;
			switch(number_mission){
				case 1:
					money_premios_final=new int[]{10,10,10,25,25,25,25,25,50,50,50,50,75,75,75,100,100,125,200};
				break;
				case 2:
					money_premios_final=new int[]{15,15,25,25,25,25,50,50,50,50,50,75,75,75,100,100,100,125,300};
				break;
				case 3:
					money_premios_final=new int[]{25,25,25,25,25,50,50,50,50,50,75,75,75,100,100,100,125,150,300};
					max_specialitems=2;
				break;
				case 4:
					money_premios_final=new int[]{30,30,30,50,50,50,50,50,50,50,75,75,75,100,100,125,150,175,350};
					max_specialitems=2;
				break;
				case 5:
					money_premios_final=new int[]{35,35,35,50,50,50,50,50,50,75,75,75,100,125,125,150,175,175,350};
					max_specialitems=3;
				break;
			}
			
			int selected_type=1;
			// Once the special-item cap or 6 gold is reached, the roll is skipped and the prize is
			// money; integer Random.Range never returns the length, so every index can be drawn.
			if(mymodebonus.counter_specialitems<max_specialitems && mymodebonus.gold<6)//no superar esos limites al añadir
				selected_type=tipo_premios_final[Random.Range(0,tipo_premios_final.Length)];
	
			int selected_money=1;
			switch(selected_type){
				case 1://DINERO
					icon_sprite.spriteId=18;
					selected_money=money_premios_final[Random.Range(0,money_premios_final.Length)];
				break;
			
				case 2://orodc
					icon_sprite.spriteId=20;
				break;
			
				case 3://balas de madera 150% del cargador
					icon_sprite.spriteId=13;
					mymodebonus.counter_specialitems+=1;
				break;
				case 4://balas hollow 150% del cargador
					icon_sprite.spriteId=14;
					mymodebonus.counter_specialitems+=1;
				break;
				case 5://radar cell
					icon_sprite.spriteId=21;
					mymodebonus.counter_specialitems+=1;
				break;
				case 6:
					icon_sprite.spriteId=4; //zombie companion
					mymodebonus.counter_specialitems+=1; 
				break;
			}
			
			// Only a money prize changes selected_money, so every other type displays and reports
			// 1.
			value_text.text=(selected_money)+string.Empty;
			value_text.Commit();
			// The flag is detached so it stays upright while the box tumbles; the box disappears
			// after 2 seconds and the flag after 3.
			resultobj.transform.parent=null;//desemparentar la bandera
			resultobj.transform.eulerAngles=Vector3.zero;//para mirar de frente los demas jugadores
			resultobj.SetActive(true);
			resultobj.transform.LookAt(new Vector3(0,9.55f,-26.01f));
			Invoke("hideCartel",3.0f);
			Invoke("hideCaja",2.0f);
			
			mymodebonus.addpremio(selected_type,selected_money);
		}
	}
	
	void hideCaja(){
		cajaobj.renderer.enabled=false;
		cajaobj.collider.enabled=false;
	}
	
	void hideCartel(){
		resultobj.SetActive(false);
	}
}
