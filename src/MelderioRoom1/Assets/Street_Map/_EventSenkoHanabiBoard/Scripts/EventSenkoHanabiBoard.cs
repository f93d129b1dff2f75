/*
 * Runs a timed sequence of four images while a senko hanabi effect plays. Start hides the move and
 * menu buttons and asks the object tagged EffectController to show the effect. Update then
 * advances one timer and, at 4, 8, 12 and 15 seconds, shows the next image and fades out the
 * current one. Each m_OnTama flag arms one stage, and the stage clears its own flag when it fires,
 * so it runs only once. The last fade, or the close button, calls CloseProc, which starts the
 * regular fireworks, restores the buttons and destroys the board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EventSenkoHanabiBoard : MonoBehaviour
{
	public GameObject	m_TamaImage1Obj;
	public GameObject	m_TamaImage2Obj;
	public GameObject	m_TamaImage3Obj;
	public GameObject	m_TamaImage4Obj;
	public GameObject	m_BGObj;
	
	Image		m_TamaImage1;
	Image		m_TamaImage2;
	Image		m_TamaImage3;
	Image		m_TamaImage4;
	
	bool m_OnTama1;
	bool m_OnTama2;
	bool m_OnTama3;
	bool m_OnTama4;
	
	/// <summary>
	/// Seconds accumulated in Update and never reset, so the stage thresholds are absolute times
	/// measured from the first frame.
	/// </summary>
	float m_Timer;
	
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake()
	{
		// iPhone32
		if(ApplicationController.onAspect34){
			m_BGObj.transform.localPosition = new Vector3(0, 15, 0);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860, 990);
		}
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start()
	{
		// 移動ボタン非表示
		GameObject[] moveButtonObjs = GameObject.FindGameObjectsWithTag("MoveButton");
		for(int i=0; i<moveButtonObjs.Length; i++){
			moveButtonObjs[i].SendMessage("HideButton");
		}
		
		// メニューボタン非表示
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
		
		// 初期化
		m_TamaImage1Obj.SetActive(true);
		m_TamaImage2Obj.SetActive(false);
		m_TamaImage3Obj.SetActive(false);
		m_TamaImage4Obj.SetActive(false);
		m_OnTama1 = true;
		m_TamaImage1 = m_TamaImage1Obj.GetComponent<Image>();
		m_TamaImage2 = m_TamaImage2Obj.GetComponent<Image>();
		m_TamaImage3 = m_TamaImage3Obj.GetComponent<Image>();
		m_TamaImage4 = m_TamaImage4Obj.GetComponent<Image>();
		
		// 線香花火表示
		GameObject.FindWithTag("EffectController").SendMessage("DispSenkoHanabi");
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		m_Timer += Time.deltaTime;
		
		// 球１アニメ
		if(m_OnTama1 == true && m_Timer >= 4f){
			m_OnTama1 = false;
			m_TamaImage2Obj.SetActive(true);
			
			DOTween.ToAlpha(
				() => m_TamaImage1.color,
				color => m_TamaImage1.color = color , 
				0f, 1f
			).OnComplete(() => {
				m_TamaImage1Obj.SetActive(false);
			});
			
			m_OnTama2 = true;
		}
		
		// 球２アニメ
		if(m_OnTama2 == true && m_Timer >= 8f){
			m_OnTama2 = false;
			m_TamaImage3Obj.SetActive(true);
			
			DOTween.ToAlpha(
				() => m_TamaImage2.color,
				color => m_TamaImage2.color = color , 
				0f, 1f
			).OnComplete(() => {
				m_TamaImage2Obj.SetActive(false);
			});
			
			m_OnTama3 = true;
		}
		
		// 球３アニメ
		if(m_OnTama3 == true && m_Timer >= 12f){
			m_OnTama3 = false;
			m_TamaImage4Obj.SetActive(true);
			
			DOTween.ToAlpha(
				() => m_TamaImage3.color,
				color => m_TamaImage3.color = color , 
				0f, 1f
			).OnComplete(() => {
				m_TamaImage3Obj.SetActive(false);
			});
			
			m_OnTama4 = true;
		}
		
		// 球４アニメ
		if(m_OnTama4 == true && m_Timer >= 15f){
			m_OnTama4 = false;
			
			DOTween.ToAlpha(
				() => m_TamaImage4.color,
				color => m_TamaImage4.color = color , 
				0f, 5f
			).OnComplete(() => {
				CloseProc();
			});
			
			
		}
	}
	
	/// <summary>
	/// Raises the close button event.
	/// </summary>
	public void OnCloseButton()
	{
		// Closes at once and skips any stages not yet reached.
		CloseProc();
	}
	
	/// <summary>
	/// Closes the proc.
	/// </summary>
	void CloseProc()
	{
		// 本来の花火開始
		GameObject.FindWithTag("EffectController").SendMessage("DispHanabi");
		
		// 移動ボタン表示
		GameObject[] moveButtonObjs = GameObject.FindGameObjectsWithTag("MoveButton");
		for(int i=0; i<moveButtonObjs.Length; i++){
			moveButtonObjs[i].SendMessage("UnHideButton");
		}
		
		// メニューボタン表示
		GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
		
		Destroy(gameObject);
	}
}
