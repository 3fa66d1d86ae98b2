// Stand-in for the SoundManager audio plug-in: no sound device here, so it logs what would play
// and keeps the current music.
using UnityEngine;

public static class SoundManager {
	public static string currentMusic;

	public static void PlayConnection(string connectionName) {
		currentMusic = connectionName;
		Debug.Log("[Sound] music: " + connectionName);
	}

	public static void PlaySFX(string clipName) {
		Debug.Log("[Sound] sfx: " + clipName);
	}

	public static void PlaySFX(GameObject source, string clipName) {
		Debug.Log("[Sound] sfx: " + clipName + " from " + source.name);
	}

	public static void SetIgnoreLevelLoad(bool ignore) {
	}

	public static void SetVolumeMusic(float volume) {
	}
}
