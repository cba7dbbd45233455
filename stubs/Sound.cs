// Stand-in for sound output: logs the name of the sound it would play.
using UnityEngine;

public static class Sound
{
	public static void Play(SoundName name) => Debug.Log("Sound " + name);
}
