/*
 * Sets up a puzzle with three interactive pieces: clicking one object rotates it and then snaps it
 * back, clicking another slides it aside once, and toggling a radio button ends the level as a
 * success. The rotation uses a click lock, so taps during the turn and the reset wait are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class Level_1 : LevelFrame
{

    public GameObject hua;
    public GameObject huaPing;
    public RadioButton qian;



    /// <summary>
    /// Cleared when the turn finishes and set again two seconds later, so clicks are ignored until
    /// the object is back at rest.
    /// </summary>
    private bool isClick = true;

    public override void Init()
    {
        base.Init();
        qian.onValueChange = GetQian;
        UGUIEventListener.Get(hua).onClick = RotateHua;
        UGUIEventListener.Get(huaPing).onClick = MoveHuaPing;
    }

    void RotateHua(GameObject go)
    {
        if (!isClick)
        {
            return;
        }
        CommonAnimation anim = GameTool.GetCom<CommonAnimation>(go);
        anim.angle = true;
        anim.time = 0.5f;
        // Keyframes are added only when the component has none yet. A reused component keeps its
        // earlier pair, so repeated clicks replay the same 0 to -60 degree Z turn instead of
        // growing the list.
        if (anim.angleList.Count < 1)
        {
            anim.angleList.Add(Vector3.zero);
            anim.angleList.Add(new Vector3(0, 0, -60));
        }
        anim.angleEndAction = () =>
        {
            isClick = false;
            SetTimeout.add(2f, () =>
            {
                hua.transform.rotation = Quaternion.Euler(Vector3.zero);
                isClick = true;
            });
        };
        anim.Play();
    }

    void MoveHuaPing(GameObject go)
    {
        // The click handler is removed first, so the 30-unit slide on X plays only once.
        UGUIEventListener.Get(huaPing).onClick = null;
        CommonAnimation anim = GameTool.GetCom<CommonAnimation>(go);
        anim.point = true;
        anim.time = 0.3f;
        anim.pointList.Add(go.transform.localPosition);
        anim.pointList.Add(new Vector3(go.transform.localPosition.x + 30, go.transform.localPosition.y, 0));
        anim.Play();
    }

    void GetQian(bool isOn)
    {
        OverFrame(true, "sw-ma", 1.5f);
    }
}
