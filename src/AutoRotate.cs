/*
 * Each frame moves every trail renderer in Traile by a small random offset, then spins this object
 * about its forward axis at zvalue degrees per second and moves it backward along its own z axis
 * at one unit per second.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {
    public float zvalue; 
    public TrailRenderer[] Traile;

    // Use this for initialization
    void Start() {
    }

    // Update is called once per frame
    void Update() {
        foreach (TrailRenderer t in Traile) {
            t.transform.Translate(new Vector3(Random.Range(0.5f, -0.5f) * Time.deltaTime, Random.Range(0.5f, -0.5f) * Time.deltaTime));
            if ((t.transform.localPosition.x > 0.5f) || (t.transform.localPosition.y > 0.5f)) {
                t.transform.localPosition.Normalize();
            }
        }
        transform.Rotate(Vector3.forward, zvalue * Time.deltaTime);
        transform.Translate(-Vector3.forward * Time.deltaTime);
    }
}
