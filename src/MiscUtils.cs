using System.IO;
using LitJson;

public static class MiscUtils {
    /// <summary>
    /// Writes text to path, replacing the file and creating its folder when missing.
    /// </summary>
    public static void CreateTextFile(string path, string text) {
        string dir = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir)) {
            Directory.CreateDirectory(dir);
        }
        File.WriteAllText(path, text);
    }

    /// <summary>
    /// The value under key as a string, or an empty string when the key is absent or null.
    /// </summary>
    public static string TryGetString(this JsonData data, string key) {
        if (data.ContainsKey(key) && data[key] != null) {
            return data[key].ToString();
        }
        return string.Empty;
    }
}
