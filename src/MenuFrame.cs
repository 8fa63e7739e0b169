/*
 * Drives the in-level menu bar: the level number, a hint button, a menu button, the
 * background-move arrows and an inventory of item slots. Open registers the singleton and button
 * handlers; Open and Sync both refresh the bar from the current level, and Sync also empties every
 * slot. Levels add items through AddGoods, which fills the first free slot or creates a new one
 * from the prefab. Each slot later reports drops through the callback passed in. On Level_28 the
 * hint button first calls that level once instead of opening the hint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MenuFrame : MonoBehaviour
{
    /// <summary>
    /// Set only by the first Open; a later MenuFrame calling Open keeps the first instance.
    /// </summary>
    public static MenuFrame Instance;
    public Text levelNum;
    public GameObject tiShiBtn;
    public GameObject menuBtn;

    public Transform grid;
    public SlotGoodsItem prefab;
    public MenuMovePanel moveBtnPanel;

    /// <summary>
    /// Slots are reused rather than destroyed; a slot with isGoods false counts as free.
    /// </summary>
    private List<SlotGoodsItem> goodsList = new List<SlotGoodsItem>();
    /// <summary>
    /// Records whether the one-time Level_28 hint action has been used. Open and Sync reset it when
    /// a level frame exists.
    /// </summary>
    private bool isUse;

    public void Open()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        moveBtnPanel.Open();
        UGUIEventListener.Get(tiShiBtn).onClick = (go) =>
        {
            OnClickTiShi();
        };
        UGUIEventListener.Get(menuBtn).onClick = (go) =>
        {
            OnClickMenu();
        };
        if (FrameManager.Instance.CurrentFrame != null)
        {
            isUse = false;
            moveBtnPanel.ShowHide(FrameManager.Instance.CurrentFrame.isMove);
            levelNum.text = GameController.instance.CurLevel.ToString();
            SetTiShiImage(GameController.instance.CurLevel);
        }
    }

    /// <summary>
    /// 同步当前关卡信息
    /// </summary>
    public void Sync()
    {
        if (FrameManager.Instance.CurrentFrame != null)
        {
            isUse = false;
            moveBtnPanel.ShowHide(FrameManager.Instance.CurrentFrame.isMove);
            levelNum.text = GameController.instance.CurLevel.ToString();
            SetTiShiImage(GameController.instance.CurLevel);
        }
        if (goodsList.Count > 0)
        {
            foreach (SlotGoodsItem item in goodsList)
            {
                item.Init();
            }
        }
    }

    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="go">加入的物品</param>
    public void AddGoods(GameObject go, List<string> trigger, CallBack<string, string, CallBack> callBack, AudioManager.AudioSoundType useSound = AudioManager.AudioSoundType.delete)
    {
        AddGoods(go.name, trigger, callBack, useSound);
        // The scene object is hidden once its name is in a slot. The slot loads its sprite by that
        // name, so the object name must match a goods sprite.
        go.SetActive(false);
    }

    /// <summary>
    /// 添加物品
    /// </summary>
    /// <param name="goodsName">加入的物品名字</param>
    public void AddGoods(string goodsName, List<string> trigger, CallBack<string, string, CallBack> callBack, AudioManager.AudioSoundType useSound = AudioManager.AudioSoundType.delete)
    {
        // Takes the first free slot and creates a new one only when none is free. The new slot is
        // named by its index; with three existing slots it becomes Item3.
        SlotGoodsItem slot = goodsList.Find((p) =>
        {
            return p.isGoods == false;
        });
        if (slot == null)
        {
            GameObject go = Instantiate(prefab.gameObject, grid);
            go.name = "Item" + goodsList.Count;
            slot = GameTool.GetCom<SlotGoodsItem>(go);
            slot.Init();
            go.SetActive(true);
            goodsList.Add(slot);
        }
        if (slot != null)
        {
            slot.gameObject.SetActive(true);
            slot.SetGoodsData(goodsName, trigger, callBack, useSound);
        }
    }

    /// <summary>
    /// 移除物品
    /// </summary>
    /// <param name="goodsName">物品名字</param>
    public void RemoveGoods(string goodsName)
    {
        // Matches by name, so with duplicate names only the first match is cleared; a missing name
        // only logs.
        SlotGoodsItem goods = goodsList.Find((p) =>
        {
            return p.goodsName == goodsName;
        });
        if (goods != null)
        {
            goods.Init();
        }
        else
        {
            Debug.Log("物品不存在");
        }
    }
    /// <summary>
    /// 查找物品
    /// </summary>
    /// <param name="goodsName">物品名字</param>
    /// <returns></returns>
    public SlotGoodsItem FindGoods(string goodsName)
    {
        return goodsList.Find((p) =>
        {
            return p.goodsName == goodsName;
        });
    }

    /// <summary>
    /// 提示的按钮
    /// </summary>
    private void OnClickTiShi()
    {
        // The special sprite is shown only on Level_28 before its one-time use. Pressing it calls
        // that level once and then resets the icon to the normal hint state.
        if (tiShiBtn.GetComponent<Image>().sprite.name == "tishidp" && !isUse)
        {
            (FrameManager.Instance.CurrentFrame as Level_28).AddDengPao();
            isUse = true;
            SetTiShiImage(GameController.instance.CurLevel);
        }
        else
            GameController.instance.OpenTiShi();
    }
    /// <summary>
    /// 菜单
    /// </summary>
    private void OnClickMenu()
    {
        NodeManager.OpenNode<MenuNode>();
    }
    /// <summary>
    /// 设置提示的图标
    /// </summary>
    /// <param name="id">关卡数字</param>
    public void SetTiShiImage(int id)
    {
        // With no level list the icon is left unchanged.
        List<LevelData> data = DataManage.instance.GetSelectLevel();
        if (data == null)
        {
            return;
        }
        LevelData level = data.Find((p) =>
        {
            return p.id == id;
        });
        // Picks the icon from the level's hint flag; on Level_28 the special icon overrides it
        // until the one-time action is used.
        string path = level.hint == true ? "youtishi" : "wutishi";
        if ((FrameManager.Instance.CurrentFrame as Level_28) && !isUse)
        {
            path = "tishidp";
        }
        Sprite spr = ResourcesManager.Instance.GetSprite(UtilPath.com + path);
        tiShiBtn.GetComponent<Image>().sprite = spr;
        tiShiBtn.GetComponent<Image>().SetNativeSize();
    }
}
