/*
 * Bobs an object up and down around its start position. It either swings the object toward a
 * random tilt picked each second or oscillates its rotation around the starting angles. Start
 * caches the transform, position and rotation, and Update applies the motion every frame.
 */
using System;
using UnityEngine;

public class ojos : MonoBehaviour
{
    public ojos()
    {
    }

    private void Start()
    {
        this.tr = base.transform;
        this.originalpos = this.tr.position;
        this.orginalRotation = this.tr.localEulerAngles;
        if (this.addRandomRotation)
        {
            // A random first delay of 0.5 to 1.5 s stops several of these objects from changing
            // tilt at the same moment.
            base.InvokeRepeating("chage", UnityEngine.Random.Range(0.5f, 1.5f), 1f);
        }
    }

    private void chage()
    {
        // Integer Random.Range excludes its upper bound, so each tilt falls between -30 and 29
        // degrees on x and z.
        this.targetRotation = new UnityEngine.Vector3((Single)UnityEngine.Random.Range(-30, 30), 0f, (Single)UnityEngine.Random.Range(-30, 30));
    }

    private void Update()
    {
        // The offset is amplitud × sin(time × velocidad); with the defaults the object moves 1
        // unit up and down over a 2π-second cycle.
        this.tr.position = new UnityEngine.Vector3(this.originalpos.x, this.originalpos.y + this.amplitud * Mathf.Sin(Time.time * this.velocidad), this.originalpos.z);
        if (this.addRandomRotation)
        {
            // Lerping by deltaTime × 10 eases toward the target, closing about a sixth of the gap
            // per frame at 60 fps.
            this.tr.localRotation = Quaternion.Lerp(this.tr.localRotation, Quaternion.Euler(this.targetRotation), Time.deltaTime * 10f);
        }
        else
        {
            this.tr.localEulerAngles = this.orginalRotation + new UnityEngine.Vector3(this.rotationangle.x * Mathf.Sin(Time.time * this.velocidadrotation), this.rotationangle.y * Mathf.Sin(Time.time * this.velocidadrotation), this.rotationangle.z * Mathf.Sin(Time.time * this.velocidadrotation));
        }
    }

    private Transform tr;

    public Vector3 rotationangle;

    private Vector3 originalpos;

    private Vector3 orginalRotation;

    public Boolean addRandomRotation;

    private Vector3 targetRotation;

    public Single amplitud = 1f;

    public Single velocidad = 1f;

    public Single velocidadrotation = 1f;
}
