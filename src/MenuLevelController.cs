/*
 * On start, stops any playing game music and starts the menu music.
 */
using UnityEngine;

public class MenuLevelController : MonoBehaviour
{
	private void Start()
	{
		if (SoundEffectManager.Instance.musicAudioSource.isPlaying)
		{
			SoundEffectManager.Instance.StopMusicSound();
		}
		SoundEffectManager.Instance.PlayMenuMusicSound();
	}
}
