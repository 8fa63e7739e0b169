/*
 * Sets up the app and serves as its shared hub. On awake it fixes the frame rate, keeps the game
 * running in the background and initialises FrameManager. On start it picks a language code, opens
 * MainFrame, creates the ads request and loads the level hints. Other screens read CurLevel and
 * gameLanguage from its instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : SingletonMono<GameController>
{
    public Camera mainCamera;

    public int CurLevel { get; set; }
    public int maxLevel;
    public float waitTime;
    public string iosId = "YOUR_IOS_GAME_ID";
    public string androidId = "YOUR_ANDROID_GAME_ID";
    public string gameLanguage;

    public bool isInput = true;

    public List<LevelHint> hintList = new List<LevelHint>();

    protected override void OnAwake()
    {
        base.OnAwake();
        Application.targetFrameRate = 60;
        Application.runInBackground = true;
        FrameManager.Instance.Init();
    }

    void Start()
    {
        // Maps the device language to a short code: every Chinese variant becomes "ch", Japanese
        // becomes "jp", and anything else, such as Korean, becomes "en".
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional:
                gameLanguage = "ch";
                break;
            case SystemLanguage.Japanese:
                gameLanguage = "jp";
                break;
            default:
                gameLanguage = "en";
                break;
        }
        Input.multiTouchEnabled = false;
        FrameManager.Instance.OpenFrame<MainFrame>(false);
        UnityAdsMgr.Instance.CreateRequest();
        hintList = DataManage.instance.GetLevels();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            var tag = InputUtils.PointerUITag();
            Vector2 pos;

            // The press is converted into canvas-local coordinates so the effect appears under the
            // pointer. It is only created when that conversion succeeds and the topmost UI element
            // is tagged "Contact".
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle((FrameManager.Instance.canvas.transform as RectTransform), Input.mousePosition, instance.mainCamera, out pos) && tag == "Contact")
            {
                ClickEffectsManager.instance.Create(pos);
            }
        }
    }

    public void DianZan()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.room7");
    }

    public void OpenTiShi()
    {
        var list = DataManage.instance.GetSelectLevel();
        if (list == null) return;
        // The selected-level entry whose id equals CurLevel picks the popup: hint true opens
        // HintNode, false opens TiShiNode.
        var data = list.Find(p => p.id == instance.CurLevel);
        if (data.hint)
        {
            NodeManager.OpenNode<HintNode>();
        }
        else
        {
            NodeManager.OpenNode<TiShiNode>();
        }
    }

}
