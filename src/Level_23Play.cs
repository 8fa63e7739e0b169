/*
 * Holds the Level_23 passed to Init and forwards RightEvent and LeftEvent to its AnimEvent as true
 * and false. Two other methods only play sounds, and two do nothing.
 */
using UnityEngine;

public class Level_23Play : MonoBehaviour {

    private Level_23 level;

	public void Init(Level_23 level_23) {
        level = level_23;
    }

    private void RightEvent() {
        level.AnimEvent(true);
    }

    private void LeftEvent() {
        level.AnimEvent(false);
    }

    private void YunDao() {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
    }

    private void QiaoQiang() {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.qiaoqiang);
    }

    private void RightDownEvent() {

    }

    private void LeftDownEvent() {

    }
}
