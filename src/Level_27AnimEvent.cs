/*
 * Two parameterless public methods, each playing one temporary sound, callable by name from Unity
 * animation events.
 */
using UnityEngine;

public class Level_27AnimEvent : MonoBehaviour
{
    public void Click()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang, 0);
    }

    public void CanJiao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao, 0);
    }
}
