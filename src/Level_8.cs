/*
 * Runs a level with two trap spots. Using shouDian on TriggerZone or TriggerZone1 renames the
 * matching object to Trigger or Trigger1, the names shiZiGaoBtn lists, so shiZiGao can follow on a
 * spot only after shouDian. Cheese ends with OverFrame(false) after 2f, and momeyBtn ends with
 * OverFrame(true).
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Level_8 : LevelFrame {

	public GameObject shouDianBtn;
	public GameObject shiZiGaoBtn;
	public GameObject momeyBtn;
	public GameObject cheeseBtn;
	public Animator trigger;
	public Animator trigger1;
	public GameObject anim;

	public override void Init () {
		base.Init ();

		UGUIEventListener.Get (shouDianBtn).onClick = (g) => {
			MenuFrame.Instance.AddGoods(shouDianBtn,new List<string>{"TriggerZone","TriggerZone1"},UseGoods,AudioManager.AudioSoundType.None);
		};

		UGUIEventListener.Get (shiZiGaoBtn).onClick = (g) => {
			MenuFrame.Instance.AddGoods(shiZiGaoBtn,new List<string>{"Trigger","Trigger1"},UseGoods,AudioManager.AudioSoundType.None);
		};

		UGUIEventListener.Get (momeyBtn).onClick = (g) => {
			ClickMomey();
		};

		UGUIEventListener.Get (cheeseBtn).onClick = (g) => {
			anim.SetActive(true);
			CallBack m = ()=>OverFrame(false,"sw5-ma3",1.5f);
			SetTimeout.add(2f,m,true);
		};
	}

	private void ClickMomey(){
		momeyBtn.SetActive (false);
		OverFrame (true, "sw-ma",1f);
	}

	private void UseGoods(string goodsName,string triggerZone,CallBack callBack){
		if (goodsName == shouDianBtn.name) {
			if (triggerZone == "TriggerZone") {
				// Renaming makes this object match the Trigger entry that shiZiGaoBtn's goods
				// list.
				trigger.gameObject.name = "Trigger";
				trigger.SetBool ("ShouDian", true);
				callBack.Invoke ();
			} else if (triggerZone == "TriggerZone1") {
				trigger1.gameObject.name = "Trigger1";
				trigger1.SetBool ("ShouDian", true);
				callBack.Invoke ();
			}
		} else if (goodsName == shiZiGaoBtn.name) {
			if (triggerZone == "Trigger") {
				trigger.SetBool ("ShiZiGao", true);
				callBack.Invoke ();
				// On Trigger the Animator is disabled after 4.5f and the level continues; on
				// Trigger1 the same wait ends with OverFrame(false).
				CallBack m = ()=>trigger.enabled = false;
				SetTimeout.add(4.5f,m,true);

			} else if (triggerZone == "Trigger1") {
				trigger1.SetBool ("ShiZiGao", true);
				callBack.Invoke ();
				CallBack m = ()=>OverFrame(false,"sw3-bzp2",1f);
				SetTimeout.add(4.5f,m,true);
			}
		}
	}

}
