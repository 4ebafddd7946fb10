/*
 * Scales a UI element so that a layout made for a 2208 by 1242 reference screen keeps its
 * proportions. Scaling also runs in edit mode. Repositioning runs only in play mode and starts
 * from the anchored position captured in Awake.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ButtonScaller : MonoBehaviour
{
    Vector2 _initPosition;
    float originalW = 2208;
    float originalH = 1242;

    void Awake()
    {
        _initPosition = GetComponent<RectTransform>().anchoredPosition;
    }

    void Update()
    {
        float maxDimension = Screen.width > Screen.height ? Screen.width : Screen.height;
        // Scale is the longer screen side divided by the matching reference side, e.g. a 1104-wide
        // landscape screen gives 1104 / 2208 = 0.5.
        float scaleW = Screen.width > Screen.height ? maxDimension / originalW : maxDimension / originalH;

        Vector3 scale = Vector3.one * scaleW;

        transform.localScale = scale;

        if (Application.isPlaying)
        {
            float width = Screen.width;
            float height = Screen.height;

            float currentAspect = (float)Screen.width / Screen.height;
            float targetAspect = originalW / originalH;

            // A narrower screen derives its height from its width, and a wider one derives its
            // width from its height, so the area keeps the reference aspect; e.g. 1000x1000 has
            // aspect 1 < 1.78, so height = 1242 * (1000 / 2208) ≈ 562.5.
            if (currentAspect < targetAspect)
            {
                height = originalH * (width / originalW);
            }
            else if (currentAspect > targetAspect)
            {
                width = originalW * (height / originalH);
            }
            Vector3 refVector = Vector2.one;
            // Each initial coordinate is multiplied by the fitted size over half the reference
            // size; e.g. a fitted width of 1104 gives factor 1104 / 1104 = 1, and a width of 2208
            // gives 2.
            refVector.x = (_initPosition.x * (width / (originalW / 2.0f)));
            refVector.y = (_initPosition.y * (height / (originalH / 2.0f)));

            GetComponent<RectTransform>().anchoredPosition = refVector;
        }
    }
}
