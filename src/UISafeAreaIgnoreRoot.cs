/*
 * On very wide phone aspects, undoes the offset and scale that a parent UISafeAreaRoot applies, so
 * this object again covers the full canvas. Start finds the RectTransforms of itself, the nearest
 * safe area root and the canvas, then calls Refresh once; later changes to the root are not
 * followed.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISafeAreaIgnoreRoot : MonoBehaviour
{
    private RectTransform m_rectTransform;
    private RectTransform m_safeAreaRootTransform;
    private RectTransform m_canvasTransform;

    protected void Start () {
        m_rectTransform = GetComponent<RectTransform>();
        if (m_rectTransform == null)
        {
            Debug.LogError("Safe Area script can only be applied to ui objects");
        }

        UISafeAreaRoot root = GetComponentInParent<UISafeAreaRoot>();
        if (root == null)
        {
            Debug.LogError("Safe Area Ignore Root must be a below a safe area root in the heirarchy");
		}

		var canvas = GetComponentInParent<Canvas>();
		if (canvas == null)
		{
			Debug.LogError("Safe Area Ignore Root must be a below a canvas in the heirarchy");
		}

        m_safeAreaRootTransform = root.GetComponent<RectTransform>();
        m_canvasTransform = canvas.GetComponent<RectTransform>();
        
        Refresh();
    }

    private void Refresh()
    {
        if (EquivalentDevice.DeviceHasVeryWidePhoneAspect())
        {
            // Inverse of the root's scale: a root scaled to 0.8 makes this object 1.25, so the
            // product is 1.
            float scale = 1 / m_safeAreaRootTransform.transform.localScale.x;

            m_rectTransform.anchorMin = new Vector2(0.5f, 0.5f);
            m_rectTransform.anchorMax = new Vector2(0.5f, 0.5f);
            m_rectTransform.pivot = new Vector2(0.5f, 0.5f);
            // The negated root offset times the inverse scale puts this object's centre at the
            // canvas centre; a root offset of (40, 0) at scale 0.8 gives (-50, 0).
            m_rectTransform.anchoredPosition = -(m_safeAreaRootTransform.anchoredPosition * scale);
            m_rectTransform.rotation = Quaternion.identity;
            m_rectTransform.localScale = new Vector3(scale, scale, scale);
            // With centred anchors sizeDelta is the full size, which the two scales turn back into
            // the canvas size on screen.
            m_rectTransform.sizeDelta = new Vector2(m_canvasTransform.sizeDelta.x, m_canvasTransform.sizeDelta.y);
        }
    }
}
