/*
 * Runs a level whose outcome is stored in pass and read only in PlayOver. Clicking the sock or
 * using d4-wsz sets pass false; using d4-mj sets it true. Each route leads through FillOutMomey,
 * which starts momey, whose event calls PlayOver.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_4 : LevelFrame {

	public GameObject respBtn;
	public GameObject paperBtn;
	public GameObject sockBtn;
	public Level_4Momey momey;
	public Level_4Play play1;
	public Level_4Play play2;
	public GameObject play3;

	private bool pass;

	public override void Init () {
		base.Init ();

		UGUIEventListener.Get (respBtn).onClick = (g) => {
			MenuFrame.Instance.AddGoods(respBtn,new List<string>{"SocksBtn"},UseGoods,AudioManager.AudioSoundType.delete);
		};
		UGUIEventListener.Get (paperBtn).onClick = (g) => {
			MenuFrame.Instance.AddGoods(paperBtn,new List<string>{"SocksBtn"},UseGoods,AudioManager.AudioSoundType.delete);
		};
		UGUIEventListener.Get (sockBtn).onClick = (g) => {
			SockClick();
		};
	}

	public void FillOutMomey(){
		momey.Init (this);
	}

	public void PlayOver(){
		// Example: after d4-mj, pass is true, so OverFrame gets true with sw4-ma3.
		OverFrame(pass,pass ? "sw4-ma3" : "sw4-ma4",1.5f);
		AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao,0f);
	}

	private void SockClick(){
		GameController.instance.isInput = false;
		sockBtn.SetActive (false);
		play1.Init (this);
		pass = false;
	}

	private void UseGoods(string goodsName,string trigger,CallBack callBack){
		GameController.instance.isInput = false;
		sockBtn.SetActive (false);
		if (goodsName == "d4-mj") {
			play3.SetActive (true);
			// d4-mj calls FillOutMomey itself after 1f, while the other routes wait for a
			// Level_4Play event.
			SetTimeout.add(1f,FillOutMomey,true);
			pass = true;
			callBack.Invoke();
		}else if(goodsName == "d4-wsz"){
			play2.Init (this);
			pass = false;
			callBack.Invoke();
		}
	}

}
