using UnityEngine;

/// <summary>
/// The player's saved parameters on the "PPManager" object, kept in PlayerPrefs.
/// </summary>
public class PPMng : MonoBehaviour {
	/// <summary>The scene's PPMng.</summary>
	public static PPMng Instance;
	/// <summary>One char a story, '1' when it has been viewed.</summary>
	public char[] cViewedStorys;
	/// <summary>Number of stories.</summary>
	private const int iStoryNum = 50;

	void Awake() {
		Instance = this;
	}

	/// <summary>
	/// Reads the viewed-story flags; all '0' when nothing is saved.
	/// </summary>
	public void getPPViewedStory() {
		cViewedStorys = PlayerPrefs.GetString("ViewedStory", new string('0', iStoryNum)).ToCharArray();
	}

	/// <summary>
	/// Adds one to the saved money.
	/// </summary>
	public void setPPAddMoney() {
		PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money", 0) + 1);
	}
}
