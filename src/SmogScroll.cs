/*
 * Scrolls a smog sprite from left to right at a random height. Each pass takes 8 to 13 seconds and
 * the next one starts at once, and only the first pass waits a random 0 to 10 seconds.
 */
using UnityEngine;
using System.Collections;

public class SmogScroll : MonoBehaviour {
	//移動オブジェクト
	private TweenPosition twpObj;
	private float fPosY;						//移動Y軸値
	private float fFromPosX = -541.0f;			//移動X軸開始位置
	private float fToPosX = 629.0f;				//移動X軸終了位置
	private bool firstFlg = true;				//最初の処理の場合


	void Awake() {
		twpObj = gameObject.GetComponent<TweenPosition>();
	}
	
	void Start() {
		change();
	}
	
	private void change() {
		StartCoroutine ("waitForChange");
	}

	/// <summary>
	/// 煙りの状態を変更する
	/// </summary>
	IEnumerator waitForChange() {

		// The delay runs only once, so copies of this object start out of step and stay staggered.
		if (firstFlg) {
			//始めに再生する場合は0～10秒待機させる
			float fInterval = Random.Range (0.0f, 10.0f);					
			yield return new WaitForSeconds(fInterval);

			firstFlg = false;
		}


		// Each pass picks a new height between -416 and 447, and from and to share it, so the smog
		// moves horizontally.
		fPosY = Random.Range (-416.0f, 447.0f);			//Y軸移動座標決定

		//移動値設定
		twpObj.from = new Vector3(fFromPosX, fPosY, 0);	
		twpObj.to = new Vector3(fToPosX, fPosY, 0);
		twpObj.ResetToBeginning ();									//位置を初期値にする
		twpObj.PlayForward ();										//リアクション処理
		twpObj.duration = Random.Range (8.0f, 13.0f);				//8～13秒間で決定
		
		yield return new WaitForSeconds(twpObj.duration);			//指定時間で処理を止める
		change();													//再度フラグ処理開始
	}
	
}
