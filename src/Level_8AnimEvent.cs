/*
 * Each private method plays one temporary sound and, being private, is reached only by name
 * through Unity's messaging.
 */
using UnityEngine;

public class Level_8AnimEvent : MonoBehaviour
{

    private void CanJiao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);
    }
    private void TieQiao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoji);
    }
}
