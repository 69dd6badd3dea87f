/*
 * Keeps the player's saved progress in fields, loading each from the PreviewLabs PlayerPrefs store
 * in the constructor with a default for a first run. Each property setter updates its field and
 * writes the new value back under its key. Per-level best times and stars are not cached; they are
 * read and written directly, with the level number appended to the key. Only the Coins setter
 * flushes right away.
 */
using PreviewLabs;

public class Player
{

    public const string STR_LEVEL = "STR_LEVEL";
    public const string STR_BESTTIME = "STR_BESTTIME";
    public const string STR_STAR = "STR_STAR";
    public const string STR_COINS = "STR_COINS";
    public const string STR_SGIN = "STR_SGIN";
    public const string STR_TICKETS = "STR_TICKETS";

    public const string STR_YEAR = "STR_YEAR";
    public const string STR_MOU = "STR_MOU";
    public const string STR_DAY = "STR_DAY";
    public const string STR_HOU = "STR_HOU";
    public const string STR_MIN = "STR_MIN";
    public const string STR_SCE = "STR_SCE";

    public const string STR_TYPESCORE = "STR_TYPESCORE";

    public const string STR_REMOVE_ADS = "STR_REMOVE_ADS";

    public const string STR_GIFT0 = "STR_GIFT0";
    public const string STR_GIFT1 = "STR_GIFT1";
    public const string STR_GIFT2 = "STR_GIFT2";

    bool removeAds;

    bool gift0;
    bool gift1;
    bool gift2;

    /// <summary>
    /// curLevel and life are plain fields: changing them is never saved.
    /// </summary>
    public int curLevel = 1;

    public int life;

    int coins;
    int signDay;
    int tickets;

    int score0;
    int score1;
    int score2;

    /// <summary>
    /// On a first run with nothing stored, the player starts with 1000 coins and 10 tickets; sign
    /// day and scores start at 0, and gifts and ad removal at false.
    /// </summary>
    public Player()
    {
        coins = PlayerPrefs.GetInt(STR_COINS, 1000);
        signDay = PlayerPrefs.GetInt(STR_SGIN, 0);
        tickets = PlayerPrefs.GetInt(STR_TICKETS, 10);

        // The index is appended to the key, so score 0 is stored under "STR_TYPESCORE0".
        score0 = PlayerPrefs.GetInt(STR_TYPESCORE + 0, 0);
        score1 = PlayerPrefs.GetInt(STR_TYPESCORE + 1, 0);
        score2 = PlayerPrefs.GetInt(STR_TYPESCORE + 2, 0);

        gift0 = PlayerPrefs.GetBool(STR_GIFT0, false);
        gift1 = PlayerPrefs.GetBool(STR_GIFT1, false);
        gift2 = PlayerPrefs.GetBool(STR_GIFT2, false);

        removeAds = PlayerPrefs.GetBool(STR_REMOVE_ADS, false);
    }

    public int Tickets
    {
        get
        {
            return tickets;
        }
        set
        {
            tickets = value;
            PlayerPrefs.SetInt(STR_TICKETS, tickets);
        }
    }

    public bool RemoveAds
    {
        get
        {
            return removeAds;
        }
        set
        {
            removeAds = value;
            PlayerPrefs.SetBool(STR_REMOVE_ADS, value);
        }
    }

    public bool Gift0
    {
        get
        {
            return gift0;
        }
        set
        {
            gift0 = value;
            PlayerPrefs.SetBool(STR_GIFT0, value);
        }
    }

    public bool Gift1
    {
        get
        {
            return gift1;
        }
        set
        {
            gift1 = value;
            PlayerPrefs.SetBool(STR_GIFT1, value);
        }
    }

    public bool Gift2
    {
        get
        {
            return gift2;
        }
        set
        {
            gift2 = value;
            PlayerPrefs.SetBool(STR_GIFT2, value);
        }
    }

    /// <summary>
    /// The score setters overwrite whatever is stored, even a higher value, unlike SetStars and
    /// SetBestTime, which keep the better result.
    /// </summary>
    public int Score0
    {
        get
        {
            return score0;
        }
        set
        {
            score0 = value;
            PlayerPrefs.SetInt(STR_TYPESCORE + 0, value);
        }
    }

    public int Score1
    {
        get
        {
            return score1;
        }
        set
        {
            score1 = value;
            PlayerPrefs.SetInt(STR_TYPESCORE + 1, value);
        }
    }

    public int Score2
    {
        get
        {
            return score2;
        }
        set
        {
            score2 = value;
            PlayerPrefs.SetInt(STR_TYPESCORE + 2, value);
        }
    }

    public int Coins
    {
        get
        {
            return coins;
        }
        set
        {
            coins = value;

            PlayerPrefs.SetInt(STR_COINS, value);
            // Coins is flushed straight away; the rest is flushed when the game closes or pauses.
            PlayerPrefs.Flush();
        }
    }


    public void SetBestTime(float t, int level)
    {
        // With nothing saved, the comparison is against float.MaxValue, so the first time is
        // always stored. For example, 42.5 is saved, and a later 50 is then ignored.
        float lastTime = PlayerPrefs.GetFloat(STR_BESTTIME + level, float.MaxValue);

        if (t < lastTime)
        {
            PlayerPrefs.SetFloat(STR_BESTTIME + level, t);
        }
    }

    /// <summary>
    /// Returns 0 when no time is saved, so a 0 here means the level has no record rather than an
    /// instant finish.
    /// </summary>
    public float GetBestTime(int level)
    {
        return PlayerPrefs.GetFloat(STR_BESTTIME + level, 0);
    }

    public void SetStars(int star, int level)
    {
        // Stars can only go up: with 2 stored, SetStars(1) changes nothing, while SetStars(3)
        // stores 3.
        int lastStar = PlayerPrefs.GetInt(STR_STAR + level, 0);

        if (star > lastStar)
        {
            PlayerPrefs.SetInt(STR_STAR + level, star);
        }
    }

    public int GetStars(int level)
    {
        return PlayerPrefs.GetInt(STR_STAR + level, 0);
    }
}
