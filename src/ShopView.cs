/*
 * Each product button is registered with Buy and its StoreClass id; Buy plays a click and hands
 * the id to StoreClass.storeClass.DoIapPurchase, which decides what happens next. The two show
 * methods activate the panel and show one of imgNomal or imgSpecial while hiding the other, so
 * only one page is visible at a time.
 */
using UnityEngine;
using UnityEngine.UI;

// The shop: the diamond packs (normal page) and the gifts (special page), bought through StoreClass.
public class ShopView : PanelBase<ShopView>
{
	public Button btnClose;

	public Button btnDiamonds30;

	public Button btnDiamonds65;

	public Button btnDiamonds100;

	public Button btnDiamonds165;

	public Button btnDiamonds255;

	public Button btnDiamonds520;

	public Button btnDiamonds888;

	public Button btnDiamonds1800;

	public Button btnGift1;

	public Button btnGift2;

	public Button btnGift3;

	public Image imgNomal;

	public Image imgSpecial;

	public override void Awake()
	{
		base.Awake();
		RegisterBtn(btnClose, HidePanel);
		RegisterBtn(btnDiamonds30, Buy, StoreClass.diamonds30);
		RegisterBtn(btnDiamonds65, Buy, StoreClass.diamonds65);
		RegisterBtn(btnDiamonds100, Buy, StoreClass.diamonds100);
		RegisterBtn(btnDiamonds165, Buy, StoreClass.diamonds165);
		RegisterBtn(btnDiamonds255, Buy, StoreClass.diamonds255);
		RegisterBtn(btnDiamonds520, Buy, StoreClass.diamonds520);
		RegisterBtn(btnDiamonds888, Buy, StoreClass.diamonds888);
		RegisterBtn(btnDiamonds1800, Buy, StoreClass.diamonds1800);
		RegisterBtn(btnGift1, Buy, StoreClass.gift1);
		RegisterBtn(btnGift2, Buy, StoreClass.gift2);
		RegisterBtn(btnGift3, Buy, StoreClass.gift3);
	}

	private void Buy(string id)
	{
		SoundManager.Instance.PlayAudio("click");
		StoreClass.storeClass.DoIapPurchase(id);
	}

	// The shop has one normal page: page is always 0.
	public void ShowShopNomalPanel(int page)
	{
		UIGameObject.SetActive(true);
		imgNomal.gameObject.SetActive(true);
		imgSpecial.gameObject.SetActive(false);
	}

	public void ShowShopimgSpecialPanel()
	{
		UIGameObject.SetActive(true);
		imgNomal.gameObject.SetActive(false);
		imgSpecial.gameObject.SetActive(true);
	}

	/// <summary>
	/// Used by the close button; it leaves the page images as they are, and each show method sets
	/// both again on the next opening.
	/// </summary>
	public void HidePanel()
	{
		UIGameObject.SetActive(false);
	}
}
