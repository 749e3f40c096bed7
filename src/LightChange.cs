/*
 * Replays an alpha tween over and over with a random duration of 0.1 to 2 seconds, waiting twice
 * that duration between runs; a 0.5 second tween gives a 1 second wait.
 */
using UnityEngine;
using System.Collections;

public class LightChange : MonoBehaviour {
	//光の状態変更用のObject
	private TweenAlpha twaObj;

	void Awake() {
		twaObj = gameObject.GetComponent<TweenAlpha>();
	}
	
	void Start() {
		change();
	}
	
	private void change() {
		StartCoroutine ("waitFotChange");
	}
	
	//光の状態を変更する
	IEnumerator waitFotChange() {
		twaObj.ResetToBeginning ();
		twaObj.PlayForward ();
		twaObj.duration = Random.Range (0.1f, 2.0f);
		var fInterval = twaObj.duration * 2;					//待ちタイムを再生時間から決定
		yield return new WaitForSeconds(fInterval);				//指定時間で処理を止める

		change();												//再度フラグ処理開始
	}
	
}
