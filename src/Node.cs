using UnityEngine;

/// <summary>
/// Popup base. NodeManager loads it once and calls Init, then Open on every open.
/// </summary>
public class Node : MonoBehaviour
{
    public GameObject closeBtn;

    public virtual void Init()
    {
        if (closeBtn != null)
        {
            // Called through Node, so isOpenLast is true here; MenuNode and TiShiNode force false.
            UGUIEventListener.Get(closeBtn).onClick = (go) =>
            {
                Close();
            };
        }
    }

    public virtual void Open()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// With isOpenLast, the node that was current before this one opens again.
    /// </summary>
    public virtual void Close(bool isOpenLast = true)
    {
        gameObject.SetActive(false);
        NodeManager.OnCloseNode(name, isOpenLast);
    }
}
