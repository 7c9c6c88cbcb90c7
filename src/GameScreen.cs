using UnityEngine;

/// <summary>
/// Base of the screens that UIController shows one at a time. A screen that does nothing more
/// than appear fades the UI up.
/// </summary>
public class GameScreen : MonoBehaviour
{
	public virtual void Show()
	{
		GameController.Instance.UIController.FadeUpUI();
	}
}
