using UnityEngine;

/// <summary>
/// The application's manager; ItemShop holds a reference to it only.
/// </summary>
public class AppMng : MonoBehaviour {
}
