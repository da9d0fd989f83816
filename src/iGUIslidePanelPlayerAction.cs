/*
 * iGUI action that plays a random effect sound on each trigger, skipping it while the effects
 * source is still playing.
 */
using UnityEngine;
using iGUI;

public class iGUIslidePanelPlayerAction : iGUIAction
{
	public iGUIslidePanelPlayerAction()
	{
	}

	public override void act(iGUIElement caller)
	{
		if(!SoundEffectManager.Instance.effectsAudioSource.isPlaying)
			SoundEffectManager.Instance.PlayEffectsSound();
	}
}
