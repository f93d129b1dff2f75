/*
 * Drives fireworks and candle effects by spawning pooled objects and moving a camera. DispHanabi
 * either arms a repeating colour cycle in Update, when the DOOR event is ON, or spawns one set of
 * rocket effects. The cycle steps red, blue, yellow, green and back to red, and each step fires
 * once m_Timer reaches 5 seconds, then resets it. DeleteHanabi clears the cycle flags, despawns
 * every object tagged Fireworks and moves the hanabi camera away; both Disp methods call it first,
 * so each show starts from an empty set. The methods are private and are reached by name through
 * SendMessage, as EventSenkoHanabiBoard does.
 */
using UnityEngine;
using PathologicalGames;

public class EffectController : MonoBehaviour
{
	public GameObject m_HanabiCameraObj;				// 花火用カメラのオブジェクト
	public GameObject m_CandleEffectPrefab;				// ローソクエフェクト（プレハブ）
	/// <summary>
	/// Holds the single candle instance. Unity's null check returns true after Destroy, so
	/// InitCandleEffect can create a new one after DeleteCandleEffect.
	/// </summary>
	GameObject			m_CandleEffectObj;				// ローソクエフェクト（オブジェクト）
	float				m_Timer;						// タイマー
	/// <summary>
	/// At most one of the four colour flags is true at a time. Each Update branch clears its own
	/// flag and sets the next one, and DeleteHanabi clears all four to stop the cycle.
	/// </summary>
	bool				m_OnRed;
	bool				m_OnBlue;
	bool				m_OnYellow;
	bool				m_OnGreen;
	
