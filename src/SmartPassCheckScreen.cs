/*
 * Screen that checks a licence through SmartPass when it appears. On success it moves on to the
 * section select screen; on failure it shows a message with a retry. Show fades the UI up and
 * starts the check in the fade callback, and the result and timeout callbacks switch between the
 * checking and failed roots. Each message has two strings, chosen by m_japaneseText.
 */
using UnityEngine;
using UnityEngine.UI;
using Vexe.Runtime.Extensions;

public class SmartPassCheckScreen : GameScreen
{
	[SerializeField]
	private GameObject m_checkingRoot;
	[SerializeField]
	private GameObject m_failedRoot;
	[SerializeField]
	private Text m_failedText;

	[SerializeField]
	private bool m_japaneseText = true;

	protected void Awake()
	{
		SmartPass.Initialise();
	}

	public override void Show()
	{
		GameController.Instance.UIController.FadeUpUI(() => {
			CheckLicence(0.0f);
		}, 1.0f);
	}

	public void OnRetryPressed()
	{
		DarkTonic.MasterAudio.MasterAudio.PlaySound("Pressed");
		CheckLicence(0.0f);
	}

	private void OnLicenceRetrieved(int resultCode, int apassStatus)
	{
		// Moves on only for result 0 with status 1; result 0 with any other status shows the
		// non-member message.
		if (resultCode == 0)
		{
			// 0 == SUCCESS!
			if ( apassStatus == 1 )
			{
				Hide ();
			}
			else
			{
				if ( m_japaneseText)
					PresentError("auスマートパス非会員" ) ;
				else
					PresentError("non member" ) ;
			}

		}
		else
		{
			PresentError(GetErrorString(resultCode));
		}
	}

	private void OnLicenceTimeout()
	{
		if ( m_japaneseText )
			PresentError( "auスマートパス会員認証に失敗しました。再度お試しください。" ) ;
		else
			PresentError( "time out" ) ;
	}

	private void PresentError(string errorString)
	{
		// CheckLicence reverses these two roots on retry.
		m_checkingRoot.SetActive(false);
		m_failedRoot.SetActive(true);
		m_failedText.text = errorString;
	}

	private void CheckLicence(float delay)
	{
		m_checkingRoot.SetActive(true);
		m_failedRoot.SetActive(false);

		// Every current caller passes 0, so the check starts at once; a positive delay waits
		// through Timer.DelayedCall.
		if (delay > 0.0f)
		{
			Timer.DelayedCall(delay, () => {
				SmartPass.CheckLicence(OnLicenceRetrieved, OnLicenceTimeout);
			});
		}
		else
		{
			SmartPass.CheckLicence(OnLicenceRetrieved, OnLicenceTimeout);
		}
	}

	private void Hide()
	{
		GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.SectionSelect, 1.0f);
	}

	private string GetErrorString(int resultCode)
	{
		string str = string.Empty;

		// Codes are grouped by message; -7, -98, -99 and every unlisted code share the default
		// message.
		switch (resultCode)
		{
			case -93:
				{
					if ( m_japaneseText )
						str = "au IDの認証に失敗しました。au ID設定アプリが有効かご確認ください。";
					else
						str = "the au setting app has been made inavtive by the user";
				}
				break;

			case -5:
				{
					if ( m_japaneseText )
						str = "au Marketアプリが更新中のためauスマートパス会員認証に失敗しました。少し時間をおいてから再度お試しください。";
					else
						str = "market app is updating.  please wait and try again later";
				}
				break;

			case -1:
				{
					if ( m_japaneseText )
						str = "ネットワークに接続できないため、auスマートパス会員認証に失敗しました。通信可能な状態で再度お試しください。";
					else
						str = "can't connect to server.  please try again" ;
				}
				break;

			case -8:
				{
					if ( m_japaneseText )
						str = "アプリが最新のバージョンかご確認ください。";
					else
						str = "please check the latest version of the app???";
				}
				break;

			case -40:
			case -9:
			case -6:
			case -4:
			case -3:
			case -2:
				{
					if ( m_japaneseText )
						str = "アプリを終了します。" ;
					else
						str = "exit the app ???" ;
				}
				break;

			case -7:
			case -99:
			case -98:
			default:
				{
					if ( m_japaneseText )
						str = "auスマートパス会員認証に失敗しました。しばらくお待ちいただき再度お試しください。";
					else
						str = "smart pass member authentication failed.  please try again in a bit" ;
				}
				break;
		}

		// The code is appended to the message, e.g. -5 gives its message followed by (AL-5).
		return str + "(AL" + resultCode + ")";
	}
}
