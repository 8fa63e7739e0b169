/*
 * Level-select panel. Init creates one item per selectable level under the grid, Open hides the
 * panel and binds the back button, and Show reveals it and selects the first item. Selecting an
 * item through CurLevelItem updates the level icon shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainSelectPanel : MonoBehaviour
{
    public GameObject backMainBtn;
    public GameObject prefab;
    public Transform grid;
    public Image levelIcon;
    List<SelectLevelItem> levelItemList = new List<SelectLevelItem>();
    SelectLevelItem curLevelItem;

    public SelectLevelItem CurLevelItem {
        get
        {
            return curLevelItem;
        }
        set
        {
            // The previous item is deselected first so only one item shows as selected. The new
            // value must not be null.
            if (curLevelItem != null)
            {
                curLevelItem.SelectItem(false);
            }
            curLevelItem = value;
            curLevelItem.SelectItem(true);
            SetIcon(CurLevelItem.LevelData.id);
        }
    }
    public void Init()
    {
        var list = DataManage.instance.GetSelectLevel();

        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = Instantiate(prefab, grid);
            go.SetActive(true);
            SelectLevelItem item = go.GetComponent<SelectLevelItem>();
            item.Init(list[i], this);
            levelItemList.Add(item);
        }
    }

    public void Open()
    {
        gameObject.SetActive(false);
        UGUIEventListener.Get(backMainBtn).onClick = delegate
        {
            Hide();
        };

    }

    public void SetIcon(int level)
    {
        GameTool.SetImageSprite(levelIcon, UtilPath.level + level, true);
    }

    public void Show()
    {
        gameObject.SetActive(true);
        // Every Show resets the selection to the first level, which needs Init to have filled the
        // list.
        CurLevelItem = levelItemList[0];

    }
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
