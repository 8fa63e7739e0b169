/*
 * Cycles two actors across the screen. Each starts at x = 600, moves to x = 100 with time 4, and
 * sets jump. Level_15Play's AnimEvent then clears jump and calls AnimEvent here, which moves the
 * actor 600 units left and resets it to x = 600. curNum picks the actor for each pass (1 and 2:
 * shaYuPlay, 3: haiTunPlay) and wraps back to 1, so shaYuMomey shows only on the first pass of
 * each cycle. shaYuBtn ends the level with OverFrame(false), and momeyBtn ends it with
 * OverFrame(true).
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Level_15 : LevelFrame
{
    public Level_15Play shaYuPlay;
    public Level_15Play haiTunPlay;
    public GameObject shaYuBtn;
    public GameObject shaYuMomey;
    public GameObject momeyBtn;
    public GameObject haiTunMomey;
    public GameObject shaYu;
    private int curNum;
    public override void Init()
    {
        base.Init();
        shaYuPlay.Init(this);
        haiTunPlay.Init(this);
        UGUIEventListener.Get(shaYuBtn).onClick = (a) =>
        {
            shaYuPlay.gameObject.SetActive(false);
            shaYu.SetActive(true);
            OverFrame(false, "sw15-sy9", 2);
            AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.paoxiao);
        };
        UGUIEventListener.Get(momeyBtn).onClick = (a) =>
        {
            haiTunMomey.SetActive(false);
            OverFrame(true, "sw-ma", 0.1f);
        };
        // Both actors share the same start, using shaYuPlay's y for both.
        Vector3 vec = new Vector3(600, shaYuPlay.transform.localPosition.y);
        shaYuPlay.transform.localPosition = vec;
        haiTunPlay.transform.localPosition = vec;
    }

    public override void Open()
    {
        base.Open();
        curNum = 1;
        ForepartAnim(shaYuPlay.gameObject);
    }

    void ForepartAnim(GameObject go)
    {
        CommonAnimation anim = GameTool.GetCom<CommonAnimation>(go);
        anim.time = 4;
        anim.point = true;
        anim.pointList.Clear();
        anim.pointList.Add(anim.transform.localPosition);
        anim.pointList.Add(new Vector3(100, anim.transform.localPosition.y));
        anim.pointEndAction = () => {
            // Shown when curNum is 1 and hidden on passes 2 and 3.
            shaYuMomey.SetActive(curNum == 1);
            go.GetComponent<Animator>().SetBool("jump", true);
        };
        anim.Play();
    }

    void LatterAnim(GameObject go)
    {
        CommonAnimation anim = GameTool.GetCom<CommonAnimation>(go);
        anim.time = 4;
        anim.point = true;
        anim.pointList.Clear();
        anim.pointList.Add(anim.transform.localPosition);
        anim.pointList.Add(new Vector3(anim.transform.localPosition.x - 600, anim.transform.localPosition.y));
        anim.pointEndAction = () => {
            // The actor is put back at x = 600 so the next ForepartAnim on it starts from the
            // right again; for example, an actor leaving x = 100 ends at -500 and then jumps to
            // 600.
            go.transform.localPosition = new Vector3(600, go.transform.localPosition.y);
            curNum++;
            if(curNum > 3)
            {
                curNum = 1;
            }
            if (curNum == 1)
            {
                ForepartAnim(shaYuPlay.gameObject);
            }else if(curNum == 2)
            {
                ForepartAnim(shaYuPlay.gameObject);
            }else if(curNum == 3)
            {
                ForepartAnim(haiTunPlay.gameObject);
            }
        };
        anim.Play();
    }

    public void AnimEvent(Level_15Play play)
    {
        LatterAnim(play.gameObject);
    }
}
