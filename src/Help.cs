/*
 * Turns help pages: setHelpNext reads the current page number from its argument and shows the next
 * page's sprite. It then either hands the new number to the next button or, on the last page,
 * swaps that button for the close button.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	private GameObject goMng;
	private GameMng gcGame;
	
	void Awake() {
		goMng = GameObject.FindGameObjectWithTag("Manager");//ゲームマネージャオブジェクトを取得
		gcGame = goMng.GetComponent<GameMng>();//ゲームマネージャーコンポーネント取得
	}
	
	/// <summary>
	/// ヘルプを次へめくる
	/// </summary>
	/// <param name="strArrArg">String arr argument.</param>
	public void setHelpNext(string[] strArrArg){
		gcGame.setOneShot ("button");
		int iCount = int.Parse(strArrArg[0]);

		gcGame.S_Help.goNext.transform.localScale = Vector3.one;//FOOD項目非表示の次へボタンを拡大スケールにする

		// For example, iCount 2 shows "help3", and with iMaxHelpNum 3 the next button is then
		// hidden.
		gcGame.S_Help.uisContents.spriteName = "help" + (iCount+1).ToString();
		
		//最終ページの場合、見るボタンを有効にし、次へボタンを無効にする
		if (gcGame.iMaxHelpNum <= iCount+1) {
			gcGame.S_Help.goNext.SetActive (false);
			gcGame.S_Help.goClose.SetActive (true);
		} else {
			gcGame.S_Help.bmNext.strArrArg = new string[1]{(iCount+1).ToString()};
		}
	}
	/// <summary>
	/// 開放するメモリを開放
	/// </summary>
	public void releaseMemory(){
		goMng = null;
		gcGame = null;
	}
}
