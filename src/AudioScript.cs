using UnityEngine;

/// <summary>
/// Plays the game's sounds through the AudioSource beside it on the HudCamera. Nothing plays while
/// StaticVariables.soundsEnabled is false.
/// </summary>
public class AudioScript : MonoBehaviour
{
		public AudioClip ButtonClick;
		public AudioClip BackgroundMusic;
		// 0 is the win or lose sound, 6 and 7 the walking and running steps.
		public AudioClip[] Clips;

		public void playButtonClickSound ()
		{
				if (StaticVariables.soundsEnabled) {
						GetComponent<AudioSource> ().PlayOneShot (ButtonClick);
				}
		}

		// -1 plays the scene's background music, looped. Other indices pick a clip of Clips.
		public void playMusic (int index)
		{
				AudioSource source = GetComponent<AudioSource> ();
				AudioClip clip = index == -1 ? BackgroundMusic : Clips [index];
				// The joystick asks for the steps every frame, so a clip already playing is not
				// started again.
				if (!StaticVariables.soundsEnabled || (source.isPlaying && source.clip == clip)) {
						return;
				}
				source.clip = clip;
				source.loop = index == -1;
				source.Play ();
		}
}
