/*
 * Plays clips on two sources: the assigned playerSource for the player, and a source added in
 * Awake for level sounds, so PlayLevelSound needs Awake to have run. Each call sets clip, pitch
 * and volume, then plays.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
	public float pitch = 1f;

	public AudioClip[] LevelUpSounds;

	public AudioClip[] audioClips;

	public AudioClip[] jumpClips;

	public AudioSource playerSource;

	private AudioSource levelSource;

	private void Awake()
	{
		levelSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayLevelSound(AudioClip clip, float pitch, float volume)
	{
		levelSource.clip = clip;
		levelSource.pitch = pitch;
		levelSource.volume = volume;
		levelSource.Play();
	}

	public void PlayPlayerSound(AudioClip clip, float pitch, float volume)
	{
		playerSource.clip = clip;
		playerSource.pitch = pitch;
		playerSource.volume = volume;
		playerSource.Play();
	}
}
