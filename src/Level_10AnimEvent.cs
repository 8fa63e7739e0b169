/*
 * Animation-event target that plays one fixed sound when Canjiao is called.
 */
using UnityEngine;

public class Level_10AnimEvent : MonoBehaviour
{
    void Canjiao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);
    }
}
