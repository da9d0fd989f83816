/*
 * Single persistent sound hub with separate sources for effects, game music, menu music and
 * buttons, each drawing from its own clip array. Most play methods pick a random clip. The music
 * methods start looping playback only when their source is silent, so repeated calls don't restart
 * a track.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour {
	
	public static SoundEffectManager Instance;
	
	public	AudioSource effectsAudioSource;
	public	AudioSource musicAudioSource;
	public	AudioSource menuMusicAudioSource;
	public	AudioSource buttonsAudioSource;

	public	AudioClip[] effectsClips;
	public	AudioClip[] musicClips;
	public	AudioClip[] menuMusicClips;
	public	AudioClip[] buttonsClips;
	
	void Awake()
	{
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}
	
	// Use this for initialization
	void Start () {
		// Preselects a random track; PlayMusicSound still replaces it with a new random pick.
		musicAudioSource.clip = musicClips[Random.Range(0,musicClips.Length)];
	}
	
	public void PlayEffectsSound() {
		effectsAudioSource.clip = effectsClips[Random.Range(0,effectsClips.Length)];
		effectsAudioSource.Play();
	}
	
	public void PlayMusicSound() {
		if(!musicAudioSource.isPlaying) {
			musicAudioSource.loop = true;
			musicAudioSource.volume = 0.9f;
			musicAudioSource.clip = musicClips[Random.Range(0,musicClips.Length)];
			musicAudioSource.Play();
		}
	}

	public void PlayMenuMusicSound() {
		if(!menuMusicAudioSource.isPlaying) {
			menuMusicAudioSource.loop = true;
			menuMusicAudioSource.volume = 0.9f;
			menuMusicAudioSource.clip = menuMusicClips[Random.Range(0,menuMusicClips.Length)];
			menuMusicAudioSource.Play();
		}
	}

	/// <summary>
	/// Countdown: 3, 2 and 1 play the first button clip, and 0 (GO) plays effects clip 6, so
	/// effectsClips needs at least seven entries.
	/// </summary>
	public void PlayCountingSound(int countNum) {
		if (countNum == 0) {
			effectsAudioSource.clip = effectsClips[6];
			effectsAudioSource.Play();
		} else {
			buttonsAudioSource.clip = buttonsClips[0];
			buttonsAudioSource.Play ();
		}
	}


	public void PlayButtonsSound() {
		buttonsAudioSource.clip = buttonsClips[Random.Range(0,buttonsClips.Length)];
		buttonsAudioSource.Play();
	}
	
	public void StopMenuMusicSound() {
		menuMusicAudioSource.Stop();
	}
	
	public void StopMusicSound() {
		musicAudioSource.Stop();
	}
}
