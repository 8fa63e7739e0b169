/*
 * Stores the Level_4 from Init, shows itself, and its PlayEvent0 starts FillOutMomey.
 */
using UnityEngine;

public class Level_4Play : MonoBehaviour {

	private Level_4 _level;

	public void Init(Level_4 level){
		_level = level;
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.FillOutMomey ();
	}
}
