using UnityEngine;

/// <summary>
/// Plays its object's sound as soon as the object is made.
/// </summary>
public class SoundPlayOnAwake : MonoBehaviour
{
	public AudioSource myAudio;

	void Awake()
	{
		myAudio = GetComponent<AudioSource>();
		myAudio.Play();
	}
}
