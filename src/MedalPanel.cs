/*
 * Shows the medal object matching a level's medal and fades the panel's images. Reset turns on the
 * gold, silver or bronze object, and the no-medal object only for a completed level without a
 * medal; unassigned objects are skipped. Awake collects only child images active at that time,
 * since GetComponentsInChildren skips inactive ones by default.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MedalPanel : MonoBehaviour
{
	[SerializeField]
	private GameObject m_gold;
	[SerializeField]
	private GameObject m_silver;
	[SerializeField]
	private GameObject m_bronze;
	[SerializeField]
	private GameObject m_noMedal;

	private Image[] m_medalImages;

	protected void Awake()
	{
		m_medalImages = GetComponentsInChildren<Image>();
	}

	public void Reset(bool complete, LevelData.Medal medal)
	{
		SetMedalObjectActive(m_gold, medal == LevelData.Medal.Gold);
		SetMedalObjectActive(m_silver, medal == LevelData.Medal.Silver);
		SetMedalObjectActive(m_bronze, medal == LevelData.Medal.Bronze);
		SetMedalObjectActive(m_noMedal, complete && medal == LevelData.Medal.NoMedal);

		// Stops a running Fade and turns the alpha back up after it.
		foreach (var medalImage in m_medalImages)
		{
			medalImage.DOKill();
			medalImage.SetAlpha(1.0f);
		}
	}

	public void Fade(float duration)
	{
		foreach (var medalImage in m_medalImages)
		{
			medalImage.DOFade(0, duration);
		}
	}

	private void SetMedalObjectActive(GameObject medalObject, bool active)
	{
		if (medalObject != null)
		{
			medalObject.SetActive(active);
		}
	}
}
