using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Overrides the GameInterface coin callback, with behavior chosen by the active scene.
/// </summary>
public class GameInterfaceImp : GameInterface{

	/// <summary>
	/// 增加金币的回调方法.
	/// </summary>
	/// <param name="coins">金币的个数.</param>
	public override void AddCoins(int coins){
		// Outside the Garage scene, it hides the OverView panel and resumes the game.
		if (SceneManager.GetActiveScene ().name != "Garage") {
			PanelBase<OverView>.Instance.HidePanel ();
			GameMgr.Instance.CotinueGame ();
		} else {
			// In the Garage, it credits 1500 coins, then refreshes both views' coin displays.
			PlayerManager.Instance.AddCoins (1500);
			MessageWindow.Instance.ShowMessage ("Got " + 1500 +" Coins.");
			PanelBase<CarsView>.Instance.UpdateCoin ();
			PanelBase<MapView>.Instance.UpdateCoins ();
		}
	}
		
}
