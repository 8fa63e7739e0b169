/*
 * Runs a bin level where isRock decides the result. The rock becomes usable as goods only after
 * its point animation ends, and using it on LaJiTong sets isRock. Clicking momey then ends with
 * OverFrame(true). Without the rock, clicking momey or the bin lifts the lid and ends with
 * OverFrame(false) after 1.5f.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_7 : LevelFrame {

	public GameObject keyBtn;
	public PointButton rockBtn;
	public GameObject Guimen;
	public GameObject momey;
	public GameObject laJiTongBtn;
	public GameObject laJiTongRock;
	public Animator laJiTongAnim;

	private bool isRock;

	public override void Init () {
		base.Init ();

		rockBtn.endAction = () => {
			// The click handler is attached inside endAction, so the rock cannot be picked up
			// before its point animation finishes.
			UGUIEventListener.Get (rockBtn.gameObject).onClick = (g) => {
				MenuFrame.Instance.AddGoods(rockBtn.gameObject,new List<string>{"LaJiTong"},UseGoods,AudioManager.AudioSoundType.delete);
			};
		};
		UGUIEventListener.Get (keyBtn).onClick = (g) => {
			MenuFrame.Instance.AddGoods(keyBtn,new List<string>{"GuiMenBtn0"},UseGoods,AudioManager.AudioSoundType.kaiguizi);
		};
		UGUIEventListener.Get (laJiTongBtn).onClick = (g) => {
			ClickLaJiTong();
		};
		UGUIEventListener.Get (momey).onClick = (g) => {
			ClickMomey();
		};
	}

	private void ClickMomey(){
		momey.SetActive (false);
		if (isRock) {
			OverFrame (true, "sw-ma",1.5f);
		} else {
			laJiTongAnim.SetBool ("Up", true);

			AudioManager.Instance.PlayTempSound (AudioManager.AudioSoundType.lajitong_gaizi,0f);
			CallBack m = ()=>{
				laJiTongAnim.gameObject.SetActive (false);
				OverFrame(false, "sw3-bzp2",1.5f);
			};
			SetTimeout.add(1.5f,m,true);
		}
	}

	private void ClickLaJiTong(){
		// With the rock inside, clicking the bin does nothing.
		if (!isRock) {
			laJiTongAnim.SetBool ("Up", true);

			AudioManager.Instance.PlayTempSound (AudioManager.AudioSoundType.lajitong_gaizi,0f);
			GameController.instance.isInput = false;
			CallBack m = ()=>{
				laJiTongAnim.gameObject.SetActive (false);
				OverFrame (false, "sw3-bzp2",1.5f);
			};
			SetTimeout.add(1.5f,m,true);
		}
	}

	private void UseGoods(string goodsName,string trigger,CallBack callBack){
		// The key only opens Guimen; it takes no part in isRock or in the result.
		if (goodsName == keyBtn.name && trigger == "GuiMenBtn0") {
			callBack.Invoke ();
			Guimen.SetActive (true);
		} else if (goodsName == rockBtn.gameObject.name && trigger == "LaJiTong") {
			laJiTongRock.SetActive (true);
			isRock = true;
			laJiTongAnim.SetBool ("Wait", true);

			callBack.Invoke ();
		}
	}

}
