using UnityEngine;

public class UIUtils {
    /// <summary>
    /// Parents go under parent, keeping its local values, then resets position, rotation and scale.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent) {
        go.transform.SetParent(parent, false);
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.Euler(Vector3.zero);
        go.transform.localScale = Vector3.one;
    }
}
