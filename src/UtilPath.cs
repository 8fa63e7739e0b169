using UnityEngine;

public class UtilPath {
    // Sprite folders under Resources.
    public static string lang = "Lang/";
    public static string com = "Com/";
    public static string level = "Level/";
    public static string hint = "Hint/";
    public static string over = "Over/";
    public static string goods = "Goods/";

    // Prefix of the level frame names, e.g. "Level_7".
    public static string frameLv = "Level_";

    // Save files, read from persistentDataPath on every access.
    public static string setConfigPath {
        get { return Application.persistentDataPath + "/SetConfig.json"; }
    }

    public static string levelConfigPath {
        get { return Application.persistentDataPath + "/LevelConfig.json"; }
    }

    public static string audioConfigPath {
        get { return Application.persistentDataPath + "/AudioConfig.json"; }
    }
}
