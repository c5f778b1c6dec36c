using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the looping music on this object's AudioSource and one-shot or looping effects on sources
/// of their own, with linear fades.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private void Awake()
	{
		this.loopAudioSource = base.GetComponent<AudioSource>();
	}

	/// <summary>
	/// Lerping toward the end volume by the part of the fade that one frame takes keeps the fade
	/// linear without storing its start volume.
	/// </summary>
	private void Update()
	{
		if (this.fadeInLeft > 0f)
		{
			this.loopAudioSource.volume = Mathf.Lerp(this.loopAudioSource.volume, this.loopVolume, Time.deltaTime / this.fadeInLeft);
			this.fadeInLeft -= Time.deltaTime;
		}
		if (this.fadeOutLeft > 0f)
		{
			this.loopAudioSource.volume = Mathf.Lerp(this.loopAudioSource.volume, 0f, Time.deltaTime / this.fadeOutLeft);
			foreach (AudioSource audioSource in this.fxAudioSources)
			{
				audioSource.volume = Mathf.Lerp(audioSource.volume, 0f, Time.deltaTime / this.fadeOutLeft);
			}
			this.fadeOutLeft -= Time.deltaTime;
			if (this.fadeOutLeft <= 0f)
			{
				this.loopAudioSource.Stop();
				this.loopAudioSource.clip = null;
				this.stopFxSounds();
			}
		}
	}

	public void AddLoopSound(string soundName, bool loop, float volume, bool fadeIn)
	{
		this.loopAudioSource.clip = (Resources.Load("Sounds/" + soundName) as AudioClip);
		this.loopAudioSource.loop = loop;
		this.loopAudioSource.volume = (fadeIn ? 0f : volume);
		this.loopAudioSource.Play();
		this.loopVolume = volume;
		this.fadeInLeft = (fadeIn ? this.fadeInTime : 0f);
	}

	public void AddFxSound(string soundName, float volume, bool loop)
	{
		AudioSource audioSource = base.gameObject.AddComponent<AudioSource>();
		audioSource.clip = (Resources.Load("Sounds/" + soundName) as AudioClip);
		audioSource.volume = volume;
		audioSource.loop = loop;
		audioSource.Play();
		this.fxAudioSources.Add(audioSource);
	}

	public void stopFxSounds()
	{
		foreach (AudioSource audioSource in this.fxAudioSources)
		{
			audioSource.Stop();
			UnityEngine.Object.Destroy(audioSource);
		}
		this.fxAudioSources.Clear();
	}

	/// <summary>
	/// Every source falls to 0 over fadeOutTime and stops; the loop source loses its clip, so the
	/// menu music can start again.
	/// </summary>
	public void StopSoundsWithFade()
	{
		this.fadeInLeft = 0f;
		this.fadeOutLeft = this.fadeOutTime;
	}

	public AudioSource loopAudioSource;

	public float fadeInTime;

	public float fadeOutTime;

	private float loopVolume;

	private float fadeInLeft;

	private float fadeOutLeft;

	private List<AudioSource> fxAudioSources = new List<AudioSource>();
}
