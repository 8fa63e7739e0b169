/*
 * Runs a level where the dog must block the door before the door is opened. Using the dog on the
 * door sets isUse and shows dogDoor. The call button works only while chaTouBtn is on, and it sets
 * isCall. Opening the door with dogDoor shown reveals kuaiDi if a call was made; opening it
 * without dogDoor ends with OverFrame(false). Goods chain from d30-qian on kuaiDi to d30-lw on
 * Playbb, which ends with OverFrame(true).
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_30 : LevelFrame {

	public GameObject dogBtn;
	public GameObject callBtn;
	public RadioButton chaTouBtn;
	public RadioButton doorBtn;
	public CommonAnimation dog;
	public GameObject dogDoor;
	public GameObject log;
	public CommonAnimation playmm;
	public CommonAnimation baoZuPo;
	public CommonAnimation kuaiDi;
	public Sprite kuaiDiSpr;
	public GameObject playbb;
	public CommonAnimation computer;
	public CommonAnimation playbb1;
	public GameObject computer1;

	private bool isUse;
	private bool isCall;

	public override void Init () {
		base.Init ();

		UGUIEventListener.Get (dogBtn,AudioManager.AudioSoundType.dog).onClick = (g) => {
			MenuFrame.Instance.AddGoods(dogBtn,new List<string>{doorBtn.name},UseGoods,AudioManager.AudioSoundType.delete);
		};
		UGUIEventListener.Get (callBtn).onClick = (g) => {
			CallClick();	
		};

		log.GetComponent<SequenceAnimation> ().AddActionAtFrame (0, () => {
			AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaomen,0f);
		});

		doorBtn.onValueChange = DoorClick;
	}

	public override void Open ()
	{
		base.Open ();
		AudioManager.Instance.PlayMusic (AudioManager.AudioSoundType.bg);
		// Called on every Open, not once in Init.
		MenuFrame.Instance.AddGoods ("d30-qian", new List<string> {kuaiDi.name}, UseGoods,AudioManager.AudioSoundType.delete);
	}

	private void CallClick(){
		if (chaTouBtn.isTrue) {
			GameController.instance.isInput = false;
			isCall = true;
			playmm.alphaEndAction = () => {
				// The log only shows if the door is still closed when playmm finishes.
				if(!doorBtn.isTrue)
					log.SetActive(true);
				CallBack mj = ()=>{
					AudioManager.Instance.PlayMusic(AudioManager.AudioSoundType.gandong);
					GameController.instance.isInput = true;
					log.SetActive(false);
					// kuaiDi also appears here once the dog is in place, besides the door path in
					// DoorClick.
					if(isUse)
						kuaiDi.gameObject.SetActive(true);
				};
				SetTimeout.add(1f,mj,true);
				playmm.gameObject.SetActive(false);
			};
			playmm.gameObject.SetActive(true);
		}
	}

	private void DoorClick (bool isOn) {
		if (isOn) {
			if (dogDoor.activeSelf) {
				if (isCall) {
					kuaiDi.gameObject.SetActive (true);
				}
				dogDoor.SetActive (false);
				baoZuPo.gameObject.SetActive (false);
			} else {
				baoZuPo.gameObject.SetActive (true);
				OverFrame (false, "sw3-bzp2",1.5f);
			}
		}else if(isUse){
			dogDoor.SetActive (true);
		}
	}

	private void UseGoods( string goodsName,string triggerZone,CallBack callBack){
		if (goodsName == dogBtn.name && triggerZone == doorBtn.name) {
			
			callBack.Invoke ();
			isUse = true;
			GameController.instance.isInput = false;
			dog.alphaEndAction = () => {
				dogDoor.SetActive (true);
				doorBtn.tag = "Untagged";
				dog.gameObject.SetActive (false);
				GameController.instance.isInput = true;
				AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.gouchuanqi2,0f);
			};
			dog.gameObject.SetActive (true);
		} else if (goodsName == "d30-qian" && triggerZone == kuaiDi.name) {
			callBack.Invoke ();
			kuaiDi.GetComponent<Image> ().sprite = kuaiDiSpr;
			kuaiDi.GetComponent<Image> ().SetNativeSize ();
			// Each step unlocks the next goods: d30-lw is offered only after d30-qian has been
			// used here.
			MenuFrame.Instance.AddGoods ("d30-lw", new List<string> { "Playbb" }, UseGoods,AudioManager.AudioSoundType.delete);
			CallBack mj = () => {
				kuaiDi.gameObject.SetActive (false);
			};
			SetTimeout.add(1f,mj,true);
		} else if (goodsName == "d30-lw" && triggerZone == "Playbb") {
			callBack.Invoke ();
			GameController.instance.isInput = false;
			playbb.SetActive (false);
			computer.alphaEndAction = () => {
				// Win timing chains: computer finishes, then 0.5f later playbb1 plays, and 1.5f
				// after that ends, with computer1 shown, OverFrame(true) is called.
				CallBack ra = ()=>{playbb1.alphaEndAction = () => {
						computer1.SetActive (true);
						CallBack m = ()=>OverFrame (true,"sw30-mm3",1.5f);
						SetTimeout.add(1.5f,m,true);
					};
					playbb1.Play ();
				};
				SetTimeout.add(0.5f,ra,true);
				
			};
			computer.gameObject.SetActive (true);
		}
	}

}
