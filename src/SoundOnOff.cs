using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings toggles that save each choice to PlayerPrefs, swap the visible button and update the
/// live AudioSource mute. MenuEscape, PlayerCS and LevelsStatus read the saved values at scene
/// start.
/// </summary>
public class SoundOnOff : MonoBehaviour 
{
	public AudioSource audSound;
	
	public Button soundOn;
	public Button soundOff;

	public Button musicOn;
	public Button musicOff;

	public AudioSource audBackground;
	public void ToggleSound(bool input)
	{
        // Turning a channel on stores 1 and shows the Off button, so the next press turns it back
        // off.
        if (input)
        {
            PlayerPrefs.SetInt("Sound", 1);

            soundOff.gameObject.SetActive(true);
            soundOn.gameObject.SetActive(false);
            audSound.mute = false;
        }
        else
        {
            PlayerPrefs.SetInt("Sound", 0);

            soundOff.gameObject.SetActive(false);
            soundOn.gameObject.SetActive(true);

             audSound.mute = true;
        }



	}

	public void ToggleBackground(bool input)
	{
        // Same pattern for background music, stored under the Background key.
        if (input)
        {
            PlayerPrefs.SetInt("Background", 1);

            musicOff.gameObject.SetActive(true);
            musicOn.gameObject.SetActive(false);
            audBackground.mute = false;
        }


        else{
            PlayerPrefs.SetInt("Background", 0);

            musicOff.gameObject.SetActive(false);
            musicOn.gameObject.SetActive(true);

             audBackground.mute = true;
        }
	}
}
