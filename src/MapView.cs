/*
 * Runs the map-and-mode selection panel. The player picks one of three maps, can buy a locked map
 * with coins, and then picks one of four play modes before starting. Awake wires each button
 * through RegisterBtn and passes an index for the map, mode and unlock groups, so one handler
 * serves several buttons. Every choice is written straight into MapManager.Instance.currentMap,
 * which later handlers read, so a map is chosen before a mode is set on it and Play is pressed.
 * ShowScene and ShowType swap between the imgScene and imgType sub-screens, and Back walks that
 * order in reverse before returning to the car panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MapView:PanelBase<MapView>
{
    /// <summary>
    /// Map buttons whose index 0-2 is passed to SelectedMap and used to read
    /// MapManager.Instance.mapList.
    /// </summary>
    public Button btnMap0;
    public Button btnMap1;
    public Button btnMap2;
    public Button btnType0;
    public Button btnType1;
    public Button btnType2;
    public Button btnType3;
    public Button btnPlay;
    public Button btnNext;
    public Button btnBack;
    public Button btnLocked0;
    public Button btnLocked1;
    public Button btnLocked2;
    public Button btnGetFree;
    /// <summary>
    /// ShowScene indexes this array once per entry of mapList, so it must hold at least as many
    /// buttons as there are maps.
    /// </summary>
    public Button[] btnLockeds;

    public Image imgScene;
    public Image imgType;
    /// <summary>
    /// Highlight that is moved over the chosen map button. imgMapbg2 does the same for the chosen
    /// mode button.
    /// </summary>
    public Image imgMapbg;
    public Image imgMapbg2;
    public Text txtPlayerCoin;
    public Text txtPlayerTickets;
    /// <summary>
    /// Indexed per map in ShowScene, so it must hold an entry for each map in mapList.
    /// </summary>
    public Text[] txtMapPrices;
    /// <summary>
    /// UpdateTextScore writes only the first three entries, from Score0-Score2, so the fourth mode
    /// gets no score text.
    /// </summary>
    public Text[] txtTypeScores;
   
    public GameObject carContatiner;

    /// <summary>
    /// Loader object. Load sets the scene name on its LoadImg component and then activates it.
    /// </summary>
    public GameObject load;

    public override void Awake ()
    {
        base.Awake ();
        // The trailing int is handed to the handler on click, so btnMap1 calls SelectedMap(1).
        RegisterBtn(btnMap0,SelectedMap,0);
  
		RegisterBtn(btnMap1,SelectedMap,1);
		RegisterBtn(btnMap2,SelectedMap,2);
		RegisterBtn(btnType0,SelectedType,0);
		RegisterBtn(btnType1,SelectedType,1);
		RegisterBtn(btnType2,SelectedType,2);
		RegisterBtn(btnType3,SelectedType,3);

		RegisterBtn(btnPlay,OnBtnPlayClick);
		RegisterBtn(btnNext,OnBtnNextClick);
		RegisterBtn(btnBack,OnBtnBackClick);
		RegisterBtn(btnLocked0,UnLockedMap,0);
		RegisterBtn(btnLocked1,UnLockedMap,1);
		RegisterBtn(btnLocked2,UnLockedMap,2);
        RegisterBtn(btnGetFree, GameManager.GetFreeCoint);

	}

    private void OnBtnPlayClick()
    {
        SoundManager.Instance.PlayAudio("click");

        // Police is set from the chosen mode right before loading: on for mode One, off for the
        // others, whatever modes were picked before.
        if (MapManager.Instance.currentMap.type == Map.Type.One)
        {
            GameMgr.Instance.police = true;
        }
        else
        {
            GameMgr.Instance.police = false;
        }

        // Load is passed to GameManager.LoadGame as a callback and is not called here.
        GameManager.LoadGame(Load);
    }

    private void OnBtnNextClick()
    {
        SoundManager.Instance.PlayAudio("click");

        // Switches to the mode screen, refreshing the per-mode best scores, and then closes the
        // promo panel.
        ShowType();

        PopularizeView.Instance.HidePanel();
    }

    private void OnBtnBackClick()
    {
        SoundManager.Instance.PlayAudio("click");

        // From the mode screen, Back returns to the map screen. Only from the map screen does it
        // close this panel and reopen the car panel.
        if (imgType.gameObject.activeSelf)
        {
            imgScene.gameObject.SetActive(true);
            imgType.gameObject.SetActive(false);
        }
        else
        {
            HidePanel();

            CarsView.Instance.ShowPanel();
        }
    }

    void UnLockedMap(int i)
    {
        SoundManager.Instance.PlayAudio("click");

        // GetCoins receives the map price, and its bool result decides the unlock. When it returns
        // false, nothing changes and only the message is shown.
        if(PlayerManager.Instance.GetCoins(MapManager.Instance.mapList[i].Price))
        {
            // A bought map also becomes the current map, although the highlight stays where it
            // was.
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            MapManager.Instance.currentMap.Locked = false;

            // Hides the lock overlay of the bought map. Locked was just cleared, so SetActive
            // receives false. Indices outside 0-2 skip this step.
            if (i == 0)
            {
                btnLocked0.gameObject.SetActive(MapManager.Instance.mapList[i].Locked);
            }
            else if (i == 1)
            {
                btnLocked1.gameObject.SetActive(MapManager.Instance.mapList[i].Locked);
            }
            else if (i == 2)
            {
                btnLocked2.gameObject.SetActive(MapManager.Instance.mapList[i].Locked);
            }
                
            UpdateCoins();

        }
        else
        {
            MessageWindow.Instance.ShowMessage("NOT Enough Coins");
        }
    }

    void SelectedMap(int i)
    {
        SoundManager.Instance.PlayAudio("click");
        // A locked map cannot become current, and the message is the only effect.
        if (MapManager.Instance.mapList [i].Locked) 
        {
            MessageWindow.Instance.ShowMessage ("UnLocked");
        }
        else
        {
            MapManager.Instance.currentMap = MapManager.Instance.mapList[i];
            // Moves the highlight onto the pressed map button by copying that button's world
            // position.
            switch(i)
            {
                case 0:
			        imgMapbg.rectTransform.position = btnMap0.GetComponent<RectTransform>().position;
                    break;
                case 1:
                    imgMapbg.rectTransform.position = btnMap1.GetComponent<RectTransform>().position;
                    break;
                case 2:

                    imgMapbg.rectTransform.position = btnMap2.GetComponent<RectTransform>().position;
                    break;
            }
        }
					

    }

    void SelectedType(int i)
    {
        SoundManager.Instance.PlayAudio("click");
        // Indices outside 0-3 change nothing. Only case 0 sets police. OnBtnPlayClick sets it
        // again from the mode.
        switch(i)
        {
            case 0:
                imgMapbg2.rectTransform.position = btnType0.GetComponent<RectTransform>().position;
                MapManager.Instance.currentMap.type = Map.Type.One;
                GameMgr.Instance.police = true;
                break;
            case 1:
                imgMapbg2.rectTransform.position = btnType1.GetComponent<RectTransform>().position;
                MapManager.Instance.currentMap.type = Map.Type.Two;
                break;
            case 2:
                imgMapbg2.rectTransform.position = btnType2.GetComponent<RectTransform>().position;
                MapManager.Instance.currentMap.type = Map.Type.Timer;
                break;
            case 3:
                imgMapbg2.rectTransform.position = btnType3.GetComponent<RectTransform>().position;
                MapManager.Instance.currentMap.type = Map.Type.No;
                break;
        }
    }

    /// <summary>
    /// Hides the car container while this panel is up and clears police, so police stays off until
    /// mode 0 or Play sets it.
    /// </summary>
    public void ShowPanel()
    {
        UIGameObject.SetActive(true);

        carContatiner.SetActive(false);

        UpdateCoins();

        GameMgr.Instance.police = false;
    }

    /// <summary>
    /// Reverses ShowPanel's visibility by restoring the car container, and also closes the promo
    /// panel.
    /// </summary>
    public void HidePanel()
    {
        UIGameObject.SetActive(false);

        carContatiner.SetActive(true);

        PopularizeView.Instance.HidePanel();

    }

    public void ShowScene()
    {
        UpdateCoins ();

        // With three maps, indices 0-2 of btnLockeds and txtMapPrices are read, and each lock
        // overlay mirrors that map's Locked flag.
        for (int i = 0; i < MapManager.Instance.mapList.Count; i++)
        {
            btnLockeds [i].gameObject.SetActive (MapManager.Instance.mapList [i].Locked);

            txtMapPrices [i].text = MapManager.Instance.mapList [i].Price.ToString ();
        }

        // Always opens on the map screen, never on the mode screen.
        imgScene.gameObject.SetActive(true);
        imgType.gameObject.SetActive(false);
    }

    public void ShowType()
    {
        UpdateTextScore();
        imgType.gameObject.SetActive(true);
        imgScene.gameObject.SetActive(false);
    }

    public void UpdateCoins ()
    {
        txtPlayerCoin.text = PlayerManager.Instance.Coins.ToString ();
        txtPlayerTickets.text = PlayerManager.Instance.Tickets.ToString ();
    }

    void UpdateTextScore()
    {
        txtTypeScores[0].text = PlayerManager.Instance.Score0.ToString();
        txtTypeScores[1].text = PlayerManager.Instance.Score1.ToString();
        txtTypeScores[2].text = PlayerManager.Instance.Score2.ToString();
    }

    private void Load()
    {
        // The scene name is "Play" followed by the current map's Id, so an Id of 2 gives "Play2".
        load.GetComponent<LoadImg>().scene = "Play" + MapManager.Instance.currentMap.Id;

        load.gameObject.SetActive(true);
    }
}
