/*
 * Plays a sound in DiaoYa and clears the animator's muGun flag in MuGunEvent.
 */
using UnityEngine;

public class Level_22Dinosaur : MonoBehaviour
{
    public Animator animator;

    private void DiaoYa() {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.yundao);
    }

    private void MuGunEvent() {
        animator.SetBool("muGun", false);
    }
}
