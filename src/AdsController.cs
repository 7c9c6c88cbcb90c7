/*
 * Decides when to show a full-screen ad and tracks whether one is on screen. Start initialises the
 * ad SDK, registers one display listener for both ad types and preloads each type. TryShow runs
 * after each level and calls Show once enough progress has built up, while the listener keeps
 * AdIsVisible current.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{
	private const string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";

	private const float COUNT_TARGET = 4f;
	private const float LEVEL_COMPLETE_INCREMENT = 1f;
	private const float LEVEL_FAILED_INCREMENT = 0.5f;

	private float m_showCounter = 0f;

	private bool m_adIsVisible = false;
	public bool AdIsVisible { get { return m_adIsVisible; } }

	protected void Start()
	{
		Heyzap.HeyzapAds.Start(HEYZAP_PUBLISHER_ID, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZVideoAd.SetDisplayListener(HandleAdStateChanged);
		Heyzap.HZInterstitialAd.SetDisplayListener(HandleAdStateChanged);
		
		Heyzap.HZVideoAd.Fetch();
		Heyzap.HZInterstitialAd.Fetch();
	}

	public void TryShow(bool levelComplete)
	{
		if(GameController.Instance.CanShowAds() == false) return;

		// A completed level adds 1 and a failed one adds 0.5, so the target of 4 is reached by
		// four completions, by eight failures, or by three completions plus two failures; the
		// counter only grows while ads are allowed.
		m_showCounter += (levelComplete == false) ? LEVEL_FAILED_INCREMENT : LEVEL_COMPLETE_INCREMENT;
		if(m_showCounter < COUNT_TARGET) return;

		m_showCounter = 0f;
		Show();
	}

	private void Show()
	{
		if(Heyzap.HZVideoAd.IsAvailable() == true)
		{
			Heyzap.HZVideoAd.Show();
			// Fetching right after Show loads the next ad of that type in advance; video is
			// preferred whenever one is ready.
			Heyzap.HZVideoAd.Fetch();
		}
		else
		{
			Heyzap.HZInterstitialAd.Show();
			Heyzap.HZInterstitialAd.Fetch();
		}
	}

	private void HandleAdStateChanged(string state, string tag)
	{
		// States other than show, hide and available leave the visibility flag unchanged.
		if (state == "show")
		{
			m_adIsVisible = true;
		}
		else if (state == "hide" || state == "available")
		{
			m_adIsVisible = false;
		}
	}
}
