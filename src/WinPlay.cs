/*
 * Shows the object and invokes the stored callback when its CommonAnimation alpha animation ends,
 * or when WinEvent is called.
 */
using UnityEngine;

public class WinPlay : MonoBehaviour
{
    private CallBack call;
    public void AddEvent(CallBack callBack)
    {
        call = callBack;
        gameObject.GetComponent<CommonAnimation>().alphaEndAction = () =>
        {
            call.Invoke();
        };
        gameObject.SetActive(true);
    }

    void WinEvent()
    {
        if (call != null)
        {
            call.Invoke();
        }
    }
}
