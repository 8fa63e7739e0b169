/*
 * Enables its Animator on Open; FanRen plays a temporary sound, and CloseNode closes without
 * reopening the previous node.
 */
using UnityEngine;

public class BeginNode : Node
{
    public Animator anim;
    public override void Open()
    {
        base.Open();
        anim.enabled = true;
    }

    public void FanRen()
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.mama_fanren);
    }

    private void CloseNode()
    {
        Close(false);
    }
}
