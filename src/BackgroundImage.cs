/*
 * Sizes a UI Image to its parent's width and sets the height from the displayed texture's aspect
 * ratio. Start applies this once. SetOveriddeSprite swaps the sprite without resizing, so call
 * Refresh afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class BackgroundImage : MonoBehaviour
{
    protected void Start()
    {
        Refresh();
    }

    public void SetOveriddeSprite(Sprite sprite)
    {
        GetComponent<Image>().overrideSprite = sprite;
    }

    public void Refresh() {
        UpdateImageToMatchParentWidth(GetComponent<Image>());
    }

    protected void Update()
    {  //You can remove this function if you are not in the editor and always use Start()

    }

    private void UpdateImageToMatchParentWidth(Image image)
    {
        RectTransform rect = image.GetComponent<RectTransform>();
        RectTransform parentRect = rect.parent.GetComponent<RectTransform>();

        Texture tempTexture;
        if (image.overrideSprite != null) {
            tempTexture = image.overrideSprite.texture;
        } else {
            tempTexture = image.mainTexture;
        }
        // A 1024x512 texture gives a ratio of 2, so an 800-wide parent yields an 800x400 image.
        float ratio = (float)tempTexture.width / (float)tempTexture.height;
        rect.sizeDelta = new Vector2(parentRect.rect.width, parentRect.rect.width / ratio);
    }
}
