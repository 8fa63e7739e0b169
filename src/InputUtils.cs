using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class InputUtils {
    /// <summary>
    /// Tag of the first UI object under the pointer, or string.Empty when there is none.
    /// </summary>
    public static string PointerUITag() {
        if (EventSystem.current == null) return string.Empty;
        PointerEventData data = new PointerEventData(EventSystem.current) { position = Input.mousePosition };
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(data, results);
        if (results.Count > 0) {
            return results[0].gameObject.tag;
        }
        return string.Empty;
    }
}
