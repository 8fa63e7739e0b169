/*
 * Plays the chosen sound, shows the object and runs the given callback once its CommonAnimation
 * fade ends.
 */
using UnityEngine;
using UnityEngine.Events;

public class LosePlay : MonoBehaviour
{
    public AudioManager.AudioSoundType audioSound;

    CallBack call;

    public void AddEvent(CallBack callBack)
    {
        call = callBack;
        // The lambda reads call only when the fade ends, so a later AddEvent replaces the callback
        // that runs.
        gameObject.GetComponent<CommonAnimation>().alphaEndAction = () => call();
        AudioManager.Instance.PlayTempSound(audioSound, 0);
        gameObject.SetActive(true);
    }
    private void LoseEvent()
    {
        if (call != null)
            call();
    }
}
