using UnityEngine;
using UnityEngine.UI;

public static class GameTool {
    /// <summary>
    /// Returns the component of type T on go, adding one when there is none.
    /// </summary>
    public static T GetCom<T>(this GameObject go) where T : Component {
        T com = go.GetComponent<T>();
        if (com == null) {
            com = go.AddComponent<T>();
        }
        return com;
    }

    public static void SetImageSprite(Image image, string path, bool nativeSize = false) {
        image.sprite = ResourcesManager.Instance.GetSprite(path);
        if (nativeSize) {
            image.SetNativeSize();
        }
    }
}
