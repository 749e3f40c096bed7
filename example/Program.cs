// The start: does the engine's and the scenes' part. Builds each scene as the editor would hold
// it, runs frames through the engine stand-in, delivers the taps and wall hits a player and the
// physics would, and prints what a player would see and hear.
using System;
using System.Reflection;
using UnityEngine;

/// <summary>The scenes as the editor holds them; each starts a new, empty scene.</summary>
public static class Scenes {
	/// <summary>A new object with a name and a tag.</summary>
	static GameObject obj(string strName, string strTag = "Untagged") => new GameObject(strName) { tag = strTag };

	/// <summary>Sets a serialized field, as the inspector does.</summary>
	static void setField(object o, string strField, object oValue) => o.GetType().GetField(strField, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(o, oValue);

	/// <summary>A new scene with its "Manager" object.</summary>
	static GameMng manager() {
		// NewScene must come first: it clears every object, pending Destroy and the clock, and
		// each GameObject made after it joins the new scene's list.
		Engine.NewScene();
		var goMng = obj("Manager", "Manager");
		// The AudioSource goes on before GameMng because GameMng.setOneShot plays every one-shot
		// sound through GetComponent<AudioSource>() on this object.
		goMng.AddComponent<AudioSource>();
		return goMng.AddComponent<GameMng>();
	}

	/// <summary>The room: walls, Panel2, the coin particle, two foods, a leaf, a light, smoke and two coins.</summary>
	public static GameMng room(bool bEndingEnd) {
		var gm = manager();
		gm.bEndingEnd = bEndingEnd;
		// AddComponent runs Awake at once, so PPMng.Instance is set before any later script in
		// this scene is added.
		obj("PPManager", "PPManager").AddComponent<PPMng>();
		gm.goWallDown = obj("WallDown", "Wall");
		gm.goWallDown.transform.localPosition = new Vector3(0f, -400f, 0f);
		gm.goWallTop = obj("WallTop", "Wall");
		gm.goWallTop.transform.localPosition = new Vector3(0f, 300f, 0f);
		gm.goPanel2 = obj("Panel2");
		gm.goCoinParticle = obj("CoinParticle");
		gm.goCoinParticle.AddComponent<ParticleSystem>().loop = true;
		// Off objects are skipped by Find and by frames, and Instantiate copies activeSelf, so a
		// copy of this particle starts off too.
		gm.goCoinParticle.SetActive(false);
		for (int i = 0; i < 2; i++) {
			var go = obj("Food" + i);
			// Food0 starts at x -150 and Food1 at x 150; each lies inside its own range set below,
			// -300 to 0 and 0 to 300.
			go.transform.localPosition = new Vector3(300f * i - 150f, 0f, 0f);
			// Resources.Load gives a null clip when no Resources/Sounds/button.* file sits beside
			// the build.
			go.AddComponent<AudioSource>().clip = Resources.Load("Sounds/button") as AudioClip;
			var fa = new GameMng.FoodAppear { goObj = go, uisObj = go.AddComponent<UISprite>(), bcObj = go.AddComponent<BoxCollider>(),
				twpObj = go.AddComponent<TweenPosition>(), twsObj = go.AddComponent<TweenScale>() };
			// Food is added after the parts its FoodAppear holds, so its Awake already finds them
			// on the object.
			var food = go.AddComponent<Food>();
			food.iFoodNum = i + 1;
			// The NonPublic flag in setField reaches private fields; a misspelt name makes
			// GetField return null and SetValue throw.
			setField(food, "fXPosMin", 300f * i - 300f);
			setField(food, "fXPosMax", 300f * i);
			// The tweens start disabled because frames update only enabled scripts; otherwise they
			// would run from the first frame.
			fa.twpObj.enabled = false;
			fa.twpObj.onFinished = food.stopMove;
			fa.twsObj.enabled = false;
			fa.twsObj.to = new Vector3(0.8f, 0.8f, 1f);
			// With 0.02 s frames the factor grows 0.02/0.3 a frame, so the scale reaches 0.8 after
			// 15 frames and then endTapScale is called.
			fa.twsObj.duration = 0.3f;
			fa.twsObj.onFinished = food.endTapScale;
			// Entries are added in order, so index i holds iFoodNum i+1, and
			// getFoodTargetNum(list, 2) returns 1.
			gm.listFoodAppear.Add(fa);
		}
		var goLeaf = obj("Leaf");
		goLeaf.AddComponent<UISprite>();
		goLeaf.AddComponent<LeafChange>();
		var goLight = obj("Light");
		goLight.AddComponent<UISprite>();
		// TweenAlpha.sample fades GetComponent<UIWidget>(), which finds the UISprite added just
		// before because UISprite derives from UIWidget.
		goLight.AddComponent<TweenAlpha>().to = 0.3f;
		goLight.AddComponent<LightChange>();
		var goSmog = obj("Smog");
		goSmog.AddComponent<TweenPosition>().enabled = false;
		goSmog.AddComponent<SmogScroll>();
		for (int i = 1; i <= 2; i++) {
			var go = obj("Coin" + i);
			go.transform.localPosition = new Vector3(100f * i, 200f, 0f);
			go.AddComponent<AudioSource>();
			go.AddComponent<BoxCollider>();
			go.AddComponent<Rigidbody>();
			// Money is added last, so the AudioSource, BoxCollider and Rigidbody are already on
			// the coin when its Awake runs.
			go.AddComponent<Money>();
		}
		return gm;
	}

	/// <summary>The help panel: contents, Next (a BtnMng calling Help.setHelpNext with {"1"}) and a hidden Close.</summary>
	public static GameMng help() {
		var gm = manager();
		gm.iMaxHelpNum = 3;
		var goHelp = obj("Help");
		goHelp.AddComponent<Help>();
		gm.S_Help.uisContents = obj("Contents").AddComponent<UISprite>();
		gm.S_Help.uisContents.spriteName = "help1";
		gm.S_Help.goNext = obj("Next");
		gm.S_Help.bmNext = gm.S_Help.goNext.AddComponent<BtnMng>();
		gm.S_Help.bmNext.goTarget = goHelp;
		gm.S_Help.bmNext.strFunctionName = "setHelpNext";
		// OnClick sends setHelpNext to goHelp with this whole array as its one argument.
		gm.S_Help.bmNext.strArrArg = new string[] { "1" };
		gm.S_Help.goClose = obj("Close");
		gm.S_Help.goClose.SetActive(false);
		return gm;
	}

	/// <summary>The story history: seven groups of buttons, a sprite, label and collider each.</summary>
	public static SroryHistryPanel history() {
		// The GameMng is not kept, but its Manager object stays in the scene.
		manager();
		obj("PPManager", "PPManager").AddComponent<PPMng>();
		var shp = obj("StoryHistory").AddComponent<SroryHistryPanel>();
		// The seven group sizes add up to 50, the same as PPMng's story count.
		int[] iArrSizes = { 4, 4, 7, 7, 6, 12, 10 };
		for (int g = 0; g < iArrSizes.Length; g++) {
			var uisArr = new UISprite[iArrSizes[g]];
			var uilArr = new UILabel[iArrSizes[g]];
			var bcArr = new BoxCollider[iArrSizes[g]];
			for (int k = 0; k < iArrSizes[g]; k++) {
				var go = obj("Story" + (g + 1) + "_" + k);
				uisArr[k] = go.AddComponent<UISprite>();
				uilArr[k] = go.AddComponent<UILabel>();
				bcArr[k] = go.AddComponent<BoxCollider>();
			}
			// Each group's arrays fill the fields uisObj1..7, uilObj1..7 and bcObj1..7 by name;
			// SetValue throws on a name or type that does not match.
			setField(shp, "uisObj" + (g + 1), uisArr);
			setField(shp, "uilObj" + (g + 1), uilArr);
			setField(shp, "bcObj" + (g + 1), bcArr);
		}
		return shp;
	}

	/// <summary>The story screen: its Manager, then one frame, then strMessage shown as the story screen does.</summary>
	public static TypingText story(string strMessage, bool bHighSpeed) {
		Engine.NewScene();
		var goMng = obj("Manager", "Manager");
		var spm = goMng.AddComponent<StoryPropertyMng>();
		spm.goNextBtn = obj("Next");
		spm.goNextBtn.AddComponent<BoxCollider>();
		spm.uilTextLabel = obj("Text").AddComponent<UILabel>();
		var tt = goMng.AddComponent<TypingText>();
		// This single 0.02 s frame runs Start on both scripts before the message is set and
		// textshow is called.
		Engine.Run(0.02f);
		tt.strMessageText = strMessage;
		tt.fIntervalQ = 0.05f;
		tt.bHighSpeed = bHighSpeed;
		tt.textshow();
		return tt;
	}
}

static class Program {
	static void Main() {
		Console.WriteLine("== room ==");
		var gm = Scenes.room(false);
		for (int i = 0; i < 5; i++) {
			// Run(0.2f) is ten frames of 0.02 s, so the five lines print at 0.2 s through 1.0 s.
			Engine.Run(0.2f);
			Console.WriteLine($"{Time.time:F1}s leaf: {GameObject.Find("Leaf").GetComponent<UISprite>().spriteName}");
		}
		for (int i = 0; i < 4; i++) {
			Engine.Run(1f);
			foreach (var fa in gm.listFoodAppear) {
				Console.WriteLine($"{Time.time:F1}s {fa.goObj.name}: to {fa.twpObj.to}, facing {fa.goObj.transform.rotation.eulerAngles.y}, depth {fa.uisObj.depth}, at {fa.goObj.transform.localPosition}");
			}
			var twa = GameObject.Find("Light").GetComponent<TweenAlpha>();
			Console.WriteLine($"{Time.time:F1}s light: fade over {twa.duration:F2}s, alpha {GameObject.Find("Light").GetComponent<UISprite>().color.a:F2}");
		}

		var faTap = gm.listFoodAppear[0];
		Console.WriteLine("tap Food0");
		// SendMessage calls setTapStart on each script of Food0 that has it; a script without the
		// method is skipped.
		faTap.goObj.SendMessage("setTapStart");
		Console.WriteLine($"moving {faTap.twpObj.enabled}, tappable {faTap.bcObj.enabled}");
		Engine.Run(0.2f);
		Console.WriteLine($"shrinking: scale {faTap.goObj.transform.localScale}");
		Engine.Run(0.2f);
		Console.WriteLine($"shrink done: scale {faTap.goObj.transform.localScale}");
		faTap.goObj.SendMessage("setTapReset");
		Console.WriteLine($"reset: moving {faTap.twpObj.enabled}, tappable {faTap.bcObj.enabled}");

		var goCoin = GameObject.Find("Coin1");
		// The Collision is passed as OnCollisionEnter's one argument, naming WallDown as the
		// object hit.
		goCoin.SendMessage("OnCollisionEnter", new Collision(gm.goWallDown));
		Console.WriteLine($"Coin1 hits the wall: velocity {goCoin.GetComponent<Rigidbody>().velocity}");
		goCoin.SendMessage("getMoney");
		// A zero-delay Destroy is carried out at the end of the frame in which it becomes due, so
		// these five frames are enough.
		Engine.Run(0.1f);
		Console.WriteLine($"Coin1 picked: money {PlayerPrefs.GetInt("Money", 0)}, coin there {GameObject.Find("Coin1") != null}, particle there {GameObject.Find("CoinParticle(Clone)") != null}");
		// Four seconds cover CFX_AutoStopLoopedEffect's 2.5 s default plus the particle's 1 s
		// default startLifetime.
		Engine.Run(4f);
		Console.WriteLine($"{Time.time:F1}s particle there {GameObject.Find("CoinParticle(Clone)") != null}");
		var goSmog = GameObject.Find("Smog");
		for (int i = 0; i < 8; i++) {
			Engine.Run(1f);
			Console.WriteLine($"{Time.time:F1}s smoke at {goSmog.transform.localPosition}, Coin2 there {GameObject.Find("Coin2") != null}");
		}

		Console.WriteLine("== room after the ending ==");
		// room calls NewScene again, so the earlier scene and clock are gone, but the money saved
		// in PlayerPrefs.txt is kept.
		gm = Scenes.room(true);
		Engine.Run(0.1f);
		foreach (var fa in gm.listFoodAppear) {
			Console.WriteLine($"{fa.goObj.name}: tappable {fa.bcObj.enabled}");
		}

		Console.WriteLine("== help ==");
		gm = Scenes.help();
		Engine.Run(0.1f);
		// This loop ends only once a click hides Next.
		while (gm.S_Help.goNext.activeSelf) {
			gm.S_Help.goNext.SendMessage("OnClick");
			Console.WriteLine($"page {gm.S_Help.uisContents.spriteName}: Next shown {gm.S_Help.goNext.activeSelf}, Close shown {gm.S_Help.goClose.activeSelf}");
		}

		Console.WriteLine("== story history ==");
		var shp = Scenes.history();
		Engine.Run(0.1f);
		foreach (var uilArr in new[] { shp.uilObj1, shp.uilObj2, shp.uilObj3, shp.uilObj4, shp.uilObj5, shp.uilObj6, shp.uilObj7 }) {
			// A label whose collider is off is marked "(locked)".
			Console.WriteLine(string.Join(" ", Array.ConvertAll(uilArr, uil => uil.text + (uil.GetComponent<BoxCollider>().enabled ? "" : "(locked)"))));
		}

		Console.WriteLine("== story ==");
		var tt = Scenes.story("Good morning.@It is sunny today.", true);
		var spm = GameObject.Find("Manager").GetComponent<StoryPropertyMng>();
		Console.WriteLine($"Next tappable {spm.goNextBtn.GetComponent<BoxCollider>().enabled}");
		// Each pass is 15 frames; the loop ends once bAnimeStart turns false.
		while (tt.bAnimeStart) {
			Engine.Run(0.3f);
			// Line breaks are printed as "\n" so each label stays on one console line.
			Console.WriteLine($"label: {spm.uilTextLabel.text.Replace("\n", "\\n")}");
		}
		Console.WriteLine($"Next tappable {spm.goNextBtn.GetComponent<BoxCollider>().enabled}");
	}
}
