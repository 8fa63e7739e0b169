/*
 * Stacks bricks under momey: each Bricks use shows the next block, and clicking momey plays
 * playAnim raised 25 units per placed block. When that animation ends, Momey calls OverFrame(true)
 * only if every block is placed. Triggering swapBtn.call runs Lose instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class Level_3 : LevelFrame {

	public GameObject momeyBtn;
	public GameObject momey;
	public SwapButton swapBtn;
	public GameObject baoZhuPo;
	public RectTransform playAnim;
	public List<GameObject> blocks;

	private int curBlocksNum;

	public override void Init () {
		base.Init ();

		swapBtn.call = Lose;

		playAnim.GetComponent<CommonAnimation> ().alphaEndAction = () => {
			Momey();
		};

		UGUIEventListener.Get (swapBtn.gameObject).onClick += (g) => {
			MenuFrame.Instance.AddGoods("d3-zt",new List<string>{ "Bricks" },UseGoods,AudioManager.AudioSoundType.delete);
		};

		UGUIEventListener.Get (momeyBtn).onClick = (g) => {
			ClickMomey();
		};
	}

	public void Momey(){
		GameController.instance.isInput = true;
		playAnim.gameObject.SetActive (false);
		if (curBlocksNum == blocks.Count) {
			momey.SetActive (false);
			OverFrame (true, "sw-ma",1.5f);
		}
	}

	private void ClickMomey(){
		GameController.instance.isInput = false;
		// Height follows the placed blocks; for example, 2 of 3 placed gives y = 50, and Momey
		// then only restores isInput, so the level stays open.
		playAnim.localPosition = new Vector3 (playAnim.localPosition.x,25f*curBlocksNum,0f);
		playAnim.gameObject.SetActive (true);
	}

	private void Lose(){
		// Setting onClick to null drops the += handler that offers the Bricks goods, so no more
		// blocks can be added.
		UGUIEventListener.Get (swapBtn.gameObject).onClick = null;
		GameController.instance.isInput = false;

		CommonAnimation anim = GameTool.GetCom<CommonAnimation> (baoZhuPo);
		anim.time = 0.8f;
		anim.point = true;
		anim.pointList.Add (baoZhuPo.transform.localPosition);
		anim.pointList.Add (new Vector3(baoZhuPo.transform.localPosition.x, baoZhuPo.transform.localPosition.y + 30,0f));
		anim.pointEndAction = () => {
			baoZhuPo.SetActive(false);
			OverFrame(false, "sw3-bzp2",1.5f);
		};

		anim.Play ();
	}

	private void UseGoods(string goods,string trigger,CallBack callBack){
		// Uses after every block is placed are ignored, and their callback is not invoked.
		if (curBlocksNum < blocks.Count) {
			blocks [curBlocksNum].SetActive (true);
			curBlocksNum++;
			callBack.Invoke();
		}
	}

}
