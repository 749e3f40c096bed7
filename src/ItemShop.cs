/*
 * Declares manager references and a panel-name string; Awake is empty, so nothing here assigns or
 * runs them.
 */
using UnityEngine;

public class ItemShop : MonoBehaviour {
	private GameObject goMng;	//AppMng親格納用
	private AppMng gcApp;
	private PPMng gcPP;
	private GameMng gcGame;
	
	//現在のパネル状態。管理で使う
	//パネル一覧：Panel1(tMs)→悠里がいる部屋,Panel2(Zm)→ゲームクリアまでのパネル,Panel3(Help)→ヘルプ、Panel4(ItemShop)→アイテムショップ
	private string strPanelName = "Panel4(Zm)";
	
	void Awake() {
	}
}
