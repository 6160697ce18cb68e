/*
 * Enlarges or shrinks this object once, when play starts, by how far the screen's aspect ratio
 * departs from a 720x1280 reference. Start calls Response, and wasScale keeps later calls from
 * multiplying the scale again; in edit mode nothing changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoWidgetScale : MonoBehaviour
{
    private bool wasScale;
    public enum ScreenDirection { Landscape, Portrait, }

    public ScreenDirection screenDirection = ScreenDirection.Portrait;

    private float normalWidth = 720;
    private float normalHeight = 1280;
    Transform trans;

    void Start()
    {
        Response();
    }

    public void Response()
    {
        if (trans == null)
        {
            trans = transform;
        }
        if (wasScale == false && trans != null && Application.isPlaying)
        {
            float fCurScale = 1;
            if (screenDirection == ScreenDirection.Landscape)
            {
                // Landscape example: 1280x720 gives 720*1280/720 = 1280, then 1280/1280 = 1.
                float screenWidth = (normalWidth * Screen.width / Screen.height);
                fCurScale = screenWidth / normalHeight;

            }
            else
            {
                // Multiplying before dividing keeps the math in float; a 1080x1620 portrait screen
                // gives 1280*1080/1620 ≈ 853.3, then 853.3/720 ≈ 1.185.
                float screenHeight = (normalHeight * Screen.width / Screen.height);
                fCurScale = screenHeight / normalWidth;
            }
            Vector3 vLocalScale = trans.localScale;
            trans.localScale = vLocalScale * fCurScale;
            wasScale = true;
        }
    }
}
