/*
 * Plays the intro movie full screen on Start, on a black background with aspect-fit scaling and
 * full playback controls, resolving the file name from StreamingAssets.
 */
using UnityEngine;

public class videoPlayer : MonoBehaviour
{
	public videoPlayer()
	{
	}

	private void playVideo()
	{
		UnityEngine.Debug.Log(string.Concat("+++ Play Video, :", Application.streamingAssetsPath));
		Handheld.PlayFullScreenMovie("scene_intro.mp4", Color.black, FullScreenMovieControlMode.Full, FullScreenMovieScalingMode.AspectFit);
	}

	private void Start()
	{
		this.playVideo();
	}

	private void Update()
	{
	}
}
