/*
 * Shown by Init with the Level_5 it reports to; CanJiao plays a sound, and PlayEvent0 calls
 * Level_5.PlayEvent.
 */
using UnityEngine;

public class Level_5Play : MonoBehaviour {

	private Level_5 _level;

	public void Init(Level_5 level){
		_level = level;
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void CanJiao(){
		AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao,0f);
	}

	private void PlayEvent0(){
		_level.PlayEvent ();
	}
}
