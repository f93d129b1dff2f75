/*
 * Sets up a dialog panel and closes it when asked. On wake it resizes and moves the background
 * when ApplicationController.onAspect34 is set, and it shows either the two text objects or the
 * two image-based text objects depending on whether the language is Arabic. A tap on the close
 * button plays a short punch-scale animation on the button and then destroys the panel.
 */
using UnityEngine;
using DG.Tweening;

public class ErrorMovieAdBoard : MonoBehaviour
{
	public GameObject	m_CloseButtonObj;
	public GameObject	m_Text1Obj;
	public GameObject	m_Text2Obj;
	public GameObject	m_ARTextImage1Obj;
	public GameObject	m_ARTextImage2Obj;
	public GameObject	m_BGObj;
	
	/// <summary>
	/// Set on the first close tap and never cleared, so later taps return early while the punch
	/// tween runs and the sound and Destroy are not triggered again.
	/// </summary>
	bool m_OnButton;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// iPhone32
		if(ApplicationController.onAspect34){
			m_BGObj.transform.localPosition = new Vector3(0, 50, 0);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860, 1060);
		}

		if(ApplicationController.language == Const.Language.ARABIC){
			// テキスト非表示
			m_Text1Obj.SetActive(false);
			m_Text2Obj.SetActive(false);
			
			// ARテキスト表示
			m_ARTextImage1Obj.SetActive(true);
			m_ARTextImage2Obj.SetActive(true);
		}
		else{
			// テキスト表示
			m_Text1Obj.SetActive(true);
			m_Text2Obj.SetActive(true);
			
			// ARテキスト非表示
			m_ARTextImage1Obj.SetActive(false);
			m_ARTextImage2Obj.SetActive(false);
		}
	}
	
	/// <summary>
	/// Closes the button.
	/// </summary>
	public void OnCloseButton()
	{
		if(m_OnButton == true){
			return;
		}
		
		// ボタンタップサウンド
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		
		m_OnButton = true;
		m_CloseButtonObj.transform.DOPunchScale(new Vector3(0.5f,0.5f,0.5f), 0.2f, 1, 0.0f)
			.OnComplete (() => {
				// ダイアログを閉じる
				Destroy(this.gameObject);
			}
		);
	}
}
