/*
 * Reports scores and achievement progress to Google Play Games through Unity's Social API. Start
 * stores the instance in the static socialAndroid field and activates the platform before any
 * request is made. Each request first records its input and a showType in fields. If the player is
 * signed in, it proceeds at once; otherwise it calls Authenticate, and SignInCallback later reads
 * showType to resume the score or achievement path. Both paths end by opening the matching
 * platform UI.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class SocialAndroid : MonoBehaviour
{
    public static SocialAndroid socialAndroid = null;
    public int tmpscore;
    public int tmptype;
    public int cjmaxLevel;

    /// <summary>
    /// 显示类型不一样
    /// 0  1
    /// </summary>
    public int showType;

    private static Action<bool> jr;
    void Start()
    {
        socialAndroid = this;
        SetPlayGame();
    }

    public void SetPlayGame()
    {
        // Builds a default configuration. InitializeInstance must run before Activate, which makes
        // Play Games the provider behind the Social calls below.
        var build = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.InitializeInstance(build);
        // recommend to run at app start
        PlayGamesPlatform.Activate();
    }

    public void SignInCallback(bool success)
    {
        // A failed sign-in does nothing, so the request held in the fields is dropped until the
        // next request.
        if (success)
        {
            if(this.showType== 0)
            {
                submitScorex();
            }
            else
            {
                this.SubmitAchievementE();
            }
           

        }
    }

    public void SignIn()
    {
        Debug.Log("clicked:SignIn");
        PlayGamesPlatform.Instance.Authenticate(SignInCallback);
    }


    /// <summary>
    /// 上传总币数
    /// </summary>
    /// <param name="score"></param>
    /// <param name="gpgid"></param>
    public void DoPostScore(int score, string gpgid)
    {
        // The leaderboard UI is opened in this callback whether or not the report succeeded.
        Social.ReportScore(score, gpgid, (bool success) =>
        {
            DoLeaderboardUI();
        });
    }

    public void DoLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    /// <param name="gpdid"></param>
    /// <param name="score"></param>
    public void DoAchievementUnlock(string gpdid, float score)
    {
        Social.ReportProgress(gpdid, score, (success) => { });
    }

    public void DoAchievementUI()
    {
        Social.ShowAchievementsUI();

    }

    /// <summary>
    /// 0 上传排行榜分数
    /// </summary>
    /// <param name="maxlevel"></param>
    /// <param name="type"></param>
    public void ShowLeaderboardsRequested(int maxlevel, int type)
    {
        // The fields are set before authenticating because SignInCallback receives only the
        // success flag and reads them afterwards.
        this.showType = 0;
        tmpscore = maxlevel;
        tmptype = type;
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback);
        }
        else
        {
            submitScorex();
        }
    }

    private void submitScorex()
    {
        // Only type 1 posts a score; any other type sends no report and opens no UI.
        switch (tmptype)
        {
            case 1:
                DoPostScore(tmpscore, "LEADERBOARD_ID");
                break;

        }
    }

    public void ShowAchievementsRequested(int maxLevel)
    {
        this.showType = 1;
        this.cjmaxLevel = maxLevel;
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            PlayGamesPlatform.Instance.Authenticate(SignInCallback);
        }
        else
        {
            SubmitAchievementE();
        }
    }

    public void SubmitAchievementE()
    {
        // The checks are independent and strictly greater-than, so every passed threshold is
        // reported. For cjmaxLevel 25, IDs 1 and 2 each get 25 as progress and the rest are
        // skipped. The achievements UI opens even at level 10 or below.
        if (this.cjmaxLevel > 10)
        {
            this.DoAchievementUnlock("ACHIEVEMENT_ID_1", this.cjmaxLevel);
        }

        if (this.cjmaxLevel > 20)
        {
            this.DoAchievementUnlock("ACHIEVEMENT_ID_2", this.cjmaxLevel);
        }

        if (this.cjmaxLevel > 30)
        {
            this.DoAchievementUnlock("ACHIEVEMENT_ID_3", this.cjmaxLevel);
        }

        if (this.cjmaxLevel > 50)
        {
            this.DoAchievementUnlock("ACHIEVEMENT_ID_4", this.cjmaxLevel);
        }

        if (this.cjmaxLevel > 70)
        {
            this.DoAchievementUnlock("ACHIEVEMENT_ID_5", this.cjmaxLevel);
        }
        DoAchievementUI();
    }
}
