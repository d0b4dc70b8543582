/*
 * Fits a world-space canvas to its camera on Awake, also in edit mode: it scales the canvas, sets
 * the orthographic size so at least MinWidth by MinHeight canvas units show, then sizes the
 * RectTransform to cover the view.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class CanvasScalerAdjust : MonoBehaviour
{
    public float Scale = 0.01f;
    public float MinWidth = 768;
    public float MinHeight = 1280;

    void ResetCamera()
    {
        Camera c = this.GetComponent<Canvas>().worldCamera;
        this.transform.localScale = Vector3.one * Scale;

        Vector2 size = c.ViewportToWorldPoint(new Vector2(1f, 1f)) - c.ViewportToWorldPoint(new Vector2(0, 0));
        size = size / (c.orthographicSize * Scale);

        // With Scale 0.01 the view spans 200 canvas units of height per unit of orthographic size,
        // so MinHeight 1280 needs 6.4; the larger of the width and height needs wins.
        c.orthographicSize = Mathf.Max(MinWidth / size.x, MinHeight / size.y);

        size = c.ViewportToWorldPoint(new Vector2(1f, 1f)) - c.ViewportToWorldPoint(new Vector2(0, 0));
        size = size / Scale;
        // Adding 0.5 before truncating rounds each side to the nearest whole unit.
        size.x = (int)(size.x + 0.5f);
        size.y = (int)(size.y + 0.5f);

        this.GetComponent<RectTransform>().sizeDelta = size;
    }

	void Awake()
	{
		ResetCamera();
	}
}
