/*
 * Runs the main menu panel. Awake wires the buttons and initialises the shared MessageWindow, and
 * Start shows the right panel and resets the time scale. ShowPanel reads the static GameMgr.bp,
 * which other panels set before loading a scene, to reopen either this menu or the car panel.
 * Depending on bp it can also advance to the next car or open the shop's special panel first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuView:PanelBase<MenuView>
{
    public MessageWindow messageWindow;
    public Button btnMore;
    public Button btnPlay;
    public Button btnExit;
    public Button btnGame1;
    public Button btnGame2;
    public Button btnRank;
    public Button btnLevel;

    public override void Awake ()
    {
        base.Awake ();


        RegisterBtn(btnMore,OnBtnMoreClick);
		RegisterBtn(btnPlay,OnBtnPlayClick);
		RegisterBtn(btnExit,OnBtnExitClick);
        RegisterBtn(btnGame1,OnBtnGameClick,1);
        RegisterBtn(btnGame2,OnBtnGameClick,2);
        RegisterBtn(btnRank,OnBtnRankClick);
        RegisterBtn(btnLevel,OnBtnLevelClick);

        // Init sets MessageWindow.Instance, so other panels can show messages only after this
        // Awake has run.
        messageWindow.Init();

    }

    void Start()
    {
        ShowPanel();

        // Restores normal time, because OverView and PauseView set timeScale to 0 and a static
        // time scale carries over when a scene loads.
        Time.timeScale = 1;
    }

    void OnBtnMoreClick()
    {
        ShareView.Instance.ShowPanelAndMore();
    }

    void OnBtnGameClick(int id)
    {
        SoundManager.Instance.PlayAudio("click");

        switch (id) 
        {

            case 1:
                // Each id opens the download page for a fixed package name. Ids other than 1 and 2
                // do nothing.
                GameManager.OpenDownload("com.street.racing.car.traffic.speed.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.moto.fever.obdelin");
                break;
        }
    }

    void OnBtnPlayClick()
    {
        SoundManager.Instance.PlayAudio("click");

        // Only the first three presses raise showGiftNum. Both branches open the car panel and
        // hide this menu.
        if (GameMgr.Instance.showGiftNum < 3)
        {
            UIGameObject.SetActive(false);

            GameMgr.Instance.showGiftNum++;

            CarsView.Instance.ShowPanel();

            this.UIGameObject.SetActive(false);

        }
        else
        {
            CarsView.Instance.ShowPanel();

            this.UIGameObject.SetActive(false);

        }

    }

    void OnBtnExitClick()
    {
        SoundManager.Instance.PlayAudio("click");
        GameManager.ExitGame(ShareView.Instance.ShowPanel);
    }

    void OnBtnRankClick()
    {
        SoundManager.Instance.PlayAudio("click");
        // Sends the player's best overall score together with the constant 1.
        GameManager.ShowLeaderboardsRequested(PlayerManager.Instance.MaxScore, 1);
    }

    void OnBtnLevelClick()
    {
        SoundManager.Instance.PlayAudio("click");
        GameManager.ShowAchievementsRequested(PlayerManager.Instance.MaxScore);
    }

    public void ShowPanel()
    {
        // GameStart runs for every bp value.
        switch (GameMgr.bp)
        {
            case BackPanel.Normal:
                this.UIGameObject.SetActive(true);
                break;
            case BackPanel.Cars:
                CarsView.Instance.ShowPanel();
                break;
            case BackPanel.NextCar:
                // NextCar replaces the current car with GetNextCar's result before the car panel
                // opens.
                CarManager.Instance.currentCar = CarManager.Instance.GetNextCar();
                CarsView.Instance.ShowPanel();
                break;
            case BackPanel.CarUP:
                CarsView.Instance.ShowPanel();
                break;
            case BackPanel.Gift:
                CarsView.Instance.ShowPanel();
                // Gift opens the car panel and then the shop's special panel on top of it.
                PanelBase<ShopView>.Instance.ShowShopimgSpecialPanel();
                break;
        }

        GameManager.GameStart();
    }
}
