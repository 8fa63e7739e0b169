/*
 * Three private methods, reached only by name through Unity's messaging, each playing one
 * temporary sound through AudioManager.
 */
using UnityEngine;

public class Level_9AnimEvent : MonoBehaviour
{

    private void YnuDao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
    }

    private void KouShao()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.baba_koushao);
    }
    private void LaDuZi()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.duzijiao);
    }
}
