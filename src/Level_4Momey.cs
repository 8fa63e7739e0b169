/*
 * Holds the Level_4 passed to Init, shows itself, and its PlayEvent0 calls PlayOver.
 */
using UnityEngine;

public class Level_4Momey : MonoBehaviour {

	private Level_4 _level;

	public void Init(Level_4 level){
		_level = level;
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.PlayOver ();
	}
}
