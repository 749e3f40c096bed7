/*
 * Runs a falling coin: it loads its fall sound, removes itself after 12.4 seconds, and bounces
 * sideways with a sound when it hits a wall. When it is collected, it spawns a particle effect,
 * adds money through the player parameter manager and destroys itself.
 */
using UnityEngine;
public class Money : MonoBehaviour {
	private GameObject goManager;		//ゲームマネージャ用GameObject(取得して格納する)
	private GameMng gcGame;				//ゲーム管理用スクリプト
	private PPMng gcPP;					//プレイヤーパラメーター用スクリプト
	private Vector3 dir;

	void Awake() {
		goManager = GameObject.FindGameObjectWithTag("Manager");			//ゲームマネージャオブジェクトを取得
		gcGame = goManager.GetComponent<GameMng>();							//ゲーム管理用スクリプト取得
		// Player parameters come from a separate object tagged "PPManager", not from the game
		// manager object.
		gcPP = GameObject.FindGameObjectWithTag("PPManager").GetComponent<PPMng>();		//プレイヤーパラメーター用コンポーネント取得
		gameObject.GetComponent<AudioSource>().clip = Resources.Load ("Sounds/coin_fall") as AudioClip;		//指定のサウンドを設定
	}

	void Start() {
		Destroy (gameObject, 12.4f);			//12.4秒後に削除
		Resources.UnloadUnusedAssets();
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.tag == "Wall") {
			gameObject.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);	//ピックアップ音再生

			//左右方向にランダムで力を加える
			if(Random.Range (1, 3) % 2 == 0){
				dir = Vector3.right;
			}else{
				dir = Vector3.left;
			}
			// The impulse strength is 0.3 to 0.5 along the chosen unit direction.
			gameObject.GetComponent<Rigidbody>().AddForce (dir.normalized * Random.Range(0.3f, 0.5f), ForceMode.Impulse);
		}
	}

	/// <summary>
	/// コインを取った処理
	/// </summary>
	public void getMoney() {
		generateParticle();			//パーティクルを指定位置にコインの位置同じくらいで生成する
		
		gameObject.GetComponent<AudioSource>().clip = Resources.Load ("Sounds/heart") as AudioClip;		//指定のサウンドを設定
		// Played on the manager's AudioSource because this object is destroyed a few lines later,
		// which would stop its own source.
		gcGame.GetComponent<AudioSource>().PlayOneShot(gameObject.GetComponent<AudioSource>().clip);	//ピックアップ音再生
		GetComponent<BoxCollider>().enabled = false;
		gcPP.setPPAddMoney ();
		gcGame.getCoinSound ();
		Destroy (gameObject);				//ゲームオブジェクトを削除
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// 指定位置にパーティクルを生成する
	/// </summary>
	private void generateParticle(){
		GameObject goInstance = (GameObject)Instantiate (gcGame.goCoinParticle);							//取得用に生成
		MyLibrary.MyMethod.setParrent(ref goInstance, ref gcGame.goPanel2, Vector3.one, gameObject.transform.localPosition);			//パーツを表示する場所を設定する
		goInstance.SetActive(true);
		ParticleSystem thisParticleSystem = goInstance.GetComponent<ParticleSystem>();
		// Looping effects get the auto-stop and auto-destruct components; other effects are left
		// as spawned.
		if (thisParticleSystem != null && thisParticleSystem.loop)		//ループする場合のみスクリプトを設定する
		{
			thisParticleSystem.gameObject.AddComponent<CFX_AutoStopLoopedEffect>();
			thisParticleSystem.gameObject.AddComponent<CFX_AutoDestructShuriken>(); 
		}		
	}
}
