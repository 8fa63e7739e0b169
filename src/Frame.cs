/*
 * Base for screens: Init strips the clone suffix from the name and hides the object, while Open
 * and Close toggle its active state.
 */
using UnityEngine;


public class Frame : MonoBehaviour
{
    public virtual void Init()
    {
        //隐藏物体，使以下生命周期函数不执行
        name = name.Replace("(Clone)", string.Empty);
        gameObject.SetActive(false);
    }
    public virtual void Open()
    {
        gameObject.SetActive(true);
    }
    public virtual void Close()
    {
        gameObject.SetActive(false);
    }
}
