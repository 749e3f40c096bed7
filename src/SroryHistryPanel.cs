/*
 * Builds the story history menu. Every story button starts greyed out, labelled with a placeholder
 * and with its collider off. Buttons for stories that PPMng.Instance.cViewedStorys marks as viewed
 * then turn white, get their title and become tappable. That field holds one character per story,
 * where '1' means viewed. Buttons come from the inspector as seven rows of parallel sprite, label
 * and collider arrays, and flag indices 0 to 49 map in order across the rows.
 */
using UnityEngine;

public class SroryHistryPanel : MonoBehaviour {

	private GameMng gm;

	/// <summary>
	/// Within a row, the sprite, label and collider arrays must line up by index, because the same
	/// index picks one button from each.
	/// </summary>
	public UISprite[] uisObj1;
	public UISprite[] uisObj2;
	public UISprite[] uisObj3;
	public UISprite[] uisObj4;
	public UISprite[] uisObj5;
	public UISprite[] uisObj6;
	public UISprite[] uisObj7;
	/// <summary>
	/// Filled in Start with the seven rows in order, so the reset loops in initBtn can walk every
	/// button.
	/// </summary>
	UISprite[][] uisObjs;

	public UILabel[] uilObj1;
	public UILabel[] uilObj2;
	public UILabel[] uilObj3;
	public UILabel[] uilObj4;
	public UILabel[] uilObj5;
	public UILabel[] uilObj6;
	public UILabel[] uilObj7;
	UILabel[][] uilObjs;

	public BoxCollider[] bcObj1;
	public BoxCollider[] bcObj2;
	public BoxCollider[] bcObj3;
	public BoxCollider[] bcObj4;
	public BoxCollider[] bcObj5;
	public BoxCollider[] bcObj6;
	public BoxCollider[] bcObj7;
	BoxCollider[][] bcObjs;


	void Start(){

		// Runs before any read of cViewedStorys in setBtnLabels.
		PPMng.Instance.getPPViewedStory ();

		uisObjs = new UISprite[7][] {uisObj1, uisObj2, uisObj3, uisObj4, uisObj5, uisObj6,
			uisObj7};

		uilObjs = new UILabel[7][] {uilObj1, uilObj2, uilObj3, uilObj4, uilObj5, uilObj6,
			uilObj7};

		bcObjs = new BoxCollider[7][] {bcObj1, bcObj2, bcObj3, bcObj4, bcObj5, bcObj6,
			bcObj7};


		gm = GameObject.FindWithTag("Manager").GetComponent<GameMng>();

		// initBtn must run before setBtnLabels; it resets every button, so the reverse order would
		// grey out the viewed ones again.
		initBtn ();

		setBtnLabels ();
	}


	/// <summary>
	/// ボタンの非表示Labeすえ設定
	/// </summary>
	private void initBtn(){
		//ボタンのラベル非表示を代入
		for (int i=0; i< uilObjs.Length; i++) {
			// This placeholder label is what stays on stories not yet viewed.
			allArryLabelSet(uilObjs[i], "？？？");
		}

		//ボタンの色を代入
		for (int i=0; i< uisObjs.Length; i++) {
			allArryBtnColorSet(uisObjs[i]);
		}

		//ボタンのコリジョンを設定
		for (int i=0; i< bcObjs.Length; i++) {
			allArryBtnColSet(bcObjs[i]);
		}
	}

	/// <summary>
	/// ArryのLabelに指定のラベルをセットする
	/// </summary>
	/// <param name="uilObjs">Uil objs.</param>
	/// <param name="sBtnLabel">S button label.</param>
	private void allArryLabelSet(UILabel[] uilObjs, string sBtnLabel){
		// The parameter hides the field of the same name, so only the row passed in is changed;
		// the same holds in the two helpers below.
		for (int j=0; j<uilObjs.Length; j++) {
			uilObjs[j].text = sBtnLabel;
		}
	}

	/// <summary>
	/// ArryのSpriteの色を指定カラーにセットする
	/// </summary>
	/// <param name="uisObjs">Uis objs.</param>
	private void allArryBtnColorSet(UISprite[] uisObjs){
		for (int j=0; j<uisObjs.Length; j++) {
			// The grey tint marks a locked button, and setBtnActive switches it to full white.
			uisObjs[j].color = new Color32 (100, 100, 100, 255);
		}
	}

	/// <summary>
	/// ArryのCollider無効にする
	/// </summary>
	/// <param name="bcObjs">Bc objs.</param>
	private void allArryBtnColSet(BoxCollider[] bcObjs){
		for (int j=0; j<bcObjs.Length; j++) {
			// With its collider off, the button cannot receive taps.
			bcObjs[j].enabled = false;
		}
	}

	/// <summary>
	/// ボタンの状態を変更
	/// </summary>
	/// <param name="uisBtn">Uis button.</param>
	/// <param name="uilBtn">Uil button.</param>
	/// <param name="sLabelText">S label text.</param>
	/// <param name="bcBtn">Bc button.</param>
	private void setBtnActive(UISprite uisBtn, UILabel uilBtn, string sLabelText, BoxCollider bcBtn){

		// Reverses, for one button, all three parts of the locked state set by initBtn.
		uisBtn.color = new Color32 (255, 255, 255, 255);		//ボタンの見た目設定
		uilBtn.text = sLabelText;								//ボタンのラベル設定
		bcBtn.enabled = true;									//ボタンのコリジョン設定
	}

