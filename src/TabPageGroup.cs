/*
 * Stores the currently selected Tab and its shown page, which each Tab reads and updates on click.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TabPageGroup : MonoBehaviour
{
    /// <summary>
    /// 当前显示的Tab对应的页，优先级高于Tab上面的TargetPage
    /// </summary>
    [HideInInspector]
    public GameObject currentDisplayPage;
    /// <summary>
    /// 当前选中的Tab
    /// </summary>
    [HideInInspector]
    public Tab currentSelectTab;
}
