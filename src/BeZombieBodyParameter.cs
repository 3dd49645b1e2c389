using UnityEngine;

public class BeZombieBodyParameter : MonoBehaviour {

    public ZombieMultiplayerControl myzombieControl;
    public int zone_body;
    public float damage_multiplier=1.0f;

	// Use this for initialization
	void Awake () {
            // Runs in Awake, so any inspector value of damage_multiplier is always replaced.
            // Unlisted zones get 0.5, the same as zone 2.
            switch (zone_body)
            {
                case 1: damage_multiplier = 1.0f; break;//cabeza
                case 2: damage_multiplier = 0.5f; break;//cuerpo
                case 3: damage_multiplier = 0.75f; break;//brazos
                case 4: damage_multiplier = 0.3f; break;//adomen
                default: damage_multiplier = 0.5f; break;//cuerpo
            }
	}

	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
