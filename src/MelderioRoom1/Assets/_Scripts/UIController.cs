using UnityEngine;

public class UIController : MonoBehaviour
{
	public GameObject m_MenuButtonObj;					// メニューボタン
	
	/// <summary>
	/// Disps the menu button.
	/// </summary>
	void DispMenuButton()
	{
		m_MenuButtonObj.SetActive(true);
	}
	
	/// <summary>
	/// Uns the disp menu button.
	/// </summary>
	void UnDispMenuButton()
	{
		// An inactive object cannot be found by tag, so DispMenuButton reaches it through this
		// field.
		m_MenuButtonObj.SetActive(false);
	}
}
