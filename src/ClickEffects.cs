/*
 * A pooled click effect: Awake hooks the size animation's end to PlayEnd, which marks the effect
 * finished and hides it, and OnEnable clears the flag on reuse.
 */
using UnityEngine;

public class ClickEffects : MonoBehaviour
{
    public CommonAnimation anim;
    public bool isFinished;

    //记录位置
    public Vector2 vector;

    void Awake()
    {
        // Only assigned when unset, so a handler set elsewhere is kept.
        if (anim.sizeEndAction == null)
        {
            anim.sizeEndAction = PlayEnd;
        }
    }
    private void OnEnable()
    {
        isFinished = false;
    }

    void PlayEnd()
    {
        // A finished effect is free for reuse.
        isFinished = true;
        gameObject.SetActive(false);
    }
}
