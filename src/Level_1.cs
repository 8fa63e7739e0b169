using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;


public class Level_1 : LevelFrame
{

    public GameObject hua;
    public GameObject huaPing;
    public RadioButton qian;



    /// <summary>
    /// Blocks new spins while the flower is tilted; cleared for 2 seconds after each spin finishes.
    /// </summary>
    private bool isClick = true;

    public override void Init()
    {
        base.Init();
        qian.onValueChange = GetQian;
        UGUIEventListener.Get(hua).onClick = RoateHua;
        UGUIEventListener.Get(huaPing).onClick = MoveHuaPing;
    }

    void RoateHua(GameObject go)
    {
        if (!isClick)
        {
            return;
        }
        CommonAnimation Anim = GameTool.GetCom<CommonAnimation>(go);
        Anim.angle = true;
        Anim.time = 0.5f;
        // Keyframes are added only once, because the component is reused on every click.
        if (Anim.angleList.Count < 1)
        {
            Anim.angleList.Add(Vector3.zero);
            Anim.angleList.Add(new Vector3(0, 0, -60));
        }
        Anim.angleEndAction = () =>
        {
            isClick = false;
            SetTimeout.add(2f, () =>
            {
                hua.transform.rotation = Quaternion.Euler(Vector3.zero);
                isClick = true;
            });
        };
        Anim.Play();
    }

    void MoveHuaPing(GameObject go)
    {
        // The vase can move only once; its handler is removed before the animation starts.
        UGUIEventListener.Get(huaPing).onClick = null;
        CommonAnimation Anim = GameTool.GetCom<CommonAnimation>(go);
        Anim.point = true;
        Anim.time = 0.3f;
        // Slides 30 units to the right of where it is now.
        Anim.pointList.Add(go.transform.localPosition);
        Anim.pointList.Add(new Vector3(go.transform.localPosition.x + 30, go.transform.localPosition.y, 0));
        Anim.Play();
    }

    void GetQian(bool isOn)
    {
        // Any value change of the coin, on or off, wins the level.
        OverFrame(true, "sw-ma", 1.5f);
    }
}
