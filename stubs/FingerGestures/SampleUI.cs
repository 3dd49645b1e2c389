// Stand-in for the FingerGestures samples' UI helper: holds the help and status texts it would show.
using UnityEngine;

public class SampleUI : MonoBehaviour
{
	public string helpText = string.Empty;
	public string StatusText { get; set; } = string.Empty;
}
