using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Two-state switch: each click flips isTrue, and the CanvasGroup shows it (alpha 1 on, 0 off).
/// </summary>
public class RadioButton : Selectable
{
    public bool isTrue;
    public AudioManager.AudioSoundType audioSound;
    public UnityAction<bool> onValueChange;

    protected override void Start()
    {
        //初始化值
        SetValue(isTrue);
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick = delegate (GameObject g)
        {
            AudioManager.Instance.PlaySound(audioSound, false);
            SetValue(!isTrue);
            if (onValueChange != null)
            {
                onValueChange(isTrue);
            }
        };
    }

    /// <summary>
    /// Sets and shows the value without the sound or onValueChange.
    /// </summary>
    public void SetValue(bool value)
    {
        isTrue = value;
        GameTool.GetCom<CanvasGroup>(this.gameObject).alpha = isTrue ? 1f : 0f;
    }

    /// <summary>
    /// Turns it off for good: later clicks do nothing.
    /// </summary>
    public void Clear()
    {
        SetValue(false);
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick = null;
    }
}
