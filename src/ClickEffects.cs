using UnityEngine;

public class ClickEffects : MonoBehaviour
{
    public CommonAnimation anim;
    public bool isPlaying;

    //记录位置
    public Vector2 vector;

    void Awake()
    {
        if (anim.sizeEndAction == null)
        {
            anim.sizeEndAction = PlayEnd;
        }
    }
    private void OnEnable()
    {
        isPlaying = false;
    }

    void PlayEnd()
    {
        // isPlaying set to true marks the effect as finished and free for reuse.
        isPlaying = true;
        gameObject.SetActive(false);
    }
}
