/*
 * Shows itself and sets the Animator bool mm2 when isOn is true, else mm; PlayEvent0 calls
 * PlayMMEnd to settle the result.
 */
using UnityEngine;

public class Level_6Playmm : MonoBehaviour {

	private Level_6 _level;

	public void Init(Level_6 level,bool isOn){
		_level = level;
		gameObject.SetActive (true);
		if (isOn) {
			GetComponent<Animator> ().SetBool ("mm2", true);
		} else {
			GetComponent<Animator> ().SetBool ("mm", true);
		}
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.PlayMMEnd ();
	}
}
