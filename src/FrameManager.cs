/*
 * Keeps one full-screen UI frame at a time under the canvas. A frame prefab is loaded through
 * ResourcesManager and attached to this object before the old frame is destroyed. Level frames
 * become CurrentFrame and get the shared menu overlay attached as a child; a non-level MainFrame
 * is stored in MainFrame. Init derives the static canvasScale from the CanvasScaler reference
 * resolution and the screen aspect. Instance is found lazily through the object named "Canvas" and
 * is cleared again in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FrameManager : MonoBehaviour {
    private static FrameManager instance;
    public Canvas canvas;
    public static float canvasScale;
    public static int pixelWidth;
    public static int pixelHeight;
    public static List<AssetBundle> spriteABList = new List<AssetBundle>();
    public static FrameManager Instance {
        get {
            if (instance == null)
                instance = GameObject.Find("Canvas").GetComponent<FrameManager>();
            return instance;
        }
    }

    public LevelFrame CurrentFrame { get; set; }
    public Frame MainFrame { get; set; }
    public void Init() {
        // With a 1080x1920 reference (ratio 1.78), a 1080x2400 screen (2.22) matches width and
        // gets scale 1080/1080 = 1. A 1440x2560 screen gives the same ratio, which is not greater,
        // so it matches height with scale 2560/1920 ≈ 1.33.
        Vector2 resolution = GetComponent<CanvasScaler>().referenceResolution;
        float ratio = resolution.y / resolution.x;
        float currDevRatio = Screen.height * 1f / Screen.width * 1f;
        GetComponent<CanvasScaler>().matchWidthOrHeight = currDevRatio > ratio ? 0 : 1;
        if (currDevRatio > ratio) {
            canvasScale = Screen.width / resolution.x;
        } else {
            canvasScale = Screen.height / resolution.y;
        }
    }
    private Frame OpenFrameAc(string framePath, bool isLevel, System.Action finishCallback = null) {
        // The new frame is built first, so if loading fails the current frames are left in place
        // and null is returned without running the callback.
        Frame frame = CreateFrame(framePath, isLevel);
        if (frame != null) {
            DestroyCurrentFrame();
            if (frame as LevelFrame) {
                CurrentFrame = (LevelFrame)frame;
                GoogleMobileAdsMgr.Instance.BannerViewShow();
                GoogleMobileAdsMgr.Instance.InterstitialAdsShow();
            }
            if (!isLevel && frame as MainFrame) {
                MainFrame = frame;
                GoogleMobileAdsMgr.Instance.BannerViewHide();
            }
            // Unity's Destroy is deferred to the end of the frame, so the existing menu can be
            // moved off the old level frame onto the new one here and survives.
            if (isLevel) {
                if (MenuFrame.Instance == null) {

                    GameObject obj = ResourcesManager.Instance.GetGameObject("Frames/MenuFrame");
                    if (obj) {
                        UIUtils.AttachAndReset(obj, frame.transform);
                        MenuFrame menuFrame = obj.GetComponent<MenuFrame>();
                        menuFrame.Open();
                    }
                } else {
                    UIUtils.AttachAndReset(MenuFrame.Instance.gameObject, frame.transform);
                    MenuFrame.Instance.Sync();
                }
            }
            frame.Open();
            if (finishCallback != null)
                finishCallback();
        }
        return frame;
    }
    private void DestroyCurrentFrame() {
        if (CurrentFrame != null) {
            DestroyFrame(CurrentFrame);
        }
        if (MainFrame != null) {
            DestroyFrame(MainFrame);
        }
    }

    /// <summary>
    /// Temporary sounds are cleared with every frame teardown, so they never outlive the frame that
    /// started them.
    /// </summary>
    private void DestroyFrame(Frame frame) {
        frame.Close();
        AudioManager.Instance.ClearAllTempAudio();
        Destroy(frame.gameObject);
    }
    private Frame CreateFrame(string frameName, bool isLevel = false) {
        if (string.IsNullOrEmpty(frameName)) {
            return null;
        }
        Frame frame = this.GetComponentInChildren<Frame>(true);
        // Level prefabs are looked up under "Frames/Levels/<name>" and all other frames under
        // "Frames/<name>".
        string framePath = (isLevel ? "Levels/" : string.Empty) + frameName;
        GameObject go = ResourcesManager.Instance.GetGameObject("Frames/" + framePath);
        if (go) {
            UIUtils.AttachAndReset(go, this.transform);
            frame = go.GetComponent<Frame>();
            frame.Init();
            if (frame as LevelFrame) {
                // The level number comes from the prefab's object name; see LevelFrame.GetLevel.
                GameController.instance.CurLevel = (frame as LevelFrame).GetLevel();
            }
        } else {
            TipManager.Instance.OpenTip(TipType.SimpleTip, "加载界面失败");
            return null;
        }
        // As the first sibling it draws behind the canvas's other children.
        frame.transform.SetAsFirstSibling();
        return frame;
    }



    public T OpenFrame<T>(bool isLevel = false, System.Action finishCallback = null)
      where T : Frame {
        // The prefab name is the type's full name. If the loaded frame is not a T, the cast
        // throws.
        return (T)OpenFrameAc(GetFrameType<T>(), isLevel, finishCallback);
    }
    public Frame OpenFrame(string framePath, bool isLevel = false, System.Action finishCallback = null) {
        return OpenFrameAc(framePath, isLevel, finishCallback);
    }
    public T GetFrame<T>() where T : Frame {
        // Without includeInactive, inactive frames are not found.
        return this.GetComponentInChildren<T>();
    }

    public void ResetFrame() {
        // Reloads the current level by its object name. The reopen destroys the running copy.
        // CurrentFrame must be set.
        OpenFrame(CurrentFrame.name, true);
    }

    private string GetFrameType<T>() where T : Frame {
        return typeof(T).ToString();
    }

    void OnDestroy() {
        instance = null;
    }
}
