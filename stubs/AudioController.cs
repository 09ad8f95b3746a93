// Stand-in for the audio plug-in (AudioController): no audio device here, so each call prints what it
// would play.
using UnityEngine;

public static class AudioController {
	public static void Play(string audioId) {
		Debug.Log("AudioController.Play: " + audioId);
	}

	public static void PlayMusic(string audioId) {
		Debug.Log("AudioController.PlayMusic: " + audioId);
	}
}
