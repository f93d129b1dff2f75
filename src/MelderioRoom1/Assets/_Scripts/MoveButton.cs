using UnityEngine;
using UnityEngine.UI;

public class MoveButton : MonoBehaviour
{
	/// <summary>
	/// Hides the button.
	/// </summary>
	void HideButton()
	{
		// オブジェクトは有効のまま（UnHideButton がタグで見つけられるように）画像だけ消す
		gameObject.GetComponent<Image>().enabled = false;
	}
	
	/// <summary>
	/// Uns the hide button.
	/// </summary>
	void UnHideButton()
	{
		// Needs an Image on this object. Program builds each move button with one.
		gameObject.GetComponent<Image>().enabled = true;
	}
}