	// Update is called once per frame
	void Update ()
	{
		m_Timer += Time.deltaTime;
		// Each branch resets m_Timer to 0, and the next branch needs at least 5, so only one
		// colour fires per frame even though these are separate ifs. For example, DispHanabi sets
		// m_Timer to 4, so red fires about 1 second later and blue 5 seconds after that.
		if(m_OnRed && m_Timer >= 5f){
			Transform prefabMain = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Red"];
			// Every main burst in the cycle sits 0.8 higher on y when onAspect34 is set (10.7
			// becomes 11.5). The small bursts near x 30 use the same positions in both cases.
			if(ApplicationController.onAspect34){
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.8f, 11.5f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.2f, 11.8f, 0f), Quaternion.identity);
			}
			else{
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.8f, 10.7f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.2f, 11.0f, 0f), Quaternion.identity);
			}
			Transform prefabSub = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_Red"];
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(30.1f, 10.4f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.6f, 10.3f, 0f), Quaternion.identity);
			m_Timer = 0f;
			m_OnRed = false;
			m_OnBlue = true;
		}
		if(m_OnBlue && m_Timer >= 5f){
			Transform prefabMain = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Blue"];
			if(ApplicationController.onAspect34){
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.7f, 11.8f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.0f, 12.8f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.3f, 11.3f, 0f), Quaternion.identity);
			}
			else{
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.7f, 11.0f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.0f, 12.0f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.3f, 10.5f, 0f), Quaternion.identity);
			}
			Transform prefabSub = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_Blue"];
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.9f, 10.5f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.6f, 10.3f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(30.1f, 10.2f, 0f), Quaternion.identity);
			m_Timer = 0f;
			m_OnBlue = false;
			m_OnYellow = true;
		}
		if(m_OnYellow && m_Timer >= 5f){
			Transform prefabMain = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Yellow"];
			if(ApplicationController.onAspect34){
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.0f, 11.3f, 0f), Quaternion.identity);
			}
			else{
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.0f, 10.5f, 0f), Quaternion.identity);
			}
			Transform prefabSub = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_Yellow"];
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(30.0f, 10.2f, 0f), Quaternion.identity);
			m_Timer = 0f;
			m_OnYellow = false;
			m_OnGreen = true;
		}
		if(m_OnGreen && m_Timer >= 5f){
			Transform prefabMain = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Green"];
			if(ApplicationController.onAspect34){
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.7f, 12.8f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(9.5f, 11.3f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.6f, 13.3f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.4f, 12f, 0f), Quaternion.identity);
			}
			else{
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(8.7f, 12f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(9.5f, 10.5f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(10.6f, 12.5f, 0f), Quaternion.identity);
				PoolManager.Pools["Fireworks"].Spawn(prefabMain, new Vector3(11.4f, 11.2f, 0f), Quaternion.identity);
			}
			Transform prefabSub = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_Green"];
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.9f, 10.7f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.6f, 10.5f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(29.8f, 10.2f, 0f), Quaternion.identity);
			PoolManager.Pools["Fireworks"].Spawn(prefabSub, new Vector3(30.1f, 10.4f, 0f), Quaternion.identity);
			m_Timer = 0f;
			m_OnGreen = false;
			// Wrapping back to red makes the cycle repeat every 20 seconds (four steps of 5) until
			// DeleteHanabi clears the flags.
			m_OnRed = true;
		}
	}
	
	/// <summary>
	/// Inits the candle effect.
	/// </summary>
	void InitCandleEffect()
	{
		// Repeated calls keep the existing object instead of creating a second one.
		if(m_CandleEffectObj == null){
			// ローソクエフェクトのインスタンス化
			m_CandleEffectObj = (GameObject)Instantiate(m_CandleEffectPrefab, new Vector3(10f, -20f, 0f), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Frames the in candle effect.
	/// </summary>
	void FrameInCandleEffect()
	{
		// The candle is shown and hidden by moving it between this position and the one it was
		// created at. These methods do nothing before InitCandleEffect has run.
		if(m_CandleEffectObj != null){
			if(ApplicationController.onAspect34){
				m_CandleEffectObj.transform.localPosition = new Vector3(-5.55f, -5.5f, 0f);
			}
			else{
				m_CandleEffectObj.transform.localPosition = new Vector3(-5.55f, -6.3f, 0f);
			}
		}
	}
	
	/// <summary>
	/// Frames the out candle effect.
	/// </summary>
	void FrameOutCandleEffect()
	{
		if(m_CandleEffectObj != null){
			m_CandleEffectObj.transform.localPosition = new Vector3(10f, -20f, 0f);
		}
	}
	
	/// <summary>
	/// Deletes the candle effect.
	/// </summary>
	void DeleteCandleEffect()
	{
		if(m_CandleEffectObj != null){
			Destroy(m_CandleEffectObj);
		}
	}
	
	/// <summary>
	/// Disps the hanabi.
	/// </summary>
	void DispHanabi()
	{
		// 開けたらやる
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.OFF){
			// When SHIKAKE15 is OFF, this returns before DeleteHanabi, so any effects already
			// spawned and the current camera position stay as they are.
			return;
		}
		
		// DeleteHanabi also moves the camera back to x 0, which undoes FrameInHanabiCamera from
		// DispSenkoHanabi.
		DeleteHanabi();
		
		if(ApplicationController.eventInfo[Const.Event.DOOR] == Const.EventInfo.ON){
			// Starting at 4 rather than 0 makes the first red burst come about 1 second after this
			// call instead of 5.
			m_Timer = 4f;
			m_OnRed = true;
			m_OnBlue = false;
			m_OnYellow = false;
			m_OnGreen = false;
		}
		else{
			// With DOOR not ON, a one-off set fires: three rocket effects at (10, 11) and three
			// small ones at (30, 10). No flag is set, so nothing repeats.
			Transform prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Rocket_BlueRain"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(10f, 11f, 0f), Quaternion.identity);
			
			prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Rocket_Lingering_Flashes"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(10f, 11f, 0f), Quaternion.identity);
			
			prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_FireWorks_Rocket_PinkSnapCrackle"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(10f, 11f, 0f), Quaternion.identity);
			
			prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_BlueRain"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(30f, 10f, 0f), Quaternion.identity);
			
			prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_Lingering_Flashes"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(30f, 10f, 0f), Quaternion.identity);
			
			prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_Small_FireWorks_PinkSnapCrackle"];
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(30f, 10f, 0f), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Deletes the hanabi.
	/// </summary>
	void DeleteHanabi()
	{
		FrameOutHanabiCamera();
		m_OnRed = false;
		m_OnBlue = false;
		m_OnYellow = false;
		m_OnGreen = false;
		
		// Every object tagged Fireworks goes back to the pool, whoever spawned it.
		GameObject[] fireworks = GameObject.FindGameObjectsWithTag("Fireworks");
		for(int i=0; i<fireworks.Length; i++){
			PoolManager.Pools["Fireworks"].Despawn(fireworks[i].transform);
		}
	}
	
	/// <summary>
	/// Disps the senko hanabi.
	/// </summary>
	void DispSenkoHanabi()
	{
		DeleteHanabi();
		// The senko effect spawns at y 13.1 when onAspect34 is set and at y 12.6 otherwise.
		FrameInHanabiCamera();
		
		Transform prefab = PoolManager.Pools["Fireworks"].prefabs["Eff_SenkoHanabi"];
		if(ApplicationController.onAspect34){
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(10.0f, 13.1f, 0f), Quaternion.identity);
		}
		else{
			PoolManager.Pools["Fireworks"].Spawn(prefab, new Vector3(10.0f, 12.6f, 0f), Quaternion.identity);
		}
	}
	
	/// <summary>
	/// Frames the in hanabi camera.
	/// </summary>
	void FrameInHanabiCamera()
	{
		// FrameIn and FrameOut differ only in x (10 versus 0); both keep y at 12 and z at -10.
		m_HanabiCameraObj.transform.localPosition = new Vector3(10f, 12f, -10f);
	}
	
	/// <summary>
	/// Frames the out hanabi camera.
	/// </summary>
	void FrameOutHanabiCamera()
	{
		m_HanabiCameraObj.transform.localPosition = new Vector3(0f, 12f, -10f);
	}
	
	/// <summary>
	/// Frames the in hanabi camera100.
	/// </summary>
	void FrameInHanabiCamera100()
	{
		// 開けたらやる
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.OFF){
			// Like DispHanabi, this does nothing while SHIKAKE15 is OFF and leaves the camera
			// where it was.
			return;
		}
		
		if(ApplicationController.onAspect34){
			m_HanabiCameraObj.transform.localPosition = new Vector3(26.7f, 9.5f, -10f);
		}
		else{
			m_HanabiCameraObj.transform.localPosition = new Vector3(27.4f, 10.0f, -10f);
		}
	}
	
	/// <summary>
	/// Frames the in hanabi camera200.
	/// </summary>
	void FrameInHanabiCamera200()
	{
		// 開けたらやる
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE15] == Const.EventInfo.OFF){
			// Uses the same SHIKAKE15 gate as FrameInHanabiCamera100; only the target positions
			// differ.
			return;
		}
		
		if(ApplicationController.onAspect34){
			m_HanabiCameraObj.transform.localPosition = new Vector3(32.8f, 9.0f, -10f);
		}
		else{
			m_HanabiCameraObj.transform.localPosition = new Vector3(32.2f, 9.4f, -10f);
		}
	}
}
