/*
 * Sets damage_multiplier once, in Awake, from the zone_body code set in the inspector.
 */
using UnityEngine;

public class ZombieBodyParameter : MonoBehaviour
{
	public ZombieBodyParameter()
	{
	}

	private void Awake()
	{
		// Zones 1 to 4 give 1, 0.5, 0.75 and 0.3. Any other value, including an unset 0, falls
		// back to 0.5.
		switch (this.zone_body)
		{
		case 1:
			this.damage_multiplier = 1f;
			break;
		case 2:
			this.damage_multiplier = 0.5f;
			break;
		case 3:
			this.damage_multiplier = 0.75f;
			break;
		case 4:
			this.damage_multiplier = 0.3f;
			break;
		default:
			this.damage_multiplier = 0.5f;
			break;
		}
	}

	private void Start()
	{
	}

	private void Update()
	{
	}

	public int zone_body;

    public float damage_multiplier = 1f;
}
