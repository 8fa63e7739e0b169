/*
 * Runs a level driven by two flags: isGrease, set by the grease and cleared by the towel, and
 * isBe, set when the door animation ends without grease. The door plays only once through PlayBB,
 * and PlayMMEnd wins only if both flags are false.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_6 : LevelFrame {

	public RadioButton guiMenBtn;
	public GameObject towel;
	public GameObject grease;
	public GameObject momeyBtn;
	public GameObject momey;
	public GameObject sw6_bl;
	public Animator towelAnim;
	public Level_6Playbb playbb;
	public Level_6Playmm playmm;
	public GameObject triggerZone;

	private bool isBe; //变大
	private bool isGrease; //是否有油
	/// <summary>
	/// Makes PlayBB run only the first time the door toggles on.
	/// </summary>
	private bool once;

	public override void Init () {
		base.Init ();

		guiMenBtn.onValueChange = PlayBB;
		UGUIEventListener.Get (momeyBtn).onClick = (g) => {
			PlayMM();
		};
		UGUIEventListener.Get (sw6_bl).onClick = (g) => {
			sw6_bl.SetActive(false);
		};

		UGUIEventListener.Get (towel).onClick = (g) => {
			MenuFrame.Instance.AddGoods(towel,new List<string>{"TriggerZone"},UseGoods,AudioManager.AudioSoundType.delete);
		};
		UGUIEventListener.Get (grease).onClick = (g) => {
			MenuFrame.Instance.AddGoods(grease,new List<string>{"TriggerZone"},UseGoods,AudioManager.AudioSoundType.delete);
		};
	}

	private void PlayBB(bool isOn){
		if (isOn && !once) {
			once = true;
			GameController.instance.isInput = false;
			SetTimeout.add (0.4f,()=>AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baba_laiba,0f),true);
			playbb.Init (this, isGrease);
			if (!isGrease) {  //没有油不能喷水
				// Renamed so it no longer carries the TriggerZone name that the towel and grease
				// goods list.
				triggerZone.name = "UnTrigger";
			}
		}
	}

	public void PlayBBEnd(){    //播放爸爸的动画结束
		GameController.instance.isInput = true;
		// Example winning order: grease sets isGrease true, the door plays bb2 and isBe becomes
		// false, the towel clears isGrease, then momey plays mm and wins. Opening the door first
		// makes isBe true, so momey then loses.
		isBe = !isGrease;
		if (!isBe) {
			AudioManager.Instance.PlayTempSound (AudioManager.AudioSoundType.baba_ya,0f);
		}
	}

	public void PlayMM(){
		playmm.Init (this, isBe || isGrease);
		GameController.instance.isInput = false;
		maskGo.SetActive (true);
	}

	public void PlayMMEnd(){   //咩的动画结束
		if (isBe || isGrease) {//失败
			OverFrame (false, "sw6-ma3",1.5f);
			AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao,0f);
		} else {
			playmm.gameObject.SetActive (false);
			momey.SetActive (false);
			OverFrame (true, "sw-ma",1.5f);
		}
	}

	private void UseGoods(string goodsName,string trigger,CallBack callBack){
		if (goodsName == towel.name) {
			if (isGrease) {
				SetTimeout.add (2.1f,()=>maskGo.SetActive(false),true);
				towelAnim.enabled = true;
				maskGo.SetActive (true);
				isGrease = false;

				callBack.Invoke ();
			}
		} else if (goodsName == grease.name && !isBe) {
			AudioManager.Instance.PlayTempSound (AudioManager.AudioSoundType.glass_break,0f);
			towelAnim.gameObject.SetActive (true);
			isGrease = true;

			callBack.Invoke ();
		}
	}

}
