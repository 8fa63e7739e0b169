/*
 * Runs a pot level. The pointBtn end enables its Animator, and the Level_5Pot event then calls
 * PotAnimEnd to reveal momeyBtn; clicking momeyBtn ends with OverFrame(true). The play button
 * instead starts Level_5Play, whose event ends with OverFrame(false).
 */
using UnityEngine;
using UnityEngine.Events;

public class Level_5 : LevelFrame {

	public PointButton pointBtn;
	public GameObject momeyBtn;
	public GameObject momey;
	public GameObject playBtn;
	public Level_5Play playAnim;

	public override void Init () {
		base.Init ();

		pointBtn.endAction = PointPotEnd;
		pointBtn.GetComponent<Level_5Pot> ().Init (this);

		UGUIEventListener.Get (playBtn).onClick = (g) => {
			playAnim.Init(this);
		};

		UGUIEventListener.Get (momeyBtn).onClick = (g) => {
			OverFrame(true,"sw-ma",1.5f);
			momey.SetActive(false);
		};
	}

	public void PointPotEnd(){   //点中花瓶动画结束
		pointBtn.GetComponent<Animator> ().enabled = true;
		// Input stays off until PotAnimEnd turns it back on.
		GameController.instance.isInput = false;
	}

	public void PotAnimEnd(){   //砸花瓶动画结束
		momeyBtn.SetActive (true);
		pointBtn.gameObject.SetActive (false);
		GameController.instance.isInput = true;
		AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.glass_break,0f);
	}

	public void PlayEvent(){  //咩到玩家被骂结束
		OverFrame (false, "sw5-ma3",1.5f);
	}
}
