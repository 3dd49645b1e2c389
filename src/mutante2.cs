/*
 * Drives a creature that walks toward a target and turns into a ragdoll when hit. Update moves it
 * across the ground each frame until isdead is set. activaBody builds the ragdoll, applies the hit
 * impulse and starts a timed chain: after 4 seconds desactivaBody freezes every child rigidbody,
 * and 3 seconds after that hidemutante destroys the object, 7 seconds in all.
 */
using System;
using UnityEngine;

[Serializable]
public class mutante2 : MonoBehaviour
{
    public Animation myani;

    public Rigidbody[] myrigidbodies;

    public Transform centro;

    public Transform cadera1;

    public Transform cadera2;

    public Transform pierna1;

    public Transform pierna2;

    public Transform pecho;

    public Transform cuello;

    public Transform hombro1;

    public Transform hombro2;

    /// <summary>
    /// Guards activaBody so a second hit cannot add rigidbodies and joints again.
    /// </summary>
    private bool bodyactivado;

    public Transform target;

    public float speed = 2f;

    private bool isdead;

    public virtual void Start()
    {
    }

    public virtual void cambiarspeed(float changedspeed)
    {
        speed = changedspeed;
    }

    public virtual void Update()
    {
        if ((bool) target && !isdead)
        {
            // The target is projected to this object's own height, so the creature moves and turns
            // only on the horizontal plane.
            Vector3 targetPosition = new Vector3(target.position.x, transform.position.y, target.position.z);
            // Moves at most speed units per second without overshooting the target point.
            transform.position = Vector3.MoveTowards(transform.position, targetPosition, Time.deltaTime * speed);
            transform.LookAt(targetPosition);
        }
    }

    public virtual void desactivaBody()
    {
        Component[] componentsInChildren = gameObject.GetComponentsInChildren(typeof (Rigidbody));
        int num = 0;
        Component[] array = componentsInChildren;
        int length = array.Length;
        // Sleep plus isKinematic stops physics from moving each part, leaving the ragdoll frozen
        // in its final pose.
        while (num < length)
        {
            ((Component) ((Rigidbody) array[num]).transform).rigidbody.Sleep();
            ((Component) ((Rigidbody) array[num]).transform).rigidbody.isKinematic = true;
            num++;
        }

        Invoke("hidemutante", 3f);
    }

    public virtual void hidemutante()
    {
        Destroy(gameObject);
    }

    public virtual void activaBody(Vector3 fuerza, Transform objeto, Vector3 punto)
    {
        if (!bodyactivado)
        {
            // Each part's Rigidbody must exist before a child joint reads it as connectedBody, so
            // parents are built first: centro, then the hips, then the legs.
            bodyactivado = true;
            ((Component) centro).gameObject.AddComponent("Rigidbody");
            ((Component) cadera1).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint1 = (CharacterJoint) ((Component) cadera1).gameObject.AddComponent("CharacterJoint");
            joint1.connectedBody = ((Component) centro).rigidbody;
            ((Component) cadera2).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint2 = (CharacterJoint) ((Component) cadera2).gameObject.AddComponent("CharacterJoint");
            joint2.connectedBody = ((Component) centro).rigidbody;
            ((Component) pierna1).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint3 = (CharacterJoint) ((Component) pierna1).gameObject.AddComponent("CharacterJoint");
            joint3.connectedBody = ((Component) cadera1).rigidbody;
            ((Component) pierna2).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint4 = (CharacterJoint) ((Component) pierna2).gameObject.AddComponent("CharacterJoint");
            joint4.connectedBody = ((Component) cadera2).rigidbody;
            ((Component) pecho).gameObject.AddComponent("Rigidbody");
            // The chest hangs from centro and the neck from the chest; both shoulders attach
            // straight to centro.
            CharacterJoint joint5 = (CharacterJoint) ((Component) pecho).gameObject.AddComponent("CharacterJoint");
            joint5.connectedBody = ((Component) centro).rigidbody;
            ((Component) cuello).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint6 = (CharacterJoint) ((Component) cuello).gameObject.AddComponent("CharacterJoint");
            joint6.connectedBody = ((Component) pecho).rigidbody;
            ((Component) hombro1).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint7 = (CharacterJoint) ((Component) hombro1).gameObject.AddComponent("CharacterJoint");
            joint7.connectedBody = ((Component) centro).rigidbody;
            ((Component) hombro2).gameObject.AddComponent("Rigidbody");
            CharacterJoint joint8 = (CharacterJoint) ((Component) hombro2).gameObject.AddComponent("CharacterJoint");
            joint8.connectedBody = ((Component) centro).rigidbody;
            ((Component) objeto).rigidbody.AddForceAtPosition(20f * fuerza, punto, ForceMode.Impulse);
            // Stopping the animation keeps it from posing the bones against the physics.
            myani.Stop();
            isdead = true;
            Invoke("desactivaBody", 4f);
        }
    }

    public virtual void Main()
    {
    }
}
