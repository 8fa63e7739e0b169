/*
 * One inventory slot holding a draggable item. SetGoodsData fills it with a name, sprite, trigger
 * list and callback. Dragging moves the item with the pointer once it has been lifted upward. On
 * release, if the Goods component reports a trigger, the callback receives the item name, the
 * trigger name and a completion action. The level accepts by invoking that action, which empties
 * the slot; otherwise the item snaps back and can be tried again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class SlotGoodsItem : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerClickHandler
{
    /// <summary>
    /// 物品操作
    /// </summary>
    public Goods goods;
    public RawImage togBg;

    /// <summary>
    /// 是否是物品
    /// </summary>
    [HideInInspector] public bool isGoods = false;

    /// <summary>
    /// Used to load the sprite and to let levels and MenuFrame find this slot.
    /// </summary>
    [HideInInspector] public string goodsName;

    /// <summary>
    /// Latches true once a drag has risen far enough, and is cleared on release.
    /// </summary>
    private bool isMove;
    /// <summary>
    /// World position captured at drag start; the item returns there on release.
    /// </summary>
    private Vector3 oldPos;
    private CallBack<string, string, CallBack> call;
    private AudioManager.AudioSoundType audioSoundType;

    public void OnBeginDrag(PointerEventData eventData)
    {
        LogGoodsPos(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        SetGoodsPos(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        ValueGoodsPos(eventData);
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        ClickGoods(eventData);
    }

    /// <summary>
    /// 物品赋值
    /// </summary>
    /// <param name="goodsNames">物品的名字</param>
    public void SetGoodsData(string goodsNames, List<string> trigger, CallBack<string, string, CallBack> callBack, AudioManager.AudioSoundType useSound = AudioManager.AudioSoundType.delete)
    {
        AudioManager.Instance.PlayTempSound(AudioManager.AudioSoundType.get);
        audioSoundType = useSound;
        goodsName = goodsNames;
        // Replaces any earlier callback. After an accepted drop call is set to null, so the slot
        // must be refilled before it can deliver another drop.
        call = callBack;
        Sprite spr = ResourcesManager.Instance.GetSprite(UtilPath.goods + goodsName);
        goods.Init(spr, trigger);
        togBg.texture = spr.texture;
        togBg.SetNativeSize();
        goods.gameObject.SetActive(true);
        togBg.gameObject.SetActive(true);
        //初始化拖拽进来的物品位置到底部
        goods.GetComponent<RectTransform>().localPosition = Vector3.zero;
        isGoods = true;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        isGoods = false;
        gameObject.SetActive(false);
        goods.gameObject.SetActive(false);
        goods.GetComponent<RectTransform>().localPosition = oldPos;
    }
    /// <summary>
    /// 使用物品
    /// </summary>
    public void UseGoods()
    {
        isGoods = false;
        gameObject.SetActive(false);
        goods.gameObject.SetActive(false);
        goods.GetComponent<RectTransform>().position = oldPos;
        AudioManager.Instance.PlayTempSound(audioSoundType);
    }

    /// <summary>
    /// 点击物品
    /// </summary>
    /// <param name="data"></param>
    private void ClickGoods(PointerEventData data)
    {
        // A click plays a sound only for an occupied slot that has no callback.
        if (call == null && isGoods == true)
        {
            AudioManager.Instance.PlaySound(AudioManager.AudioSoundType.delete);
        }
    }
    /// <summary>
    /// 记录物品的位置
    /// </summary>
    /// <param name="data"></param>
    private void LogGoodsPos(PointerEventData data)
    {
        oldPos = goods.transform.position;
    }

    /// <summary>
    /// 物品移动
    /// </summary>
    private void SetGoodsPos(PointerEventData data)
    {
        //判断 是有能用物品 而且回调函数继续
        if (isGoods && call != null && GameController.instance.isInput)
            if (RectTransformUtility.ScreenPointToWorldPointInRectangle(FrameManager.Instance.canvas.transform as RectTransform, data.position, GameController.instance.mainCamera, out Vector3 vec))
            {
                //如果不是拖动状态 如果y方向移动0.5 则为拖动状态
                if (!isMove)
                {
                    // Dragging starts only after the pointer rises more than 0.5 world units above
                    // the start point. With a start y of 1.0, a pointer at 1.4 does nothing and a
                    // pointer at 1.6 starts the drag; sideways or downward motion alone never
                    // does.
                    isMove = ((vec.y - oldPos.y) > 0.5f);
                }
                //当拖动状态是开的时候
                if (isMove)
                {
                    // Offsets the item 0.5 left and 0.5 up from the pointer.
                    vec = new Vector3(vec.x - 0.5f, vec.y + 0.5f);
                    goods.transform.position = vec;
                }
            }
    }
    /// <summary>
    /// 释放物品
    /// </summary>
    private void ValueGoodsPos(PointerEventData data)
    {
        if (isGoods)
        {
            //判断范围内示范触发  有则使用回调
            if (goods.isTrigger && call != null)
            {
                // The level invokes func only when it accepts the drop. A rejected drop leaves
                // call intact, so the item can be dropped again.
                CallBack func = new CallBack(() =>
                {
                    UseGoods();
                    call = null;
                });
                call.Invoke(goodsName, goods.triName, func);
            }
            isMove = false;
            //设置物品的位置
            goods.transform.position = oldPos;
        }
    }
}
