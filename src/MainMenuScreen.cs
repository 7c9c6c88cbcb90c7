/*
 * Fades the UI up over one second when shown. LoadLevel fades it down and then asks the loading
 * controller to load the given scene index.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenuScreen : GameScreen
{
	public override void Show()
	{
		GameController.Instance.UIController.FadeUpUI(null, 1f);
	}
	
	public void LoadLevel(int sceneIndex)
	{
		GameController.Instance.UIController.FadeDownUI(
			()=>
			{
				GameController.Instance.LoadingController.Load(sceneIndex);
			}
			, 1f);
	}
}
