/*
 * Declares an empty component with no fields, methods or behaviour.
 */
using UnityEngine;

public class AskForLocalNotifications : MonoBehaviour {
}
