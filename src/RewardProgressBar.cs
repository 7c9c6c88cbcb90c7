/*
 * Draws a bar of medal bands, one generated child Image per medal. Each band's width is its
 * medal's share of the time limit, and the band empties as the level's time left runs down. Reset
 * runs on level init: it loads the scene's limits, then resizes and fills the bands. Update then
 * refills them every frame from the level's time left. In edit mode the children are rebuilt every
 * frame and destroyed before serialization.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class RewardProgressBar : MonoBehaviour, ISerializationCallbackReceiver
{
	private Level m_level = null;

	/// <summary>
	/// Start of each medal's time window, indexed by medal; entries that Reset does not write keep
	/// these values.
	/// </summary>
	private float[] m_limits = new float[] { 0.0f, 25.0f, 50.0f, 75.0f };
	[SerializeField]
	private Color[] m_colours = new Color[(int)LevelData.Medal.NumMedals];
	private Image[] m_elementImages = new Image[(int)LevelData.Medal.NumMedals];

	private float m_timelimit = 100.0f;

	#region MonoBehaviour
	protected void Awake()
	{
		InitElements(m_timelimit);

		Level.OnLevelInit += Reset;
	}
	#endregion

	private void InitElements(float timeLimit)
	{
		RecreateElements(m_elementImages, m_colours);

		ResetElementsForLevel(m_limits, timeLimit, m_elementImages);
	}
	
	private void ResetElementsForLevel(float[] limits, float timeLimit, Image[] elements)
	{
		RectTransform rectTransform = GetComponent<RectTransform>();
		float posX = rectTransform.sizeDelta.x;

		for (int i = 0; i < (int)LevelData.Medal.NumMedals; ++i)
		{
			// Band i spans limits[i] up to the next limit, but the band at index Gold runs to
			// timeLimit; e.g. 25 to 50 of 100 on a 200-wide bar is 50 wide.
			float limit = i < (int)LevelData.Medal.Gold ? limits[i + 1] : timeLimit;
			float normalisedTime = (limit - limits[i]) / timeLimit;

			float width = normalisedTime * rectTransform.sizeDelta.x;

			RectTransform elementRectTransform = elements[i].GetComponent<RectTransform>();

			elementRectTransform.sizeDelta = new Vector2(width, elementRectTransform.sizeDelta.y);
			// posX starts at the bar width and drops by each width, so with pivot x of 1 each band
			// ends where the previous one begins.
			elementRectTransform.anchoredPosition = new Vector2(posX, 0.0f);

			posX -= width;
		}
	}

	private void RecreateElements(Image[] elements, Color[] colours)
	{
		ClearElementsImages(m_elementImages);

		RectTransform rectTransform = GetComponent<RectTransform>();

		float width = rectTransform.sizeDelta.x / (float)LevelData.Medal.NumMedals;
		float posX = rectTransform.sizeDelta.x;
		
		for (int i = 0; i < (int)LevelData.Medal.NumMedals; ++i)
		{
			Image image = CreateElementImage("Active_" + ((LevelData.Medal)i).ToString(), posX, width, rectTransform.sizeDelta.y, colours[i], rectTransform);
			elements[i] = image;
			posX -= width;	
		}
	}

	private Image CreateElementImage(string name, float posX, float width, float height, Color colour, RectTransform parentTransform)
	{
		GameObject iconObject = new GameObject(name, typeof(Image));
		Image iconImage = iconObject.GetComponent<Image>();

		iconImage.color = colour;

		RectTransform iconTransform = iconImage.GetComponent<RectTransform>();
		iconTransform.SetParent(parentTransform);
		iconTransform.sizeDelta = new Vector2(width, height);
		iconTransform.anchoredPosition = new Vector2(posX, 0.0f);

		iconTransform.localScale = Vector3.one;
		// Pivot x of 1 makes anchoredPosition place the image's right edge, which the stacking of
		// bands relies on.
		iconTransform.pivot = new Vector2(1.0f, iconTransform.pivot.y);

		return iconImage;
	}

	protected void Update()
	{
		if (!Application.isPlaying)
		{
			// Update also runs in the editor here, where the bands are rebuilt every frame from
			// the current limits.
			InitElements(m_timelimit);
		}

		if (m_level != null)
		{
			UpdateElements(m_elementImages, m_limits, m_level.TimeLeft, m_timelimit);
		}
	}

	public void Reset(Level level)
	{
		m_level = level;

		SceneData data = level.Data.SceneData;

		m_timelimit = data.TimeLimit;
		m_limits[(int)LevelData.Medal.Gold] = data.GoldTimeLimit;
		m_limits[(int)LevelData.Medal.Silver] = data.SilverTimeLimit;
		m_limits[(int)LevelData.Medal.Bronze] = data.BronzeTimeLimit;

		ResetElementsForLevel(m_limits, m_timelimit, m_elementImages);

		// Passing the full time limit as the current time fills every band.
		UpdateElements(m_elementImages, m_limits, m_timelimit, m_timelimit);
	}

	private void UpdateElements(Image[] elements, float[] limits, float currentTime, float timeLimit)
	{
		RectTransform rectTransform = GetComponent<RectTransform>();

		for (int i = 0; i < (int)LevelData.Medal.NumMedals; ++i)
		{
			float limit = i < (int)LevelData.Medal.Gold ? limits[i + 1] : timeLimit;
			// A band of zero length is drawn empty rather than divided by zero.
			float lerp = limit != limits[i] ? Mathf.Clamp01((currentTime - limits[i]) / (limit - limits[i])) : 0f;
			float normalisedTime = (limit - limits[i]) / timeLimit;

			float fullWidth = normalisedTime * rectTransform.sizeDelta.x;

			// lerp is the share of the band still left: 37.5 left in a 25 to 50 band gives 0.5, so
			// half width; bands above the time left are empty and bands below it are full.
			float width = fullWidth * lerp;

			RectTransform elementRectTransform = elements[i].GetComponent<RectTransform>();

			elementRectTransform.sizeDelta = new Vector2(width, elementRectTransform.sizeDelta.y);
		}
	}

	private void ClearElementsImages(Image[] elements)
	{
		foreach (Image image in elements)
		{
			// The Unity object test skips empty slots and images already destroyed.
			if (image)
			{
				DestroyImmediate(image.gameObject);
			}
		}
	}

	#region ISerializationCallbackReceiver
	public void OnBeforeSerialize()
	{
		// Outside play mode the generated images are removed before saving, and Update builds them
		// again.
		if (!Application.isPlaying)
		{
			ClearElementsImages(m_elementImages);
		}
	}

	public void OnAfterDeserialize()
	{
	}
	#endregion
}
