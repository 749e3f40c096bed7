using UnityEngine;

/// <summary>
/// A button: a tap sends strFunctionName to goTarget with strArrArg.
/// </summary>
public class BtnMng : MonoBehaviour {
	/// <summary>The object the tap is sent to.</summary>
	public GameObject goTarget;
	/// <summary>The method called on goTarget.</summary>
	public string strFunctionName;
	/// <summary>The argument handed to it.</summary>
	public string[] strArrArg;

	/// <summary>
	/// The message a tap sends.
	/// </summary>
	void OnClick() {
		goTarget.SendMessage(strFunctionName, strArrArg);
	}
}
