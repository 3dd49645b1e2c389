/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class ZombieBodyPartControl : MonoBehaviour
{
	public ZombieBodyPartControl()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
