/*
 * Gives the views one Player's coins, tickets, ad and gift flags and best scores, and each
 * property reads and writes that Player directly. Each new manager replaces the static Instance.
 * The score setters can only raise a score, and MaxScore is the best of the three modes. GetCoins
 * and GetTickets take the amount only when the balance covers it, and return whether they did.
 */
using System;

// The player's progress (Player) as the views use it.
public class PlayerManager
{
	public static PlayerManager Instance;

	private Player player = new Player();

	public PlayerManager()
	{
		Instance = this;
	}

	public int Coins
	{
		get
		{
			return player.Coins;
		}
		set
		{
			player.Coins = value;
		}
	}

	public int Tickets
	{
		get
		{
			return player.Tickets;
		}
		set
		{
			player.Tickets = value;
		}
	}

	public bool RemoveAds
	{
		get
		{
			return player.RemoveAds;
		}
		set
		{
			player.RemoveAds = value;
		}
	}

	public bool Gift0
	{
		get
		{
			return player.Gift0;
		}
		set
		{
			player.Gift0 = value;
		}
	}

	public bool Gift1
	{
		get
		{
			return player.Gift1;
		}
		set
		{
			player.Gift1 = value;
		}
	}

	public bool Gift2
	{
		get
		{
			return player.Gift2;
		}
		set
		{
			player.Gift2 = value;
		}
	}

	// The best score of each mode: a lower one leaves it.
	public int Score0
	{
		get
		{
			return player.Score0;
		}
		set
		{
			player.Score0 = Math.Max(value, player.Score0);
		}
	}

	public int Score1
	{
		get
		{
			return player.Score1;
		}
		set
		{
			player.Score1 = Math.Max(value, player.Score1);
		}
	}

	public int Score2
	{
		get
		{
			return player.Score2;
		}
		set
		{
			player.Score2 = Math.Max(value, player.Score2);
		}
	}

	public int MaxScore
	{
		get
		{
			return Math.Max(Score0, Math.Max(Score1, Score2));
		}
	}

	public void AddCoins(int n)
	{
		Coins += n;
	}

	public void AddTickets(int n)
	{
		Tickets += n;
	}

	// Spends n only when there are enough.
	public bool GetCoins(int n)
	{
		// An amount equal to the balance succeeds and leaves 0: with 3000 coins, spending 3000
		// returns true, but spending 3001 returns false and changes nothing.
		if (Coins < n)
		{
			return false;
		}
		Coins -= n;
		return true;
	}

	public bool GetTickets(int n)
	{
		if (Tickets < n)
		{
			return false;
		}
		Tickets -= n;
		return true;
	}
}
