/*
 * Runs a level that can end three ways. Any door toggle sets losePlay to lose1 and ends with
 * OverFrame(false). The third dynamo click does the same with lose. The painting hands level_.Open
 * a callback that hides momey and calls OverFrame(true).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class Level_29 : LevelFrame{

	public LosePlay lose;
	public LosePlay lose1;
	public GameObject dynamoBtn;
	public GameObject playmm;
	public GameObject han;
	public GameObject lights;
	public GameObject black;
	public CanvasButton doorBtn;
	public GameObject paintingBtn;
	public GameObject momey;
	public Level_14Panel level_;

	/// <summary>
	/// Counts dynamo clicks: click 1 shows the scene, click 2 also shows han, and click 3 starts
	/// the lose path.
	/// </summary>
	private int curNum;

	public override void Init () {
		base.Init ();

		UGUIEventListener.Get (dynamoBtn).onClick = (g) => {
			ClickPlaymm();
		};

		UGUIEventListener.Get (paintingBtn).onClick = (g) => {
			level_.Open(()=>{
				momey.SetActive(false);
				OverFrame(true,"sw-ma",1.5f);
			});
		};

		playmm.GetComponent<SequenceAnimation> ().AddActionAtFrame (0, () => {
			AudioManager.Instance.PlayTempSound (AudioManager.AudioSoundType.cadi,0f);
		});

		doorBtn.onValueChange = (isOn)=>{
			losePlay = lose1;
			GameController.instance.isInput = false;
			CallBack lu = ()=>OverFrame(false,"sw5-ma3",1.5f);
			SetTimeout.add(1f,lu,true);
			AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.gui,0f);
		};
	}

	private void ClickPlaymm(){
		// Clicks are ignored while playmm is still shown, so curNum rises at most once per shown
		// cycle.
		if(playmm.activeSelf)
			return;
		black.SetActive(false);
		playmm.SetActive (true);
		lights.SetActive (true);
		curNum++;
		if (curNum == 2) {
			han.SetActive (true);
		} else if (curNum == 3) {
			GameController.instance.isInput = false;
			CallBack lu = ()=>{
				playmm.SetActive (false);
				losePlay = lose;
				OverFrame(false,"sw6-ma3",1f);
			};
			SetTimeout.add(1f,lu,true);
			// Returns before the revert below is scheduled, so black and lights are not reset on
			// the lose path.
			return;
		}
		CallBack m = ()=>{
			black.SetActive(true);
			playmm.SetActive (false);
			lights.SetActive (false);
		};
		SetTimeout.add (2f, m, true);
	}

}
