/*
 * Keeps the Level_3 given to Init, shows itself, and forwards PlayEvent0 to Momey.
 */
using UnityEngine;

public class Level_3Play : MonoBehaviour {

	private Level_3 _level;

	public void Init(Level_3 level){
		_level = level;
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.Momey ();
	}

	private void PlayEvent1(){
	}
}
