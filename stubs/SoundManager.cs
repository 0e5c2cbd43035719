// Stand-in for the sound add-on: each clip plays on an AudioSource of its own, with no audio device.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager {
	static readonly Dictionary<string, AudioSource> sources = new Dictionary<string, AudioSource>();

	public static AudioSource PlaySFX(string clipName) {
		AudioSource source;
		if (!sources.TryGetValue(clipName, out source) || source == null) {
			GameObject holder = new GameObject(clipName);
			Object.DontDestroyOnLoad(holder);
			source = sources[clipName] = holder.AddComponent<AudioSource>();
		}
		source.Play();
		return source;
	}
}
