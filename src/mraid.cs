/*
 * An empty component whose Main method does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class mraid : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
