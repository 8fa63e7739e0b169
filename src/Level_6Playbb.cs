/*
 * Shows itself and sets the Animator bool bb2 when isOn is true, else bb; PlayEvent0 reports back
 * through PlayBBEnd.
 */
using UnityEngine;

public class Level_6Playbb : MonoBehaviour {

	private Level_6 _level;

	public void Init(Level_6 level,bool isOn){
		_level = level;
		gameObject.SetActive (true);
		if (isOn) {
			GetComponent<Animator> ().SetBool ("bb2", true);
		} else {
			GetComponent<Animator> ().SetBool ("bb", true);
		}
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.PlayBBEnd ();
	}
}
