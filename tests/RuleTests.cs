using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's world is static: one test at a time, each from an empty scene and no saved keys.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules the scripts rest on.</summary>
public class RuleTests {
	public RuleTests() => PlayerPrefs.DeleteAll();

	/// <summary>What the game writes to the console (its sounds) while act runs.</summary>
	public static string output(Action act) {
		var sw = new StringWriter();
		var twOld = Console.Out;
		Console.SetOut(sw);
		try {
			act();
		} finally {
			Console.SetOut(twOld);
		}
		return sw.ToString();
	}

	[Fact]
	public void myMethodFindsFoodsAndTimesMoves() {
		var gm = Scenes.room(false);
		Assert.Equal(1, MyLibrary.MyMethod.getFoodTargetNum(ref gm.listFoodAppear, 2));
		Assert.Equal(-1, MyLibrary.MyMethod.getFoodTargetNum(ref gm.listFoodAppear, 99));
		Assert.Equal(5f * 0.013f, MyLibrary.MyMethod.getTwpDurationTime(10f, 13f, 20f, 24f, 0.013f), 5);
	}

	[Fact]
	public void historyWithNothingSavedShowsOnlyTheFirstStory() {
		var shp = Scenes.history();
		Engine.Run(0.02f);
		var listOpen = new List<string>();
		foreach (var uilArr in new[] { shp.uilObj1, shp.uilObj2, shp.uilObj3, shp.uilObj4, shp.uilObj5, shp.uilObj6, shp.uilObj7 }) {
			listOpen.AddRange(Array.FindAll(Array.ConvertAll(uilArr, uil => uil.text), str => str != "？？？"));
		}
		Assert.Equal(new[] { "転入生" }, listOpen);
	}

	[Fact]
	public void typingBreaksLinesAtAtSignsAndResetsForTheNextMessage() {
		var tt = Scenes.story("a@b", true);
		var spm = GameObject.Find("Manager").GetComponent<StoryPropertyMng>();
		Engine.Run(1f);
		Assert.Equal("a\nb", spm.uilTextLabel.text);
		Assert.True(spm.goNextBtn.GetComponent<BoxCollider>().enabled);
		Assert.False(tt.bHighSpeed);
		Assert.Equal(string.Empty, tt.strViewText);
		tt.strMessageText = "cd";
		tt.textshow();
		Engine.Run(1f);
		Assert.Equal("cd", spm.uilTextLabel.text);
	}
}
