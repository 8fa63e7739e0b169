using System.Collections.Generic;

/// <summary>
/// Rewarded video ads: a video watched to the end unlocks the current level's hint.
/// </summary>
public class UnityAdsMgr : Singleton<UnityAdsMgr>
{
    public void CreateRequest()
    {
#if UNITY_IOS
        VideoAds.Initialize(GameController.instance.iosId);
#else
        VideoAds.Initialize(GameController.instance.androidId);
#endif
    }

    public void OnClick()
    {
        VideoAds.Show(OnVideoFinished);
    }

    private void OnVideoFinished(bool watched)
    {
        if (!watched)
        {
            return;
        }
        List<LevelData> list = DataManage.instance.GetSelectLevel();
        LevelData data = list.Find(p => p.id == GameController.instance.CurLevel);
        data.hint = true;
        // Saves the level states and swaps the bar's hint icon.
        DataManage.instance.SetSelectLevel(data);
        // The offer is done with, so closing the hints does not bring it back.
        NodeManager.CloseTargetNode("TiShiNode");
        GameController.instance.OpenTiShi();
    }
}
