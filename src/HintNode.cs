/*
 * Shows the hint entries for the current level when opened, and hides every entry when closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class HintNode : Node
{
    public List<HintItem> hintItems = new List<HintItem>();
    public Transform grid;
    public override void Open()
    {
        base.Open();
        //当前关卡提示
        List<LevelHint> hints = GameController.Instance.hintList.FindAll(p => p.Level == GameController.instance.CurLevel);
        for (int i = 0; i < hints.Count; i++)
        {
            // Entries are filled only when there are at least as many items as hints; with 3 items
            // and 4 hints, none are shown.
            if (hintItems.Count >= hints.Count)
            {
                hintItems[i].gameObject.SetActive(true);
                hintItems[i].Init(hints[i]);
            }
        }
    }



    public override void Close(bool isOpenLast = false)
    {
        base.Close(isOpenLast);
        foreach (HintItem item in hintItems)
        {
            item.gameObject.SetActive(false);
        }
    }
}
