/*
 * Splash screen that fades the UI up on Show. After five seconds, or sooner through Skip, it fades
 * down to section select and starts the "Music" playlist. m_hiding makes that transition run once
 * per Show.
 */
using UnityEngine;
using UnityEngine.UI;

public class CompanySplashScreen : GameScreen
{
    [SerializeField] private RectTransform m_alvivikImage;
    [SerializeField] private Text m_demoText;

    private bool m_hiding;

    public override void Show()
    {
        GameController.Instance.UIController.FadeUpUI(null);
        m_hiding = false;
        m_demoText.gameObject.SetActive(false);

        Timer.DelayedCall(5f, Skip);

    }

    private void HideScreen()
    {
        if (m_hiding == false)
        {
            GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.SectionSelect);
            DarkTonic.MasterAudio.MasterAudio.OnlyPlaylistController.StartPlaylist("Music");
            m_hiding = true;
        }
    }

    public void Skip() {
        HideScreen();
    }
}
