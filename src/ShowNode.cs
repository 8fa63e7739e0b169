/*
 * Shows a goods icon loaded from "Goods/" plus the given name, keeping the current sprite when
 * none is found.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowNode : Node
{
    public Image icon;
    public void SetIcon(string goodsName)
    {
       Sprite spr = ResourcesManager.Instance.GetSprite("Goods/" + goodsName);
        if(spr != null)
        {
            icon.sprite = spr;
            icon.SetNativeSize();
        }
    }
}
