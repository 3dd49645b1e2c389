using UnityEngine;

/// <summary>
/// The helicopter that carries the sniper in missions with a helicopter (LoadMission.helicopter
/// picks helicopter_path[helicopter-1]): flies its path over the mission's helicopterTime (or the
/// path's own time), and pauses with the game's pop-ups and the pause screen.
/// </summary>
public class HelicopterController : MonoBehaviour
{
	public GameObject[] helicopter_path = new GameObject[0];
	public AudioSource helicopter_audio;
	CameraPathBezierAnimator myanimator;
	bool paused;

	void Start()
	{
		if (LoadMission.helicopter < 1 || helicopter_path.Length == 0) return;
		GameObject path = helicopter_path[Mathf.Min(LoadMission.helicopter, helicopter_path.Length) - 1];
		myanimator = path.GetComponent<CameraPathBezierAnimator>();
		if (myanimator)
		{
			if (LoadMission.helicopterTime > 0) myanimator.pathTime = LoadMission.helicopterTime;
			if (myanimator.animationTarget == null) myanimator.animationTarget = transform;
			myanimator.Play();
		}
		start_audio();
	}

	public void pause_helicopter(bool pause)
	{
		paused = pause;
		if (myanimator) myanimator.enabled = !pause;
		if (pause) pause_audio(); else start_audio();
	}

	public void pause_audio()
	{
		if (helicopter_audio) helicopter_audio.Pause();
	}

	public void start_audio()
	{
		if (helicopter_audio && !paused && DeadHunter.effects_volumen > 0f)
		{
			helicopter_audio.volume = DeadHunter.effects_volumen;
			helicopter_audio.Play();
		}
	}
}
