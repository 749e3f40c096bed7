/*
 * Builds the room, help, history and story scenes through Scenes, steps them forward with
 * Engine.Run, and checks what their scripts do to tweens, colliders, sprites, sounds and
 * PlayerPrefs. RuleTests.output captures what a call prints, and sounds appear there as lines like
 * "sound: coin". Loops that wait on a change run in 0.02-second steps and stop at a Time.time cap,
 * so a script that never changes cannot hang a test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>What each script does in the example's scenes, run by the stand-in's frames.</summary>
public class SceneTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so saved money and story flags never carry over
	/// from one test to the next.
	/// </summary>
	public SceneTests() => PlayerPrefs.DeleteAll();

	[Fact]
	public void foodWandersInItsRangeFacingItsWayWithDepthFromY() {
		var gm = Scenes.room(false);
		Engine.Run(0.1f);
		for (int i = 0; i < 2; i++) {
			var fa = gm.listFoodAppear[i];
			Vector3 v3From = fa.twpObj.from, v3To = fa.twpObj.to;
			// Each food keeps to its own band of x: food 0 stays within -300 to 0 and food 1
			// within 0 to 300, while y stays within -300 to 300.
			Assert.InRange(v3To.x, 300f * i - 300f, 300f * i);
			Assert.InRange(v3To.y, -300f, 300f);
			// Heading right (to.x greater than from.x) turns the sprite 180 degrees about y, and
			// any other heading leaves it at 0.
			Assert.Equal(v3To.x > v3From.x ? 180f : 0f, fa.goObj.transform.rotation.eulerAngles.y);
			Assert.Equal(MyLibrary.MyMethod.getTwpDurationTime(v3From.x, v3To.x, v3From.y, v3To.y, 0.013f), fa.twpObj.duration);
			// Depth is the negated, rounded y, so lower food draws over higher food; for example,
			// y of 120.4 gives a depth of -120.
			Assert.Equal(-Mathf.RoundToInt(fa.goObj.transform.localPosition.y), fa.uisObj.depth);
			// Waits until the tween picks a new target, and the next leg must then start exactly
			// where the last one ended.
			while (fa.twpObj.to.Equals(v3To) && Time.time < 12f) {
				Engine.Run(0.02f);
			}
			Assert.Equal(v3To, fa.twpObj.from);
		}
	}

	[Fact]
	public void tappedFoodShrinksThenResets() {
		var gm = Scenes.room(false);
		Engine.Run(0.1f);
		var fa = gm.listFoodAppear[0];
		var v3At = fa.goObj.transform.localPosition;
		// A tap plays the button sound and turns off both wandering and the collider, so the food
		// can't be tapped again while it shrinks.
		Assert.Contains("sound: button", RuleTests.output(() => fa.goObj.SendMessage("setTapStart")));
		Assert.False(fa.twpObj.enabled);
		Assert.False(fa.bcObj.enabled);
		Engine.Run(0.2f);
		Assert.True(fa.goObj.transform.localScale.x < 1f);
		// The food stays in place while it shrinks, and 0.4 seconds after the tap it is back at
		// full size.
		Assert.Equal(v3At, fa.goObj.transform.localPosition);
		Engine.Run(0.2f);
		Assert.Equal(Vector3.one, fa.goObj.transform.localScale);
		fa.goObj.SendMessage("setTapReset");
		Assert.False(fa.twsObj.enabled);
		Assert.True(fa.twpObj.enabled);
		Assert.True(fa.bcObj.enabled);
	}

	[Fact]
	public void foodAfterTheEndingCannotBeTapped() {
		var gm = Scenes.room(true);
		Engine.Run(0.02f);
		// With the ending flag set, every food has its collider off after a single frame.
		Assert.All(gm.listFoodAppear, fa => Assert.False(fa.bcObj.enabled));
	}

	[Fact]
	public void coinBouncesSidewaysOffWallsOnly() {
		Scenes.room(false);
		var goCoin = GameObject.Find("Coin1");
		var rb = goCoin.GetComponent<Rigidbody>();
		// Landing on Panel2 adds no sideways speed; only WallDown plays the fall sound and kicks x
		// to a magnitude of 0.3 to 0.5, in either direction.
		goCoin.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Panel2")));
		Assert.Equal(0f, rb.velocity.x);
		Assert.Contains("sound: coin_fall", RuleTests.output(() => goCoin.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("WallDown")))));
		Assert.InRange(Math.Abs(rb.velocity.x), 0.3f, 0.5f);
	}

	[Fact]
	public void pickedCoinsAddUpAndLeaveAParticleThatGoes() {
		Scenes.room(false);
		Engine.Run(0.1f);
		var goCoin = GameObject.Find("Coin1");
		string strNl = Environment.NewLine;
		// Each picked coin plays the heart sound and then the coin sound, each on its own line.
		Assert.Equal("sound: heart" + strNl + "sound: coin" + strNl, RuleTests.output(() => goCoin.SendMessage("getMoney")));
		Assert.False(goCoin.GetComponent<BoxCollider>().enabled);
		Engine.Run(0.02f);
		Assert.Null(GameObject.Find("Coin1"));
		Assert.Equal(1, PlayerPrefs.GetInt("Money", 0));
		var goParticle = GameObject.Find("CoinParticle(Clone)");
		// The particle sits under Panel2 at the coin's last local position, and Money rises by one
		// for each coin picked.
		Assert.Same(GameObject.Find("Panel2").transform, goParticle.transform.parent);
		Assert.Equal(goCoin.transform.localPosition, goParticle.transform.localPosition);
		GameObject.Find("Coin2").SendMessage("getMoney");
		Assert.Equal(2, PlayerPrefs.GetInt("Money", 0));
		Engine.Run(4f);
		Assert.Null(GameObject.Find("CoinParticle(Clone)"));
	}

	[Fact]
	public void coinLeftAloneGoesAfter12Point4Seconds() {
		Scenes.room(false);
		// Coin2 is still there at 12.3 seconds and gone by 12.5 seconds.
		Engine.Run(12.3f);
		Assert.NotNull(GameObject.Find("Coin2"));
		Engine.Run(0.2f);
		Assert.Null(GameObject.Find("Coin2"));
	}

	[Fact]
	public void leafSwaysThenRestsTwoToFourSeconds() {
		Scenes.room(false);
		var uis = GameObject.Find("Leaf").GetComponent<UISprite>();
		var listSeen = new List<string>();
		Engine.Run(0.1f);
		for (int i = 0; i < 5; i++) {
			listSeen.Add(uis.spriteName);
			Engine.Run(0.2f);
		}
		// Sampled at 0.1, 0.3, 0.5, 0.7 and 0.9 seconds, the leaf runs through its three sprites
		// and then back again.
		Assert.Equal(new[] { "bg05_11_yanagi1", "bg05_11_yanagi2", "bg05_11_yanagi3", "bg05_11_yanagi2", "bg05_11_yanagi1" }, listSeen);
		while (uis.spriteName == "bg05_11_yanagi1" && Time.time < 6f) {
			Engine.Run(0.02f);
		}
		Assert.InRange(Time.time, 3f, 5.1f);
	}

	[Fact]
	public void lightFadesForwardAndAgainAfterTwiceItsTime() {
		Scenes.room(false);
		Engine.Run(0.02f);
		var twa = GameObject.Find("Light").GetComponent<TweenAlpha>();
		float fDuration = twa.duration;
		Assert.True(twa.enabled);
		Assert.InRange(fDuration, 0.1f, 2f);
		// The extra 0.04 seconds covers frame steps; when the fade ends, the tween is off and
		// alpha is 0.3.
		Engine.Run(fDuration + 0.04f);
		Assert.False(twa.enabled);
		Assert.Equal(0.3f, GameObject.Find("Light").GetComponent<UISprite>().color.a);
		// After one more full duration the fade runs again, so the cycle lasts twice the fade
		// time.
		Engine.Run(fDuration);
		Assert.True(twa.enabled);
	}

	[Fact]
	public void smokeCrossesAtARandomHeightAndAgain() {
		Scenes.room(false);
		var twp = GameObject.Find("Smog").GetComponent<TweenPosition>();
		Engine.Run(10.1f);
		Assert.True(twp.enabled);
		Assert.Equal(-541f, twp.from.x);
		Assert.Equal(629f, twp.to.x);
		Assert.Equal(twp.from.y, twp.to.y);
		Assert.InRange(twp.from.y, -416f, 447f);
		Assert.InRange(twp.duration, 8f, 13f);
		float fY = twp.from.y;
		// Waiting 13.1 seconds, which is longer than the longest crossing, means a new crossing
		// has begun from a newly chosen height.
		Engine.Run(13.1f);
		Assert.True(twp.enabled);
		Assert.NotEqual(fY, twp.from.y);
	}

	[Fact]
	public void helpNextTurnsPagesUntilTheLastShowsClose() {
		var gm = Scenes.help();
		Engine.Run(0.02f);
		Assert.Contains("sound: button", RuleTests.output(() => gm.S_Help.goNext.SendMessage("OnClick")));
		Assert.Equal("help2", gm.S_Help.uisContents.spriteName);
		// Each Next press advances the page, and the button's argument holds the current page
		// number.
		Assert.Equal(new[] { "2" }, gm.S_Help.bmNext.strArrArg);
		Assert.False(gm.S_Help.goClose.activeSelf);
		gm.S_Help.goNext.SendMessage("OnClick");
		Assert.Equal("help3", gm.S_Help.uisContents.spriteName);
		Assert.False(gm.S_Help.goNext.activeSelf);
		Assert.True(gm.S_Help.goClose.activeSelf);
	}

	[Fact]
	public void historyUnlocksTheViewedStories() {
		// Each of the 50 characters is one story flag; only flags 5 and 49 are set here.
		var cArrFlags = new string('0', 50).ToCharArray();
		cArrFlags[5] = '1';
		cArrFlags[49] = '1';
		File.WriteAllText("PlayerPrefs.txt", "ViewedStory=" + new string(cArrFlags));
		var shp = Scenes.history();
		Engine.Run(0.02f);
		// Flag 5 shows up as the second entry of uilObj2; an unviewed entry shows the placeholder,
		// has its collider off, and has red dimmed to 100/255.
		Assert.Equal("五十嵐大翔", shp.uilObj2[1].text);
		Assert.True(shp.bcObj2[1].enabled);
		Assert.Equal(1f, shp.uisObj2[1].color.r);
		Assert.Equal("ED3", shp.uilObj7[9].text);
		Assert.Equal("？？？", shp.uilObj2[0].text);
		Assert.False(shp.bcObj2[0].enabled);
		Assert.Equal(100f / 255f, shp.uisObj2[0].color.r);
	}

	[Fact]
	public void storyTypesOneCharacterAtATimeWithNextOff() {
		var tt = Scenes.story("abc", true);
		var spm = GameObject.Find("Manager").GetComponent<StoryPropertyMng>();
		var listShown = new List<string>();
		while (tt.bAnimeStart && Time.time < 5f) {
			Assert.False(spm.goNextBtn.GetComponent<BoxCollider>().enabled);
			Engine.Run(0.02f);
			// Records each distinct text the label shows, so the list holds one entry per typed
			// character.
			if (listShown.Count == 0 || listShown[^1] != spm.uilTextLabel.text) {
				listShown.Add(spm.uilTextLabel.text);
			}
		}
		Assert.Equal(new[] { "a", "ab", "abc" }, listShown);
		Assert.True(spm.goNextBtn.GetComponent<BoxCollider>().enabled);
	}
}
