using UnityEngine;

public class AudioMixerController : MonoBehaviour
{
	public AudioSource	m_AudioSource;				// 効果音を鳴らすソース
	public AudioClip	m_SystemButtonTapClip;		// システムボタンのタップ音
	
	/// <summary>
	/// Plays the system button tap sound.
	/// </summary>
	void PlaySystemButtonTapSound()
	{
		// Private, so this runs only by name through SendMessage, which finds non-public methods.
		m_AudioSource.PlayOneShot(m_SystemButtonTapClip);
	}
}
