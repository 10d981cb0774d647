using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DefaultVersusModeScreen : VersusModeScreen {

	// Sounds
	public AudioClip onLoadSound;
	public AudioClip music;

	// sound clips for navigation
	public AudioClip selectSound;
	public AudioClip cancelSound;
	public AudioClip moveCursorSound;

	public bool stopPreviousSoundEffectsOnLoad;

	public float delayBeforePlayingMusic = 0.1f;


	public override void DoFixedUpdate () {
		base.DoFixedUpdate();
		// call the screen navigation system
		this.DefaultNavigationSystem (moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}
	
	public override void OnShow () {
		base.OnShow ();
        // The first selectable option is highlighted on every show so keyboard or pad navigation
        // has a starting point.
        this.HighlightOption(this.FindFirstSelectable(), null);
		// if the music clip is not empty
		if (music != null) {
			// play the music independently from the caller
			UFE.DelayLocalAction (() => {
				UFE.PlayMusic (music);
			}, delayBeforePlayingMusic);
		}

		// Stopping runs at once, ahead of the delayed clips, so it only silences sounds already
		// playing.
		if (stopPreviousSoundEffectsOnLoad) {
			UFE.StopSounds ();
		}

		if (onLoadSound != null) {
			UFE.DelayLocalAction (() => {
				UFE.PlaySound (onLoadSound);
			}, delayBeforePlayingMusic);
		}
	}
}
