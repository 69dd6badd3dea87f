/*
 * Shows a promo popup for another game, chosen at random from the parallel sprite arrays icons and
 * xcs. ShowPanel raises GameMgr.Instance.tgcount on every call, so the popup appears only on the
 * first three calls. The download button opens a fixed package chosen by the stored index, and
 * indices above 2 open nothing.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopularizeView:PanelBase<PopularizeView>
{
    public Button btnClose;
    public Button btnGame3;

    public Image TGIcon;
    public Image TGXc;
    public int index;

    public Sprite[] icons;
    public Sprite[] xcs;

    public string[] tgNane;

    public override void Awake ()
    {
        base.Awake ();

        RegisterBtn(btnClose,()=>{SoundManager.Instance.PlayAudio("click"); HidePanel();});

        RegisterBtn(btnGame3,OpenDownLoad);
    }

    public void ShowPanel()
    {
        GameMgr.Instance.tgcount+=1;

        // The count is raised before this check, so the fourth call and every later one return
        // without showing anything.
        if (GameMgr.Instance.tgcount > 3) 
        {
            return;
        }

        // Random.Range with int bounds excludes the maximum and yields 0 to icons.Length-1, so xcs
        // must hold at least as many sprites as icons.
        index = UnityEngine.Random.Range(0, icons.Length);

        TGIcon.sprite = icons [index];
        TGXc.sprite = xcs [index];

        UIGameObject.SetActive (true);
    }

    void OpenDownLoad()
    {
        SoundManager.Instance.PlayAudio("click");

        switch (index) {

            case 0:

                GameManager.OpenDownload("com.street.racing.car.traffic.speed.obdelin");

                break;
            case 1:

                GameManager.OpenDownload("com.racing.moto.fever.obdelin");

                break;
            case 2:

                GameManager.OpenDownload("com.racing.car.driving.city.obdelin");

                break;

        }

    }

    public void HidePanel()
    {
        this.UIGameObject.SetActive(false);
    }
}
