/*
 * Hides its canvas once the game reports it is loaded. Until then, each indicator whose index is
 * below the load phase is drawn at 0.8 alpha and the rest at 0.2; phase 2 lights indicators 0 and
 * 1.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Loading : MonoBehaviour
{
	[SerializeField]
	private Image[] m_loadingIndicators;
	[SerializeField]
	private Canvas m_countainingCanvas;

	const float DEACTIVATED_ALPHA = 0.2f;
	const float ACTIVATED_ALPHA = 0.8f;

	protected void Update()
	{
		if(GameController.Instance.Loaded)
		{
			m_countainingCanvas.gameObject.SetActive(false);
		}
		else
		{
			int phase = GameController.Instance.LoadPhase;

			for(int i = 0; i < m_loadingIndicators.Length; ++i)
			{
				m_loadingIndicators[i].SetAlpha(phase <= i ? DEACTIVATED_ALPHA : ACTIVATED_ALPHA);
			}
		}
	}
}
