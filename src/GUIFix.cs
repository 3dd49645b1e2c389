/*
 * Every GUI pass draws a zero-size text field named after this object's hash code.
 */
using UnityEngine;

public class GUIFix : MonoBehaviour {
    void OnGUI(){
        string tag = gameObject.GetHashCode().ToString();
        GUI.SetNextControlName(tag);
        Rect invisibleBox = new Rect (0, 0, 0, 0);
        GUI.TextField ( invisibleBox , string.Empty, 0);
    }
}
