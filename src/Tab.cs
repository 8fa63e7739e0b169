/*
 * Tab buttons that share selection state through a TabPageGroup. In Start, Init shows or hides
 * each tab's page and highlight from isOn and registers a tab that starts selected. Clicking an
 * unselected tab shows its page and highlight, hides the previous tab's highlight and the group's
 * current page, and records itself as current.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Tab : Selectable
{
    public bool isOn;//默认选中的项
    public GameObject targetPage;//选中对应的页
    public TabPageGroup tabPageGroup;//Tab组件管理器
    public GameObject selectBackground;//选中显示的东西

    protected override void Start()
    {
        Init();
        //点击
        UGUIEventListener.Get(this.gameObject, AudioManager.AudioSoundType.None).onClick += delegate (GameObject g)
        {
            // Clicking the tab that is already selected does nothing, so a tab cannot be
            // deselected by clicking it.
            if (!this.Equals(tabPageGroup.currentSelectTab))
            {
                isOn = true;
                if (targetPage)
                {
                    targetPage.SetActive(true);
                }

                if (selectBackground)
                {
                    selectBackground.SetActive(true);
                }

                if (tabPageGroup.currentSelectTab)
                {
                    tabPageGroup.currentSelectTab.isOn = false;

                    tabPageGroup.currentSelectTab.selectBackground.SetActive(false);
                }

                if (tabPageGroup.currentDisplayPage)
                {
                    tabPageGroup.currentDisplayPage.SetActive(false);
                }

                tabPageGroup.currentSelectTab = this;

                // If targetPage is null, the group stores null, and the next switch then has no
                // page to hide.
                tabPageGroup.currentDisplayPage = targetPage;
            }
        };
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {

        if (isOn)//选中
        {
            if (targetPage)
            {
                targetPage.SetActive(true);
            }

            if (selectBackground)
            {
                selectBackground.SetActive(true);
            }

            // Without a group, a tab that starts selected still shows its page but is not
            // registered as current.
            if (tabPageGroup)
            {
                tabPageGroup.currentSelectTab = this;

                tabPageGroup.currentDisplayPage = targetPage;
            }
        }
        else
        {
            if (targetPage)
            {
                targetPage.SetActive(false);
            }

            if (selectBackground)
            {
                selectBackground.SetActive(false);
            }
        }
    }
}