	/// <summary>
	/// ボタンのLabelをセットする
	/// </summary>
	private void setBtnLabels(){

		// The first story has no flag check and is always unlocked, so flag index 0 is never read.
		setBtnActive (uisObj1 [0], uilObj1 [0], "転入生", bcObj1[0]);
		// Any character other than '1' leaves the button in its locked state; row one uses flags 1
		// to 3 for buttons 1 to 3.
		if (PPMng.Instance.cViewedStorys [1] == '1') {
			setBtnActive (uisObj1 [1], uilObj1 [1], "サッカー部", bcObj1[1]);}
		if (PPMng.Instance.cViewedStorys [2] == '1') {
			setBtnActive (uisObj1 [2], uilObj1 [2], "バスケ部", bcObj1[2]);}
		if (PPMng.Instance.cViewedStorys [3] == '1') {
			setBtnActive (uisObj1 [3], uilObj1 [3], "謎の少年", bcObj1[3]);}


		// Row two uses flags 4 to 7 for buttons 0 to 3; in every row after the first, the button
		// index is the flag index minus the row's first flag.
		if (PPMng.Instance.cViewedStorys [4] == '1') {
			setBtnActive (uisObj2 [0], uilObj2 [0], "部活動", bcObj2[0]);}
		if (PPMng.Instance.cViewedStorys [5] == '1') {
			setBtnActive (uisObj2 [1], uilObj2 [1], "五十嵐大翔", bcObj2[1]);}
		if (PPMng.Instance.cViewedStorys [6] == '1') {
			setBtnActive (uisObj2 [2], uilObj2 [2], "立石篤人", bcObj2[2]);}
		if (PPMng.Instance.cViewedStorys [7] == '1') {
			setBtnActive (uisObj2 [3], uilObj2 [3], "謎の少年2", bcObj2[3]);}


		// Row three uses flags 8 to 14, so uisObj3 and its partner arrays need at least seven
		// entries or indexing throws.
		if (PPMng.Instance.cViewedStorys [8] == '1') {
			setBtnActive (uisObj3 [0], uilObj3 [0], "運動場", bcObj3[0]);}
		if (PPMng.Instance.cViewedStorys [9] == '1') {
			setBtnActive (uisObj3 [1], uilObj3 [1], "小桜渚", bcObj3[1]);}
		if (PPMng.Instance.cViewedStorys [10] == '1') {
			setBtnActive (uisObj3 [2], uilObj3 [2], "馴れ初め", bcObj3[2]);}
		if (PPMng.Instance.cViewedStorys [11] == '1') {
			setBtnActive (uisObj3 [3], uilObj3 [3], "体育館", bcObj3[3]);}
		if (PPMng.Instance.cViewedStorys [12] == '1') {
			setBtnActive (uisObj3 [4], uilObj3 [4], "浜野漂介", bcObj3[4]);}
		if (PPMng.Instance.cViewedStorys [13] == '1') {
			setBtnActive (uisObj3 [5], uilObj3 [5], "馴れ初め", bcObj3[5]);}
		if (PPMng.Instance.cViewedStorys [14] == '1') {
			setBtnActive (uisObj3 [6], uilObj3 [6], "謎の少年3", bcObj3[6]);}


		// Row four uses flags 15 to 21 for buttons 0 to 6.
		if (PPMng.Instance.cViewedStorys [15] == '1') {
			setBtnActive (uisObj4 [0], uilObj4 [0], "廊下", bcObj4[0]);}
		if (PPMng.Instance.cViewedStorys [16] == '1') {
			setBtnActive (uisObj4 [1], uilObj4 [1], "部活動2", bcObj4[1]);}
		if (PPMng.Instance.cViewedStorys [17] == '1') {
			setBtnActive (uisObj4 [2], uilObj4 [2], "食堂", bcObj4[2]);}
		if (PPMng.Instance.cViewedStorys [18] == '1') {
			setBtnActive (uisObj4 [3], uilObj4 [3], "屋上", bcObj4[3]);}
		if (PPMng.Instance.cViewedStorys [19] == '1') {
			setBtnActive (uisObj4 [4], uilObj4 [4], "部活動2", bcObj4[4]);}
		if (PPMng.Instance.cViewedStorys [20] == '1') {
			setBtnActive (uisObj4 [5], uilObj4 [5], "中庭", bcObj4[5]);}
		if (PPMng.Instance.cViewedStorys [21] == '1') {
			setBtnActive (uisObj4 [6], uilObj4 [6], "謎の少年4", bcObj4[6]);}


		// Row five uses flags 22 to 27 for buttons 0 to 5. Some titles repeat within the row, so a
		// label alone does not identify its flag.
		if (PPMng.Instance.cViewedStorys [22] == '1') {
			setBtnActive (uisObj5 [0], uilObj5 [0], "帰路", bcObj5[0]);}
		if (PPMng.Instance.cViewedStorys [23] == '1') {
			setBtnActive (uisObj5 [1], uilObj5 [1], "帰路2", bcObj5[1]);}
		if (PPMng.Instance.cViewedStorys [24] == '1') {
			setBtnActive (uisObj5 [2], uilObj5 [2], "帰宅", bcObj5[2]);}
		if (PPMng.Instance.cViewedStorys [25] == '1') {
			setBtnActive (uisObj5 [3], uilObj5 [3], "帰路", bcObj5[3]);}
		if (PPMng.Instance.cViewedStorys [26] == '1') {
			setBtnActive (uisObj5 [4], uilObj5 [4], "帰路2", bcObj5[4]);}
		if (PPMng.Instance.cViewedStorys [27] == '1') {
			setBtnActive (uisObj5 [5], uilObj5 [5], "帰宅", bcObj5[5]);}


		// Row six is the longest: flags 28 to 39 fill buttons 0 to 11, so flag 33 unlocks button
		// 5.
		if (PPMng.Instance.cViewedStorys [28] == '1') {
			setBtnActive (uisObj6 [0], uilObj6 [0], "大翔1", bcObj6[0]);}
		if (PPMng.Instance.cViewedStorys [29] == '1') {
			setBtnActive (uisObj6 [1], uilObj6 [1], "大翔2", bcObj6[1]);}
		if (PPMng.Instance.cViewedStorys [30] == '1') {
			setBtnActive (uisObj6 [2], uilObj6 [2], "大翔3", bcObj6[2]);}
		if (PPMng.Instance.cViewedStorys [31] == '1') {
			setBtnActive (uisObj6 [3], uilObj6 [3], "渚1", bcObj6[3]);}
		if (PPMng.Instance.cViewedStorys [32] == '1') {
			setBtnActive (uisObj6 [4], uilObj6 [4], "渚2", bcObj6[4]);}
		if (PPMng.Instance.cViewedStorys [33] == '1') {
			setBtnActive (uisObj6 [5], uilObj6 [5], "渚3", bcObj6[5]);}
		if (PPMng.Instance.cViewedStorys [34] == '1') {
			setBtnActive (uisObj6 [6], uilObj6 [6], "篤人1", bcObj6[6]);}
		if (PPMng.Instance.cViewedStorys [35] == '1') {
			setBtnActive (uisObj6 [7], uilObj6 [7], "篤人2", bcObj6[7]);}
		if (PPMng.Instance.cViewedStorys [36] == '1') {
			setBtnActive (uisObj6 [8], uilObj6 [8], "篤人3", bcObj6[8]);}
		if (PPMng.Instance.cViewedStorys [37] == '1') {
			setBtnActive (uisObj6 [9], uilObj6 [9], "漂介1", bcObj6[9]);}
		if (PPMng.Instance.cViewedStorys [38] == '1') {
			setBtnActive (uisObj6 [10], uilObj6 [10], "漂介2", bcObj6[10]);}
		if (PPMng.Instance.cViewedStorys [39] == '1') {
			setBtnActive (uisObj6 [11], uilObj6 [11], "漂介3", bcObj6[11]);}


		// Row seven uses flags 40 to 49 for buttons 0 to 9, so cViewedStorys must hold at least 50
		// characters.
		if (PPMng.Instance.cViewedStorys [40] == '1') {
			setBtnActive (uisObj7 [0], uilObj7 [0], "翌日", bcObj7[0]);}
		if (PPMng.Instance.cViewedStorys [41] == '1') {
			setBtnActive (uisObj7 [1], uilObj7 [1], "翌日", bcObj7[1]);}
		if (PPMng.Instance.cViewedStorys [42] == '1') {
			setBtnActive (uisObj7 [2], uilObj7 [2], "謎の少年6", bcObj7[2]);}
		if (PPMng.Instance.cViewedStorys [43] == '1') {
			setBtnActive (uisObj7 [3], uilObj7 [3], "大翔の告白", bcObj7[3]);}
		if (PPMng.Instance.cViewedStorys [44] == '1') {
			setBtnActive (uisObj7 [4], uilObj7 [4], "渚の告白", bcObj7[4]);}
		if (PPMng.Instance.cViewedStorys [45] == '1') {
			setBtnActive (uisObj7 [5], uilObj7 [5], "篤人の告白", bcObj7[5]);}
		if (PPMng.Instance.cViewedStorys [46] == '1') {
			setBtnActive (uisObj7 [6], uilObj7 [6], "漂介の告白", bcObj7[6]);}
		if (PPMng.Instance.cViewedStorys [47] == '1') {
			// The last three flags unlock the ending entries in buttons 7 to 9.
			setBtnActive (uisObj7 [7], uilObj7 [7], "ED1", bcObj7[7]);}
		if (PPMng.Instance.cViewedStorys [48] == '1') {
			setBtnActive (uisObj7 [8], uilObj7 [8], "ED2", bcObj7[8]);}
		if (PPMng.Instance.cViewedStorys [49] == '1') {
			setBtnActive (uisObj7 [9], uilObj7 [9], "ED3", bcObj7[9]);}

	}

}
