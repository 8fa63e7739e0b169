using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tips load from "Tips/" + type over everything under the canvas.
/// </summary>
public class TipManager : Singleton<TipManager>
{
    private const float tipTime = 1.5f;

    /// <summary>
    /// A simple tip goes after tipTime seconds; an alert stays until its confirm button, which
    /// runs callBack. number is not used.
    /// </summary>
    public void OpenTip(TipType type, string text, int number = 0, CallBack callBack = null)
    {
        GameObject go = ResourcesManager.Instance.GetGameObject("Tips/" + type);
        UIUtils.AttachAndReset(go, FrameManager.Instance.canvas.transform);
        go.name = type.ToString();
        go.transform.SetAsLastSibling();
        go.transform.Find("Text").GetComponent<Text>().text = text;
        if (type == TipType.SimpleTip)
        {
            Object.Destroy(go, tipTime);
        }
        else
        {
            UGUIEventListener.Get(go.transform.Find("ConfirmBtn").gameObject).onClick = (g) =>
            {
                if (callBack != null)
                {
                    callBack();
                }
                Object.Destroy(go);
            };
        }
    }
}
