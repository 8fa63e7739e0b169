/*
 * Each click steps an image through spriteList, starting from index 0. call runs when the last
 * sprite appears. With loop set, the click after the last sprite wraps back to the first one;
 * otherwise later clicks only increase the counter.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SwapButton : Selectable {
    public Image img;
    public List<Sprite> spriteList;
    public bool loop;
    int curFrame;
    public CallBack call;
    protected override void Start() {
        curFrame = 0;
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick += delegate (GameObject g) {
            curFrame++;
            if (curFrame < spriteList.Count){
                img.sprite = spriteList[curFrame];
                if (curFrame == spriteList.Count - 1 && call != null){
                    call();
                }
            }else{
                if (loop){
                    curFrame = 0;
                    img.sprite = spriteList[curFrame];
                }
            }
        };
    }
}
