using UnityEngine;
using System.Collections.Generic;

namespace MyLibrary {
	/// <summary>
	/// Helpers shared by the game's scripts.
	/// </summary>
	public static class MyMethod {
		/// <summary>
		/// The index in listFood of the food with that iFoodNum, -1 when none.
		/// </summary>
		public static int getFoodTargetNum(ref List<GameMng.FoodAppear> listFood, int iFoodNum) {
			return listFood.FindIndex(fa => fa.goObj.GetComponent<Food>().iFoodNum == iFoodNum);
		}

		/// <summary>
		/// A tween's duration: the straight distance times fSpeed (seconds a unit).
		/// </summary>
		public static float getTwpDurationTime(float fFromX, float fToX, float fFromY, float fToY, float fSpeed) {
			return System.MathF.Sqrt((fToX - fFromX) * (fToX - fFromX) + (fToY - fFromY) * (fToY - fFromY)) * fSpeed;
		}

		/// <summary>
		/// Puts goChild under goParent at that local scale and position.
		/// </summary>
		public static void setParrent(ref GameObject goChild, ref GameObject goParent, Vector3 v3Scale, Vector3 v3Pos) {
			goChild.transform.parent = goParent.transform;
			goChild.transform.localScale = v3Scale;
			goChild.transform.localPosition = v3Pos;
		}
	}
}
