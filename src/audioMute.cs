/*
 * Mutes or unmutes all game audio through the global AudioListener pause flag, saving the choice
 * in PlayerPrefs and swapping the button sprite to match; Start restores it, Mute toggles it.
 */
using UnityEngine;
using UnityEngine.UI;

public class audioMute : MonoBehaviour {
	AudioSource audioSource;
	AudioListener audioListener;
	Image image;
	public bool isPress;
	public Button button;
	public Image off;
	public Image on;
// Use this for initialization
void Start () {
		audioListener = GetComponent<AudioListener>();
		image = button.GetComponent<Image>();
		audioSource = GetComponent<AudioSource>();
		audioSource.PlayDelayed(1.0f);
		// An unsaved key reads as 0, so audio starts unmuted.
		isPress = PlayerPrefs.GetInt ("painettu") > 0;
		AudioListener.pause = isPress;
		image.sprite = isPress ? off.sprite : on.sprite;
}	

// Update is called once per frame
void Update () {

}

public void Mute(){
	// Flipped separately from isPress, so both stay in step only because Start set them equal.
	AudioListener.pause = !AudioListener.pause;
	isPress = !isPress;
	if (isPress)
		image.sprite = off.sprite;
	else
		image.sprite = on.sprite;
	PlayerPrefs.SetInt ("painettu", isPress ? 1 : 0);
	PlayerPrefs.Save ();
}

public void OnPlay(){
	audioSource.Pause ();

	}


}
