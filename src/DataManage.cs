/*
 * Persists level progress in two JSON text files: the highest reached level, and per-level unlock
 * and hint flags seeded from a bundled Level resource. GetSelectLevel loads the flag list into a
 * field that SetSelectLevel later updates and writes back, so it must run first. GetLevels parses
 * bundled hint data on each call without caching.
 */
using System.Collections.Generic;
using System.IO;
using LitJson;
using System.Text;
using UnityEngine;

public class DataManage : Singleton<DataManage>
{

    private List<LevelData> selects = new List<LevelData>();
    /// <summary>
    /// 设置读取最后缓存关卡
    /// </summary>
    /// <param name="level"></param>
    public void SetCurLevel(int level)
    {
        int curLevel = GetCurLevel();

        // Progress only moves forward: with 5 saved, SetCurLevel(3) returns and SetCurLevel(7)
        // writes 7; an equal value rewrites the same number.
        if (curLevel > level)//传入关卡不大于最大关卡
        {
            return;
        }

        StringBuilder data = new StringBuilder("{");
        data.Append("\"level\":\"" + level + "\"}");
        MiscUtils.CreateTextFile(UtilPath.setConfigPath, data.ToString());
    }


    public int GetCurLevel()
    {
        // Level 1 is returned when no progress file exists yet.
        int data = 1;
        if (File.Exists(UtilPath.setConfigPath))
        {
            JsonData jd = JsonMapper.ToObject(File.ReadAllText(UtilPath.setConfigPath));
            if (jd != null)
            {
                data = int.Parse(jd.TryGetString("level"));
            }
        }
        return data;
    }

    /// <summary>
    /// 设置关卡选择状态
    /// </summary>
    /// <param name="select">关卡数据</param>
    public void SetSelectLevel(LevelData select)
    {


        // Requires that GetSelectLevel has loaded a list containing this id; the whole list is
        // then rewritten, and the menu, when present, refreshes its hint image for this level.
        LevelData self = selects.Find(p => p.id == select.id);
        self.unLock = select.unLock;
        self.hint = select.hint;

        JsonData data = JsonMapper.ToJson(selects);
        MiscUtils.CreateTextFile(UtilPath.levelConfigPath, data.ToString());

        if (MenuFrame.Instance != null)
        {
            MenuFrame.Instance.SetTiShiImage(self.id);
        }
    }

    /// <summary>
    /// 获得关卡选择状态
    /// </summary>
    /// <returns></returns>
    public List<LevelData> GetSelectLevel()
    {
        string path = UtilPath.levelConfigPath;
        string text = ResourcesManager.Instance.GetJson("Level");
        if (text == string.Empty)
        {
            return null;
        }
        // On first run the bundled text is copied to disk; afterwards the saved copy is read, so
        // later changes to the bundled file do not reach existing saves.
        if (!File.Exists(path))
        {
            MiscUtils.CreateTextFile(path, text);
            selects = JsonMapper.ToObject<List<LevelData>>(text);
            return selects;
        }
        else
        {
            string data = File.ReadAllText(path);
            selects = JsonMapper.ToObject<List<LevelData>>(data);
            return selects;
        }
    }

    public List<LevelHint> GetLevels()
    {
        string json = ResourcesManager.Instance.GetJson("Tip");
        if (json != string.Empty)
        {
            return JsonMapper.ToObject<List<LevelHint>>(json);
        }
        return null;
    }
}
