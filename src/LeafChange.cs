/*
 * Animates a leaf sprite by stepping through three frames and back again at 0.2 seconds each, then
 * resting 2 to 4 seconds before starting over.
 */
using UnityEngine;
using System.Collections;

public class LeafChange : MonoBehaviour {
	//葉の状態変更用のObject
	private UISprite uisObj;

	void Awake() {
		uisObj = gameObject.GetComponent<UISprite>();
	}

	void Start() {
		change();
	}
	
	private void change() {
		// The coroutine is started by its name string, so the string must match the method name
		// exactly.
		StartCoroutine ("waitFotChange");
	}

	//葉の状態を変更する
	IEnumerator waitFotChange() {
		uisObj.spriteName = "bg05_11_yanagi1";
		yield return new WaitForSeconds(0.2f);					//指定時間で処理を止める

		uisObj.spriteName = "bg05_11_yanagi2";
		yield return new WaitForSeconds(0.2f);					//指定時間で処理を止める

		uisObj.spriteName = "bg05_11_yanagi3";
		yield return new WaitForSeconds(0.2f);					//指定時間で処理を止める

		uisObj.spriteName = "bg05_11_yanagi2";
		yield return new WaitForSeconds(0.2f);					//指定時間で処理を止める

		uisObj.spriteName = "bg05_11_yanagi1";
		var fInterval = Random.Range(2.0f, 4.0f);				//待ちタイムをランダムで生成
		yield return new WaitForSeconds(fInterval);				//指定時間で処理を止める

		change();												//再度フラグ処理開始
	}

}
