/*
 * Shows an item sprite with a 2D trigger collider and flags when it overlaps a collider whose name
 * is in its trigger list, driving the animator's "trigger" bool.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Goods : MonoBehaviour
{
    Animator anim;

    public bool isTrigger;
    public string triName;

    List<string> trigger;
    public void Init(Sprite spr, List<string> triggerZone)
    {
        trigger = triggerZone;
        anim = GetComponent<Animator>();
        GetComponent<Image>().sprite = spr;
        GetComponent<Image>().SetNativeSize();
        RectTransform r = GetComponent<RectTransform>();
        BoxCollider2D c = GameTool.GetCom<BoxCollider2D>(gameObject);
        // The collider is half the sprite's native size, so a 200x100 image gets a 100x50 box.
        c.size = new Vector2(r.rect.width / 2, r.rect.height / 2);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (trigger.Contains(collider.gameObject.name))
        {
            isTrigger = true;
            triName = collider.name;
            anim.SetBool("trigger", isTrigger);
        }
    }
    void OnTriggerExit2D(Collider2D collider)
    {
        // Any collider leaving clears the flag. Stay sets it again on the next physics step while
        // a listed collider still overlaps.
        isTrigger = false;
        triName = null;
        anim.SetBool("trigger", isTrigger);
    }
    void OnTriggerStay2D(Collider2D collider)
    {
        if (trigger.Contains(collider.gameObject.name))
        {
            isTrigger = true;
            triName = collider.name;
            anim.SetBool("trigger", isTrigger);
        }
    }
}
