/*
 * One button in the level-select grid. It shows a level id and greys out levels beyond the
 * player's saved progress. A first click selects it in the panel, and a second click on the
 * already selected item opens that level's frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SelectLevelItem : MonoBehaviour, IPointerClickHandler
{
    /// <summary>
    /// 选中标志
    /// </summary>
    public GameObject select;
    /// <summary>
    /// 当前关卡的文字
    /// </summary>
    public Text levelText;
    /// <summary>
    /// 选中的颜色
    /// </summary>
    public Color selectTextCol;
    /// <summary>
    /// 未选中的颜色
    /// </summary>
    public Color unSelectcolor;

    private LevelData levelData;

    private MainSelectPanel grid;

    /// <summary>
    /// Cleared for locked levels; clicking a locked item only plays the click sound.
    /// </summary>
    private bool isOn = true;

    public LevelData LevelData
    {
        get
        {
            return levelData;
        }
    }

    public void Init(LevelData level, MainSelectPanel panel)
    {
        grid = panel;
        levelData = level;

        levelText.text = levelData.id.ToString();
        gameObject.name = levelData.id.ToString();
        SetState();
    }
    /// <summary>
    /// 设置状态 对未解锁的关卡置灰
    /// </summary>
    void SetState()
    {
        // Ids above the saved current level are locked; with current level 5, item 6 is greyed out
        // and cannot be selected.
        if (levelData.id > DataManage.Instance.GetCurLevel())
        {
            levelText.color = unSelectcolor;
            isOn = false;
        }
    }

    public void SelectItem(bool isOn)
    {
        select.SetActive(isOn);
        // Deselection sets the text to white rather than unSelectcolor.
        levelText.color = isOn ? selectTextCol : Color.white;
        
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isOn)
        {
            //如果选中的Item==自己 表示再次点击 则进入该游戏关卡
            if (grid.CurLevelItem == this)
            {
                AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
                // The frame path is the level prefix plus the id; id 12 opens frameLv followed by
                // 12.
                FrameManager.Instance.OpenFrame(UtilPath.frameLv + levelData.id, true);
            }
            else
            {
                //点击选中该对象
                grid.CurLevelItem = this;
                AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
            }
        }
        else
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
        }
    }
}
