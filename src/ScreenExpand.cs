/*
 * Resizes the attached RectTransform from a 720x1280 design size to the screen's aspect ratio,
 * widening it on wider screens and heightening it on narrower ones.
 */
using UnityEngine;

public class ScreenExpand : MonoBehaviour
{
    private void Start()
    {
        int width = 720;
        int height = 1280;
        float designRatio = (float)width / height;
        float screenRatio = (float)Screen.width / Screen.height;
        // For example, a 1200x1600 screen gives 0.75, above 0.5625, so the width becomes
        // floor(1280*0.75)=960 and the height stays 1280.
        if (designRatio < screenRatio)
        {
            width = Mathf.FloorToInt(height * screenRatio);
        }
        else if (designRatio > screenRatio)
        {
            height = Mathf.FloorToInt(width / screenRatio);
        }
        RectTransform rectTransform = transform as RectTransform;
        if (rectTransform != null)
        {
            rectTransform.sizeDelta = new Vector2(width, height);
        }
    }

    private void Update()
    {
    }
}
