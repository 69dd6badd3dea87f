/*
 * Routes game-state changes and platform actions through static calls. Each state method stores a
 * new value in GameR.gameState and logs it. It then either runs the given callback directly or
 * hands it to AdsManager.ShowFullAds, depending on PlayerManager.Instance.RemoveAds. Rating,
 * sharing, downloads, leaderboards and achievements are passed to U3dCall with their arguments
 * unchanged. The state is set before any ad or callback runs, so code reached from the callback
 * already sees the new state.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class GameManager {
    public static void SetGameState(GameStateRALMEVEL gs)
    {
        GameR.gameState = gs;
    }
    public static void SetPackage(string pn)
    {
        GameR.packageName = pn;
    }
    public static bool CheckPackage()
    {
        return U3dCall.CheckPackage();
    }

    public static void RateGame()
    {
        U3dCall.RateGame();
    }

    public static void ShareOther()
    {

        U3dCall.ShareOther();
    }

    public static void OpenDownload(string pName)
    {

        U3dCall.OpenDownload(pName);
    }

    public static void ShowLeaderboardsRequested(int maxlevel, int type)
    {
        U3dCall.ShowLeaderboardsRequested(maxlevel, type);
    }

    public static void ShowAchievementsRequested(int maxlevel)
    {
        U3dCall.ShowAchievementsRequested(maxlevel);
    }

    public static void GameStart()
    {
        SetGameState(GameStateRALMEVEL.MENU);
        Debug.Log("RALMEVEL++GameStart");
    }

    /// <summary>
    /// When RemoveAds is true, the callback runs at once (a null callback is skipped) and the
    /// method returns before the banner call. Otherwise the callback goes to ShowFullAds and the
    /// banner is hidden afterwards.
    /// </summary>
    public static void LoadGame(Action action)//El juego comienza
    {
        SetGameState(GameStateRALMEVEL.GAMEPLAY);
        Debug.Log("RALMEVEL++LoadGame");
        if (PlayerManager.Instance.RemoveAds)
        {
            if (action != null)
            {
                action();
            }
            return;
        }
        AdsManager.ShowFullAds(action);
        AdsManager.HideBanner();
    }
    /// <summary>
    /// Uses the same ad gate as LoadGame but leaves the banner as it is.
    /// </summary>
    public static void GamePause(Action action)//Ventanas emergentes
    {
        SetGameState(GameStateRALMEVEL.PAUSE);
        Debug.Log("RALMEVEL++GamePause");
        if (PlayerManager.Instance.RemoveAds)
        {
            if (action != null)
            {
                action();
            }
            return;
        }
        AdsManager.ShowFullAds(action);
    }

    public static void GameOver(Action action)//Todo el juego está terminado
    {
        SetGameState(GameStateRALMEVEL.GAMEOVER);
        Debug.Log("RALMEVEL++GameOver");
        if (PlayerManager.Instance.RemoveAds)
        {
            if (action != null)
            {
                action();
            }
            return;
        }
        AdsManager.ShowFullAds(action);
    }

    /// <summary>
    /// Skips the ad gate entirely: the callback is invoked directly, whatever RemoveAds holds.
    /// </summary>
    public static void ExitMenu(Action action)
    {
        SetGameState(GameStateRALMEVEL.MENU);
        Debug.Log("RALMEVEL++ExitMenu");
        action();
    }

    public static void ExitGame(Action action)
    {
        SetGameState(GameStateRALMEVEL.EXIT);
        Debug.Log("RALMEVEL++ExitGame");
        if (PlayerManager.Instance.RemoveAds)
        {
            if (action != null)
            {
                action();
            }
            return;
        }
        AdsManager.ShowFullAds(action);
    }

    /// <summary>
    /// Changes no game state; it only logs and defers to AdsManager.GetFreeCoins.
    /// </summary>
    public static void GetFreeCoint()
    {
        Debug.Log("RALMEVEL++GetFreeCoint");
        AdsManager.GetFreeCoins();
    }
}
