// Stand-in for the Heyzap ads SDK (namespace Heyzap): plain stand-in; fetch makes an ad available, show reports "show" then "hide" on later frames.
using System;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public static void Start(string publisherId, int flags) => Debug.Log("Heyzap: started for " + publisherId);

		// True while an ad is on screen: the ad takes the back key, and the back key (Escape) closes it.
		public static bool OnBackPressed()
		{
			var r = HZRunner.Get();
			bool escape = Input.GetKeyDown(KeyCode.Escape);
			return r.Video.OnBack(escape) | r.Interstitial.OnBack(escape);
		}

		public static void ShowMediationTestSuite() => Debug.Log("Heyzap: mediation test suite shown");
	}

	public static class HZVideoAd
	{
		public static void SetDisplayListener(Action<string, string> listener) => HZRunner.Get().Video.Listener = listener;
		public static void Fetch() => HZRunner.Get().Video.Available = true;
		public static bool IsAvailable() => HZRunner.Get().Video.Available;
		public static void Show() => HZRunner.Get().Video.Show();
	}

	public static class HZInterstitialAd
	{
		public static void SetDisplayListener(Action<string, string> listener) => HZRunner.Get().Interstitial.Listener = listener;
		public static void Fetch() => HZRunner.Get().Interstitial.Available = true;
		public static void Show() => HZRunner.Get().Interstitial.Show();
	}

	internal sealed class HZAd
	{
		const int VisibleFrames = 30;
		const string Tag = "default";
		readonly string m_kind;
		int m_frame = -1;
		bool m_failed;
		internal Action<string, string> Listener;
		internal bool Available;

		internal HZAd(string kind) { m_kind = kind; }

		internal void Show()
		{
			if (Available && m_frame < 0) { Available = false; m_frame = 0; }
			else m_failed = true;
		}

		internal bool OnBack(bool backPressed)
		{
			if (m_frame < 1) return false;
			if (backPressed) m_frame = VisibleFrames;
			return true;
		}

		internal void Step()
		{
			if (m_failed) { m_failed = false; Report("failed"); }
			if (m_frame < 0) return;
			m_frame++;
			if (m_frame == 1) Report("show");
			else if (m_frame > VisibleFrames) { m_frame = -1; Report("hide"); }
		}

		void Report(string state)
		{
			Debug.Log("Heyzap: " + m_kind + " ad " + state);
			Listener?.Invoke(state, Tag);
		}
	}

	// Hidden runner; the ads' state lives on it, so a cleared world starts with no ads.
	internal sealed class HZRunner : MonoBehaviour
	{
		static HZRunner s_runner;
		internal readonly HZAd Video = new HZAd("video");
		internal readonly HZAd Interstitial = new HZAd("interstitial");

		internal static HZRunner Get()
		{
			if (s_runner == null)
			{
				var go = new GameObject("HeyzapRunner");
				DontDestroyOnLoad(go);
				s_runner = go.AddComponent<HZRunner>();
			}
			return s_runner;
		}

		void Update()
		{
			Video.Step();
			Interstitial.Step();
		}
	}
}
