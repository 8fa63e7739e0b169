/*
 * Clears the jump flag when its AnimEvent fires and hands the actor back to Level_15.
 */
using UnityEngine;

public class Level_15Play : MonoBehaviour
{
    private Level_15 _level;
    private Animator anim;
    public void Init(Level_15 level)
    {
        _level = level;
        anim = GetComponent<Animator>();
    }

    void AnimEvent()
    {
        anim.SetBool("jump", false);
        _level.AnimEvent(this);
    }
}
