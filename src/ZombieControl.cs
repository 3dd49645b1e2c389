/*
 * Drives one zombie: each frame it walks toward a target on the ground plane until it dies.
 * activaBody adds hit damage, and below 100 it only updates a health bar. Once a hit would reach
 * 100, it turns the body into a ragdoll by adding Rigidbodies and CharacterJoints to the assigned
 * bones. It then pushes the hit part, stops the animation and marks the zombie dead. Four seconds
 * later the ragdoll is frozen, and three seconds after that the object is destroyed. Start must
 * have run first so the bar starts full.
 */
using System;
using UnityEngine;

public class ZombieControl : MonoBehaviour
{
	public ZombieControl()
	{
	}

	private void Start()
	{
		this.tr = base.transform;
		// The bar starts full and hidden until the first hit.
		this.progressBar.Value = 1f;
		this.progressBar.gameObject.SetActive(false);
	}

	private void Update()
	{
		if (this.targetOftheZombie && !this.isdead)
		{
			// Uses the target's x and z but this zombie's own y, so it neither climbs nor tilts
			// when facing the target.
			Vector3 vector = new Vector3(this.targetOftheZombie.position.x, this.tr.position.y, this.targetOftheZombie.position.z);
			// MoveTowards never overshoots the target. speed is in units per second.
			base.transform.position = Vector3.MoveTowards(base.transform.position, vector, Time.deltaTime * this.speed);
			base.transform.LookAt(vector);
		}
	}

	private void changespeed(float newspeed)
	{
		this.speed = newspeed;
	}

	public void tellme(string mytext)
	{
		Debug.Log("Herido en: " + mytext);
	}

	public void changeSpeedAndAnimation(float newspeed, float speedanimation)
	{
		this.changespeed(newspeed);
		// Iterating an Animation yields each AnimationState, so every clip gets the same playback
		// speed.
		foreach (AnimationState animationState in this.animation)
		{
			animationState.speed = speedanimation;
		}
	}

	private void desactivaBody()
	{
		Rigidbody[] componentsInChildren = base.gameObject.GetComponentsInChildren<Rigidbody>();
		foreach (Rigidbody rigidbody in componentsInChildren)
		{
			// Sleeping and then making each body kinematic freezes the ragdoll where it fell,
			// before it is removed.
			rigidbody.transform.rigidbody.Sleep();
			rigidbody.transform.rigidbody.isKinematic = true;
		}
		base.Invoke("hidemutante", 3f);
	}

	private void hidemutante()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void activaBody(float damageShoot, float multiplier, Vector3 fuerza, Transform objeto, Vector3 punto)
	{
		// num is the total damage if this hit were applied. Example: damage 60 plus 0.5 × 50 gives
		// 85, so damage becomes 85 and the bar shows 0.15. A later hit of 1 × 30 gives 115, so
		// that damage is not added and the zombie dies.
		float num = multiplier * damageShoot + this.damage;
		if (num < 100f)
		{
			this.damage += multiplier * damageShoot;
			this.progressBar.gameObject.SetActive(true);
			this.progressBar.Value = 1f - this.damage * 0.01f;
		}
		else
		{
			this.progressBar.Value = 0f;
			// This guard builds the ragdoll only once. Later hits only keep the bar at 0.
			if (!this.isRigidbodyActivated)
			{
				this.isRigidbodyActivated = true;
				// centro is the root. Both caderas, pecho and both hombros join to it, each pierna
				// joins its cadera, and cuello joins pecho. Every parent gets its Rigidbody before
				// the joint that reads it through .rigidbody, so this order must be kept.
				this.centro.gameObject.AddComponent("Rigidbody");
				this.cadera1.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint = this.cadera1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint.connectedBody = this.centro.rigidbody;
				this.cadera2.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint2 = this.cadera2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint2.connectedBody = this.centro.rigidbody;
				this.pierna1.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint3 = this.pierna1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint3.connectedBody = this.cadera1.rigidbody;
				this.pierna2.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint4 = this.pierna2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint4.connectedBody = this.cadera2.rigidbody;
				this.pecho.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint5 = this.pecho.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint5.connectedBody = this.centro.rigidbody;
				this.cuello.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint6 = this.cuello.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint6.connectedBody = this.pecho.rigidbody;
				this.hombro1.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint7 = this.hombro1.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint7.connectedBody = this.centro.rigidbody;
				this.hombro2.gameObject.AddComponent("Rigidbody");
				CharacterJoint characterJoint8 = this.hombro2.gameObject.AddComponent("CharacterJoint") as CharacterJoint;
				characterJoint8.connectedBody = this.centro.rigidbody;
				// objeto must carry a Rigidbody. The impulse is 20 times fuerza, applied at the
				// hit point.
				objeto.rigidbody.AddForceAtPosition(20f * fuerza, punto, ForceMode.Impulse);
				this.animation.Stop();
				// Setting isdead stops the chase in Update.
				this.isdead = true;
				base.Invoke("desactivaBody", 4f);
			}
		}
	}

	public bool ishuman;

    public Transform targetOftheZombie;

    public float speed = 2f;

    /// <summary>
    /// Accumulates up to just under 100. A hit that would reach 100 kills instead of being added.
    /// </summary>
    public float damage;

    public bool isdead;

    public Animation animation;

    public Transform centro;

    public Transform cadera1;

    public Transform cadera2;

    public Transform pierna1;

    public Transform pierna2;

    public Transform pecho;

    public Transform cuello;

    public Transform hombro1;

    public Transform hombro2;

    public bool isRigidbodyActivated;

    /// <summary>
    /// Its Value is 1 minus damage / 100, so 1 is full health.
    /// </summary>
    public tk2dUIProgressBar progressBar;

    private Transform tr;
}
