/*
 * Manages the game-over panel. ShowPanel hides the in-game panels, shows the crash image and
 * starts a coroutine that freezes time two seconds later, and HidePanel stops that coroutine.
 * Buttons either swap sub-images inside the panel, reload scenes, or set the static GameMgr.bp
 * before loading the garage scene, so that MenuView.ShowPanel there knows which panel to open.
 * UpdateOverInfo fills in the result texts. Score picks the stored best score for the current
 * mode, which the leaderboard buttons here and in PauseView send.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OverView:PanelBase<OverView>
{
    public Button btnCancel;
    public Button btnFree;

    public Button btnRank;
    public Button btnMenu;
    public Button btnRestart;
    public Button btnLevel;

    public Button btnGame1;
    public Button btnGame2;

    public Button btnRate;
    public Button btnShare;
    public Button btnClose;

    public Button btnGarageGift;
    public Button btnGarageNextCar;
    public Button btnGarageUpCar;

    public Image imgCrashed;
    public Image imgOver;
    public Image imgCarUp;
    public Image imgBroken;

    public Text txtScore;
    public Text txtCoins;
    public Text txtHightScore;
    public Text txtDistance;
    public Text txtMiss;
    public Text txtHighSpeed;



    public override void Awake ()
    {
        base.Awake ();

        RegisterBtn(btnCancel,OnBtnCancelClick);
        RegisterBtn(btnFree,GameManager.GetFreeCoint);
		RegisterBtn(btnRank,()=>{GameManager.ShowLeaderboardsRequested(Score(), 1);});
		// Loads build index 0 directly, without setting bp.
		RegisterBtn(btnMenu,()=>{SceneManager.LoadScene(0);});
		RegisterBtn(btnLevel,()=>{GameManager.ShowAchievementsRequested(Score());});
		RegisterBtn(btnRestart,()=>{GameMgr.Instance.StartGame();} );
		RegisterBtn(btnRate,GameManager.RateGame);
		RegisterBtn(btnShare,GameManager.ShareOther);
        RegisterBtn(btnGame1,OnBtnGameClick,1);
        RegisterBtn(btnGame2,OnBtnGameClick,2);
        
		RegisterBtn(btnClose,OnBtnCloseClick);
        RegisterBtn(btnClose,()=>{GameMgr.bp = BackPanel.Cars;OnBtnCloseClick();});

        // Each garage button records a different BackPanel value first, because that static field
        // survives the scene load and decides what the garage shows.
        RegisterBtn(btnGarageGift,()=>
            {
                GameMgr.bp = BackPanel.Gift;
                SceneManager.LoadScene("Garage");
            }
        );

        RegisterBtn(btnGarageNextCar,()=>
            {
                GameMgr.bp = BackPanel.NextCar;
                SceneManager.LoadScene("Garage");
            }
        );

        RegisterBtn(btnGarageUpCar,()=>
            {
                GameMgr.bp = BackPanel.CarUP;
                SceneManager.LoadScene("Garage");
            }
        );
    }

    void OnBtnGameClick(int id)
    {
        switch (id) 
        {
            case 1:
                GameManager.OpenDownload("com.street.racing.car.traffic.speed.obdelin");
                break;
            case 2:
                GameManager.OpenDownload("com.racing.moto.fever.obdelin");
                break;
        }
    }

    /// <summary>
    /// Moves from the crash image to the result image.
    /// </summary>
    void OnBtnCancelClick()
    {
        imgCrashed.gameObject.SetActive(false);
        imgOver.gameObject.SetActive(true);
    }

    void OnBtnCloseClick()
    {
        imgCarUp.gameObject.SetActive(false);
        imgOver.gameObject.SetActive(true);
    }

    public void HidePanel()
    {
        // Stops a pending freeze. A freeze that already ran leaves timeScale at 0.
        StartCoroutineShow(false);

		this.UIGameObject.SetActive(false);

    }

    public void ShowPanel()
    {
        GameView.Instance.HidePanel();
        GameInfoView.Instance.HidePanel();

        this.UIGameObject.SetActive(true);

        imgCrashed.gameObject.SetActive (true);

        StartCoroutineShow(true);

    }

    private void StartCoroutineShow(bool show)
    {
        if (show) {
            StartCoroutine ("Show");

        } else {
            StopCoroutine ("Show");
        }
    }

    IEnumerator Show()
    {
        // WaitForSeconds uses scaled time, so this delay only passes while timeScale is above
        // zero. Setting 0 afterwards stops scaled time for the whole game.
        yield return new WaitForSeconds (2f);

        Time.timeScale = 0;
    }

    /// <summary>
    /// Opens the panel straight on the result image and freezes time at once, skipping the crash
    /// image and the delayed coroutine.
    /// </summary>
    public void Show2()
    {
        this.UIGameObject.gameObject.SetActive (true);

        imgBroken.gameObject.SetActive (false);

        imgOver.gameObject.SetActive (true);

        Time.timeScale = 0;
    }

    // 更新游戏Over界面UI
    public void UpdateOverInfo(int score,int coins,int hightScore,float dis,float miss,float highSpeed)
    {
        txtScore.text = score+"";
        txtCoins.text = coins + "";
        txtHightScore.text = hightScore + "";
        // Distance and top speed are rounded to one decimal, so 12.345 shows as 12.3. Miss is
        // printed unrounded.
        txtDistance.text = System.Math.Round(dis,1)+"";
        txtMiss.text = miss.ToString();
        txtHighSpeed.text = System.Math.Round(highSpeed,1)+"";
    }

    public int Score()
    {
        // Stays -1 for any mode not listed, such as Map.Type.No.
        int score = -1;
        switch (MapManager.Instance.currentMap.type)
        {
            case Map.Type.One:
                score = PlayerManager.Instance.Score0;
                break;
            case Map.Type.Two:
                score = PlayerManager.Instance.Score1;
                break;
            case Map.Type.Timer:
                score = PlayerManager.Instance.Score2;
                break;
            default:
                break;

        }
        return score;
    }
}
