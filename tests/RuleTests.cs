using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's world is static: one test at a time, each from an empty scene and no saved keys.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The rules the jobs rest on.</summary>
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
}
