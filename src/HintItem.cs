/*
 * Fills one hint row: the image comes from the hint path plus TipImg, and the text is localised by
 * the hint's id.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintItem : MonoBehaviour
{
    public Image image;
    public Text text;

    public void Init(LevelHint hint)
    {
        GameTool.SetImageSprite(image, UtilPath.hint + hint.TipImg);
        text.text = LTLocalization.GetText(hint.Id.ToString());
    }
}
