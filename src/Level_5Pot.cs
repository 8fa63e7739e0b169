/*
 * Activated by Level_5 in Init; its PlayEvent0 calls PotAnimEnd on that level.
 */
using UnityEngine;

public class Level_5Pot : MonoBehaviour {

	private Level_5 _level;

	public void Init(Level_5 level){
		_level = level;
		gameObject.SetActive (true);
	}

	public void Close(){
		gameObject.SetActive (false);
	}

	private void PlayEvent0(){
		_level.PotAnimEnd (); //砸花瓶动画结束
	}
}
