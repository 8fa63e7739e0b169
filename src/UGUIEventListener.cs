using UnityEngine;
using UnityEngine.EventSystems;

public class UGUIEventListener : MonoBehaviour, IPointerClickHandler {
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    private AudioManager.AudioSoundType sound;

    /// <summary>
    /// Gets or adds the listener on go and sets the sound its clicks play.
    /// </summary>
    public static UGUIEventListener Get(GameObject go, AudioManager.AudioSoundType sound = AudioManager.AudioSoundType.delete) {
        UGUIEventListener listener = GameTool.GetCom<UGUIEventListener>(go);
        listener.sound = sound;
        return listener;
    }

    public void OnPointerClick(PointerEventData eventData) {
        // Clicks are ignored while the game blocks input.
        if (!GameController.instance.isInput) return;
        if (sound != AudioManager.AudioSoundType.None) {
            AudioManager.Instance.PlaySound(sound);
        }
        if (onClick != null)
            onClick(gameObject);
    }
}
