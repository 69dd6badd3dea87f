/*
 * Quit ends the application, Stay hides the panel, and each game button opens a store page through
 * GameManager.OpenDownload with an id from AdsIds. ShowPanel and ShowPanelAndMore both go through
 * Show, which activates the panel and shows or hides the three game buttons and the developer
 * button together.
 */
using UnityEngine;
using UnityEngine.UI;

// The exit panel (quit or stay), with the developer's other games when opened through More.
public class ShareView : PanelBase<ShareView>
{
	public Button btnQuit;

	public Button btnStay;

	public Button btnGame1;

	public Button btnGame2;

	public Button btnGame5;

	public Button btnDeveloper;

	public override void Awake()
	{
		base.Awake();
		RegisterBtn(btnQuit, Application.Quit);
		RegisterBtn(btnStay, Hide);
		RegisterBtn(btnGame1, GameManager.OpenDownload, AdsIds.game1);
		RegisterBtn(btnGame2, GameManager.OpenDownload, AdsIds.game2);
		RegisterBtn(btnGame5, GameManager.OpenDownload, AdsIds.game5);
		RegisterBtn(btnDeveloper, () => Application.OpenURL("market://search?q=pub:" + AdsIds.developer));
	}

	public void ShowPanel()
	{
		Show(false);
	}

	public void ShowPanelAndMore()
	{
		Show(true);
	}

	private void Show(bool more)
	{
		UIGameObject.SetActive(true);
		btnGame1.gameObject.SetActive(more);
		btnGame2.gameObject.SetActive(more);
		btnGame5.gameObject.SetActive(more);
		btnDeveloper.gameObject.SetActive(more);
	}
}
