using System.Collections.Generic;
using LitJson;

public class LTLocalization {
    private static List<LTLocalizationData> dataList;

    /// <summary>
    /// Text of key in the game's language, or the key itself when there is none.
    /// </summary>
    public static string GetText(string key) {
        // Json/Localization is read once, on the first call.
        if (dataList == null) {
            string json = ResourcesManager.Instance.GetJson("Localization");
            dataList = json == string.Empty ? new List<LTLocalizationData>() : JsonMapper.ToObject<List<LTLocalizationData>>(json);
        }
        string language = GameController.instance.gameLanguage;
        LTLocalizationData data = dataList.Find(p => p.LanguageType == language);
        string text;
        if (data != null && data.LanguageData != null && data.LanguageData.TryGetValue(key, out text)) {
            return text;
        }
        return key;
    }
}
