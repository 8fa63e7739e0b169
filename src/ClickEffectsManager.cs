/*
 * Pools click effects: Create reuses the first finished effect or instantiates a new one under the
 * canvas, then moves it to the given local position.
 */
using System.Collections.Generic;
using UnityEngine;


public class ClickEffectsManager : Singleton<ClickEffectsManager>
{
    private List<ClickEffects> effectList = new List<ClickEffects>();


    public void Create(Vector2 mousePos)
    {
        // Showing a reused effect runs its OnEnable, which clears isFinished, so it leaves the
        // pool at once.
        ClickEffects click = effectList.Find(p => p.isFinished == true);
        if (click == null)
        {
            GameObject obj = ResourcesManager.Instance.GetGameObject("ClickEffects");
            UIUtils.AttachAndReset(obj, FrameManager.Instance.canvas.transform);
            click = GameTool.GetCom<ClickEffects>(obj);
            effectList.Add(click);
            obj.SetActive(true);
        }
        else
        {
            click.gameObject.SetActive(true);
        }
        click.transform.localPosition = mousePos;
    }
}
