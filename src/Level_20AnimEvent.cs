/*
 * Exposes one method, CanJiao, that plays a single temporary sound.
 */
using UnityEngine;

public class Level_20AnimEvent : MonoBehaviour {
    public void CanJiao() {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_canjiao);
    }
}
