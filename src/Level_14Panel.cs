/*
 * Modal panel opened by Level_14: Open shows it and rebinds its buttons each time, with zhenTouBtn
 * (if set) revealing momeyBtn and swapping its own sprite, and momeyBtn blocking input and, after
 * 0.5 seconds, closing the panel and running the given callback.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level_14Panel : MonoBehaviour
{
    public Sprite sprite;
    public GameObject zhenTouBtn;
    public GameObject momeyBtn;
    public GameObject closeBtn;
    public void Open(CallBack callBack)
    {
        gameObject.SetActive(true);
        if (zhenTouBtn != null)
        {
            UGUIEventListener.Get(zhenTouBtn, AudioManager.AudioSoundType.lalian).onClick = (a) =>
            {
                momeyBtn.SetActive(true);
                zhenTouBtn.GetComponent<Image>().sprite = sprite;
            };
        }
        UGUIEventListener.Get(momeyBtn).onClick = (a) =>
        {
            momeyBtn.SetActive(false);
            GameController.instance.isInput = false;
            SetTimeout.add(0.5f, () =>
            {
                Close();
                callBack();
            });
        };
        // Closing this way hides the panel without calling the callback.
        UGUIEventListener.Get(closeBtn).onClick = (a) =>
        {
            Close();
        };
    }

    void Close()
    {
        gameObject.SetActive(false);
    }
}
