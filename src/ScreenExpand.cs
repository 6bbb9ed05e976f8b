/*
 * Resizes the attached RectTransform from a 720x1280 design size to the screen's aspect ratio,
 * widening it on wider screens and heightening it on narrower ones.
 */
using UnityEngine;

public class ScreenExpand : MonoBehaviour
{
    private void Start()
    {
        int num = Screen.width;
        int num2 = Screen.height;
        int num3 = 720;
        int num4 = 1280;
        float num5 = (float)num3 / (float)num4;
        float num6 = (float)num / (float)num2;
        // For example, a 1200x1600 screen gives 0.75, above 0.5625, so the width becomes
        // floor(1280*0.75)=960 and the height stays 1280.
        if (num5 < num6)
        {
            num3 = Mathf.FloorToInt((float)num4 * num6);
        }
        else if (num5 > num6)
        {
            num4 = Mathf.FloorToInt((float)num3 / num6);
        }
        RectTransform rectTransform = base.transform as RectTransform;
        if (rectTransform != null)
        {
            rectTransform.sizeDelta = new Vector2((float)num3, (float)num4);
        }
    }

    private void Update()
    {
    }
}
