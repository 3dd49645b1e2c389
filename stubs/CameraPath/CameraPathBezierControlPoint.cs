// Stand-in for the camera-path plug-in's control point: a point of the path, placed by its own transform.
using UnityEngine;

public class CameraPathBezierControlPoint : MonoBehaviour
{
}
