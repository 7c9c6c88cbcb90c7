using UnityEngine;
using UnityEngine.UI;

public class UISafeAreaRoot : MonoBehaviour
{
    private RectTransform m_rectTransform;
    private RectTransform m_canvasTransform;
    private CanvasScaler m_canvasScaler;

    /// <summary>
    /// Works in Awake so that child UISafeAreaIgnoreRoot objects, which read this transform in
    /// Start, see the final layout.
    /// </summary>
    protected void Awake () {
        m_rectTransform = GetComponent<RectTransform>();
        if (m_rectTransform == null)
        {
            Debug.LogError("Safe Area script can only be applied to ui objects");
        }

        if (transform.parent == null || transform.parent.GetComponent<CanvasScaler>() == null)
        {
            Debug.LogError("Safe Area object must be the direct child of a ui canvas");
        }
        else
        {
            m_canvasTransform = gameObject.transform.parent.GetComponent<RectTransform>();
            m_canvasScaler =  gameObject.transform.parent.GetComponent<CanvasScaler>();
            if(m_canvasScaler.uiScaleMode != CanvasScaler.ScaleMode.ScaleWithScreenSize)
            {
                Debug.LogError("Canvas Scaler scale mode must be set to ScaleWithScreenSize");
            }
        }

        // Resets to a centred, unscaled rect the size of the canvas, so only very wide phones
        // change it in Refresh.
        m_rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
        m_rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
        m_rectTransform.pivot = new Vector2(0.5f, 0.5f);
        m_rectTransform.anchoredPosition = new Vector2(0.0f, 0.0f);
        m_rectTransform.rotation = Quaternion.identity;
        m_rectTransform.localScale = Vector3.one;
        m_rectTransform.sizeDelta = new Vector2(m_canvasTransform.sizeDelta.x, m_canvasTransform.sizeDelta.y);

        Refresh();
    }

    private void Refresh()
    {
        if (EquivalentDevice.DeviceHasVeryWidePhoneAspect())
        {
            Rect safeRect = CalculateSafeAreaRect();

            // Calculate the best possible scale factor to make the canvas fit as much of the safe area (probably not the entire safe area but a centered subsection)
            // without any deformation (this will probably mean that parts of the actual canvas will be left out)
            float aspectRatio16by9 = m_canvasScaler.referenceResolution.x / (16f / 9f);
            // This scale is the fraction of the screen height that is safe, for example 1000 safe
            // out of 1080 gives about 0.926.
            float scaleFactorByWidth = safeRect.height / Screen.height;
            float scaleFactorByHeight = (m_canvasTransform.sizeDelta.y / aspectRatio16by9) * (safeRect.height / Screen.height);
            // Blends the two scales by the scaler's match setting, the same weighting the
            // CanvasScaler gives width and height.
            float scaleFactor = scaleFactorByWidth * m_canvasScaler.matchWidthOrHeight + scaleFactorByHeight * (1 - m_canvasScaler.matchWidthOrHeight);
            m_rectTransform.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);

            // Calculate the best size for our canvas taking into account the scale factor and the scaling behaviour of the canvas scaler
            float ratioWidth = m_canvasScaler.referenceResolution.x / Screen.width * (1 - m_canvasScaler.matchWidthOrHeight);
            float ratioHeight = m_canvasScaler.referenceResolution.y / Screen.height * m_canvasScaler.matchWidthOrHeight;
            float finalWidth = (ratioWidth + ratioHeight) * safeRect.width / scaleFactor;
            float finalHeight = (ratioWidth + ratioHeight) * safeRect.height / scaleFactor;
            m_rectTransform.sizeDelta = new Vector2(finalWidth, finalHeight);

            // Calculate the position that should go in the anchored position to achieve that the chosen scaled safeRect is centered in the screen
            Vector2 referenceCanvasCenter = new Vector2(m_canvasTransform.sizeDelta.x / 2, m_canvasTransform.sizeDelta.y / 2);
            Vector2 normalizedSafeRectCenter = new Vector2((safeRect.x + (safeRect.width / 2)) / Screen.width, (safeRect.y + (safeRect.height / 2)) / Screen.height);
            Vector2 scaledSafeRectCenter = new Vector2(normalizedSafeRectCenter.x * m_canvasTransform.sizeDelta.x, normalizedSafeRectCenter.y * m_canvasTransform.sizeDelta.y);
            // Offsets from the canvas centre because anchors and pivot are at the centre; a safe
            // rect centred on screen gives zero.
            m_rectTransform.anchoredPosition = scaledSafeRectCenter - referenceCanvasCenter;
        }
    }

    // return safe rect in pixels
    private Rect CalculateSafeAreaRect()
    {
        // Refresh already checks this, so the full-screen branch is reached only through other
        // callers.
        if (EquivalentDevice.DeviceHasVeryWidePhoneAspect())
        {
            var safe = Screen.safeArea;
            return new Rect(safe.x, safe.y, safe.width, safe.height);
        }
        else
        {
            return new Rect(0.0f, 0.0f, Screen.width, Screen.height);
        }
    }
}
