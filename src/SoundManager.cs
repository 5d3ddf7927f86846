using UnityEngine;

/// <summary>
/// The one background music player; it stays from the first scene.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
	private static SoundManager instance;

	public AudioSource linkAudioSourse;

	void Awake()
	{
		instance = this;
		linkAudioSourse = GetComponent<AudioSource>();
	}

	public static SoundManager getInstance()
	{
		return instance;
	}

	/// <summary>
	/// Swaps the clip, which stops playback; the caller starts it again.
	/// </summary>
	public void AudioChange(AudioClip clip, bool loop)
	{
		linkAudioSourse.clip = clip;
		linkAudioSourse.loop = loop;
	}
}
