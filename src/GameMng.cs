using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The game's manager on the "Manager" object: the foods on show, the room's walls and panels,
/// the help screen's objects, and its one-shot sounds.
/// </summary>
public class GameMng : MonoBehaviour {
	/// <summary>One food on show and its parts.</summary>
	[System.Serializable]
	public class FoodAppear {
		public GameObject goObj;
		public TweenPosition twpObj;
		public TweenScale twsObj;
		public BoxCollider bcObj;
		public UISprite uisObj;
	}

	/// <summary>The help screen's objects.</summary>
	[System.Serializable]
	public class HelpObj {
		public GameObject goNext;
		public GameObject goClose;
		public UISprite uisContents;
		public BtnMng bmNext;
	}

	/// <summary>エンディング終了フラグ</summary>
	public bool bEndingEnd;
	/// <summary>The foods on show; each Food finds its entry by iFoodNum.</summary>
	public List<FoodAppear> listFoodAppear = new List<FoodAppear>();
	/// <summary>The room's bottom and top walls, which bound the foods' y.</summary>
	public GameObject goWallDown;
	public GameObject goWallTop;
	/// <summary>The panel the coin particles are put under.</summary>
	public GameObject goPanel2;
	/// <summary>The coin particle copied at each coin picked.</summary>
	public GameObject goCoinParticle;
	/// <summary>Number of help pages.</summary>
	public int iMaxHelpNum;
	/// <summary>The help screen's objects.</summary>
	public HelpObj S_Help = new HelpObj();

	/// <summary>
	/// Sounds/strName を一度鳴らす
	/// </summary>
	public void setOneShot(string strName) {
		GetComponent<AudioSource>().PlayOneShot(Resources.Load("Sounds/" + strName) as AudioClip);
	}

	/// <summary>
	/// コイン取得音を鳴らす
	/// </summary>
	public void getCoinSound() {
		setOneShot("coin");
	}
}
