/*
 * Makes a Selectable act as a click toggle: each click flips its CanvasGroup between shown and
 * hidden, plays the configured sound and calls onValueChange; when once is set, the first click
 * also stops raycasts and removes the click handler.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CanvasButton : Selectable
{
    public bool isTrue;
    public bool once;
    public AudioManager.AudioSoundType audioSound;
    private CanvasGroup canvas;
    public UnityAction<bool> onValueChange;

    protected override void Start()
    {
        //获取组件
        canvas = GameTool.GetCom<CanvasGroup>(this.gameObject);

        //初始化值
        canvas.alpha = isTrue ? 1f : 0f;
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick = delegate (GameObject g)
        {
            AudioManager.Instance.PlaySound(audioSound, false);
            // Any alpha above 0.5 becomes 0 and anything else becomes 1, so a half-faded group
            // hides on the next click.
            canvas.alpha = canvas.alpha > 0.5f ? 0f : 1f;
            if (onValueChange != null)
            {
                onValueChange(isTrue);
            }
            if (once)
            {
                GetComponent<Image>().raycastTarget = false;
                UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick = null;
            }
        };
    }
}
