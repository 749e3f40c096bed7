/*
 * Moves one food item around the screen by picking random destinations and driving a position
 * tween on its entry in the game manager's listFoodAppear, which is looked up by iFoodNum each
 * time it is needed. Update starts a new tween only while bMove is false, and stopMove clears that
 * flag so the next frame picks a new target. Each frame the sprite depth also follows the item's y
 * position. The tap methods switch the entry between moving and selected by toggling its scale
 * tween, position tween and collider.
 */
using UnityEngine;

public class Food : MonoBehaviour {
	private GameObject goManager;		//ゲームマネージャ用GameObject(取得して格納する)
	private GameMng gcGame;				//ゲーム管理用スクリプト
	private PPMng gcPP;					//プレイヤーパラメータデータ用スクリプト

	[HideInInspector]
	public int iFoodNum;					//Food番号
	/// <summary>
	/// Index into listFoodAppear for this item, looked up again from iFoodNum before each use
	/// rather than kept from Start.
	/// </summary>
	private int iListNum;					//list内の番号(iFoodNumにあわせたデータを読み込む)
	private bool bMovingFlg;
	/// <summary>Food表示位置最小x値</summary>
	[SerializeField]private float fXPosMin;
	/// <summary>Food表示位置最大x値</summary>
	[SerializeField]private float fXPosMax;
	/// <summary>Food表示位置最小y値格納用</summary>
	private float fYPosMin;
	/// <summary>Food表示位置最大y値格納用</summary>
	private float fYPosMax;
	/// <summary>移動フラグ</summary>
	private bool bMove;
	/// <summary>移動スピード用(ゲーム全体で共通)</summary>
	private float fMoveSpeed = 0.013f;
	
	/// <summary>奥行き変更フラグ</summary>
	[HideInInspector]
	public bool bDepth = true;

	void Awake(){
	}

	void Start(){
		// The manager is found by its "Manager" tag, and every later access to gcGame depends on
		// this lookup having found it.
		goManager = GameObject.FindGameObjectWithTag("Manager");			//ゲームマネージャオブジェクトを取得
		gcGame = goManager.GetComponent<GameMng>();							//ゲームマネージャーコンポーネント取得
		gcPP = goManager.GetComponent<PPMng>();								//プレイヤーパラメーター用コンポーネント取得

		//エンディングが終了していたら非表示にして渡しをできなくする
		if(gcGame.bEndingEnd){
			gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = false;

		}
	
	}

	void Update () {
		float	fXPos;		//X値格納用

		// bMove stays true after a tween starts and only stopMove sets it back, so a new
		// destination is chosen once per stopMove call, not every frame.
		if(!bMove){		//移動中は処理しない
			bMove = true;

			//x,y移動範囲決定
			fXPos = Random.Range(fXPosMin, fXPosMax);				
			// The vertical range runs from 100 units above the bottom wall up to the top wall; for
			// example, walls at y = -400 and 300 give a range of -300 to 300.
			fYPosMin = gcGame.goWallDown.transform.localPosition.y + 100;
			fYPosMax = gcGame.goWallTop.transform.localPosition.y ;

			float fYPos = Random.Range(fYPosMin, fYPosMax);
			iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum);		//list内の番号を取得する

			//移動前スケール再設定ｘ１．送りx,y格納用	
			gcGame.listFoodAppear[iListNum].twpObj.style = UITweener.Style.Once;
			// The tween starts from the current position, so the item does not jump when a new leg
			// begins mid-screen.
			gcGame.listFoodAppear[iListNum].twpObj.from = new Vector3(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x,
			                                  gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, 0);	
			gcGame.listFoodAppear[iListNum].twpObj.to = new Vector3(fXPos, fYPos, 0);

			//進行方向向きの調整
			if(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x < fXPos){
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0.0f, 180.0f, 0.0f);
			}else{
				gcGame.listFoodAppear[iListNum].goObj.transform.rotation = Quaternion.Euler(0.0f, 0.0f, 0.0f);
			}

			//各軸の移動時間決定
			gcGame.listFoodAppear[iListNum].twpObj.duration = MyLibrary.MyMethod.getTwpDurationTime(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.x,
			                                                                      fXPos,  gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y, fYPos, fMoveSpeed);

			//データリセット処理
			gcGame.listFoodAppear[iListNum].twpObj.ResetToBeginning();				//位置を初期値にした後に
			gcGame.listFoodAppear[iListNum].twpObj.Play();							//リアクション処理
		}

		//奥行きの設定をする場合のみ処理する
		if (bDepth) {
			//Y軸の値により奥行きを設定する
			iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum);
			// The lookup can return -1, and then the depth step is skipped for this frame.
			if (iListNum != -1) {
				// Sorting depth follows the negated y, so a food lower on screen draws in front;
				// e.g. y = -120 gives depth 120 and y = 80 gives -80.
				gcGame.listFoodAppear[iListNum].uisObj.depth = Mathf.RoundToInt(gcGame.listFoodAppear[iListNum].goObj.transform.localPosition.y * -1);
			}
		}
	}

	/// <summary>
	/// Foodの移動先を再設定する
	/// </summary>
	public void stopMove(){
		// Only the flag changes here; the next Update reads it and starts a fresh tween from
		// wherever the item is now.
		bMove = false;
	}

	/// <summary>
	/// FOOD画像を開始状態にする
	/// </summary>
	public void setTapStart(){
		// Plays the item's own clip and restarts the scale tween. It then disables the position
		// tween and the collider, so the item stops moving and cannot be tapped again until
		// setTapReset.
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].goObj.GetComponent<AudioSource>().PlayOneShot(
			gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].goObj.GetComponent<AudioSource>().clip);
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.Play();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twpObj.enabled = false;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = false;
	}

	/// <summary>
	/// タッチで選ばれているFood画像を戻す(再度タッチ、ドラッグを行った場合)
	/// </summary>
	public void setTapReset(){
		// Undoes setTapStart by rewinding and disabling the scale tween, then turning movement and
		// tapping back on.
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.ResetToBeginning();
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twsObj.enabled = false;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].twpObj.enabled = true;
		gcGame.listFoodAppear[MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear,iFoodNum)].bcObj.enabled = true;
	}

	/// <summary>
	/// Eventリストから呼ばれる関数、Foodが小さくなる処理が終了した場合に呼ばれる
	/// </summary>
	public void endTapScale(){
		// Restores the item's scale to 1 on every axis once the shrink tween has finished.
		iListNum = MyLibrary.MyMethod.getFoodTargetNum(ref gcGame.listFoodAppear, iFoodNum);
		gcGame.listFoodAppear[iListNum].goObj.transform.localScale = Vector3.one;
	}
}
