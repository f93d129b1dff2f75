// The start: plays Unity's part for the street map. It builds the scene that Unity would load from the
// game's classes (art is blank), runs its frames and delivers the player's taps, one command a line
// on standard input (see README).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

public static class Program
{
	const float FRAME = 1f / 30f;
	const string USAGE = "usage: set aspect34 on|off | set language N | set event N on|off | open senko|error | tap | send TAG MESSAGE | wait SECONDS | look";
	
	static GameObject m_BoardObj;					// 開いているボード
	
	static void Main()
	{
		Build();
		string line;
		while((line = Console.ReadLine()) != null){
			try{
				Command(line);
			}
			catch(Exception e){
				// Unity のようにエラーを出して続ける
				Console.WriteLine(e.Message);
			}
		}
	}
	
	/// <summary>
	/// Builds the street map scene, as Unity loads it, and plays its first frame.
	/// </summary>
	public static void Build()
	{
		// Parsing and printing go through the invariant culture, so "wait 0.2" parses and
		// positions print as "0.00" on every machine, as the tests expect.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Build is called again for each test, so the previous scene must go first, or its objects
		// would still show in look and be found by tag.
		Host.Clear();
		
		// 花火のプール
		string[] fireworks = {
			"Eff_FireWorks_Red", "Eff_FireWorks_Blue", "Eff_FireWorks_Yellow", "Eff_FireWorks_Green",
			"Eff_Small_FireWorks_Red", "Eff_Small_FireWorks_Blue", "Eff_Small_FireWorks_Yellow", "Eff_Small_FireWorks_Green",
			"Eff_FireWorks_Rocket_BlueRain", "Eff_FireWorks_Rocket_Lingering_Flashes", "Eff_FireWorks_Rocket_PinkSnapCrackle",
			"Eff_Small_FireWorks_BlueRain", "Eff_Small_FireWorks_Lingering_Flashes", "Eff_Small_FireWorks_PinkSnapCrackle",
			"Eff_SenkoHanabi",
		};
		// The pool registers itself under "Fireworks" in its Awake, which the first frame runs.
		// Until that frame, PoolManager.Pools does not hold it.
		new GameObject("Fireworks").AddComponent<SpawnPool>().m_Prefabs = fireworks.Select(name => Prefab(name, "Fireworks").transform).ToArray();
		
		// エフェクト
		EffectController effectController = new GameObject("EffectController"){ tag = "EffectController" }.AddComponent<EffectController>();
		effectController.m_HanabiCameraObj = new GameObject("HanabiCamera");
		effectController.m_HanabiCameraObj.transform.localPosition = new Vector3(0f, 12f, -10f);
		// The prefab is kept only through this field. Prefab takes it out of the scene, so look
		// and FindWithTag never see it.
		effectController.m_CandleEffectPrefab = Prefab("Eff_Candle", "Untagged");
		
		// ボタン
		new GameObject("UIController"){ tag = "UIController" }.AddComponent<UIController>().m_MenuButtonObj = UI("MenuButton", null, true);
		foreach(string name in new[]{ "MoveButtonLeft", "MoveButtonRight" }){
			GameObject moveButtonObj = UI(name, null, true);
			moveButtonObj.tag = "MoveButton";
			moveButtonObj.AddComponent<MoveButton>();
		}
		
		// サウンド
		GameObject audioObj = new GameObject("AudioMixerController"){ tag = "AudioMixerController" };
		AudioMixerController audioMixerController = audioObj.AddComponent<AudioMixerController>();
		audioMixerController.m_AudioSource = audioObj.AddComponent<AudioSource>();
		audioMixerController.m_SystemButtonTapClip = new AudioClip{ name = "SE_SystemButtonTap" };
		
		// This frame runs Awake and Start on everything built above, before any command.
		Host.PlayFrame(FRAME);
	}
	
	/// <summary>
	/// Carries out one command.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// The first two words, so "set language 11" gives "set language", and a line of one word
		// gives just that word.
		string verb = string.Join(" ", words.Take(2));
		if(verb == "set aspect34" && words.Length == 3){
			// Anything but "on" counts as off.
			ApplicationController.onAspect34 = words[2] == "on";
		}
		else if(verb == "set language" && words.Length == 3){
			// A word that is not an integer throws FormatException, which Main prints before
			// reading the next line.
			ApplicationController.language = int.Parse(words[2]);
		}
		else if(verb == "set event" && words.Length == 4){
			// An event past Const.Event.SHIKAKE23 throws IndexOutOfRangeException, which Main
			// prints.
			ApplicationController.eventInfo[int.Parse(words[2])] = words[3] == "on" ? Const.EventInfo.ON : Const.EventInfo.OFF;
		}
		else if(line == "open senko" || line == "open error"){
			// A board opened earlier is not closed here. It stays in the scene, but taps no longer
			// reach it.
			m_BoardObj = line == "open senko" ? SenkoHanabiBoard() : ErrorMovieAdBoard();
			// This frame runs the new board's Awake and Start.
			Host.PlayFrame(FRAME);
		}
		else if(line == "tap"){
			// ボタンの onClick のように、開いているボードの OnCloseButton（入力はフレームの中で扱われる）
			if(m_BoardObj != null){
				// A board that destroyed itself compares equal to null, so after it closes, a tap
				// only plays a frame.
				m_BoardObj.SendMessage("OnCloseButton");
			}
			Host.PlayFrame(FRAME);
		}
		else if(words.Length == 3 && words[0] == "send"){
			// A tag with no active object gives null, and SendMessage on it throws. A message with
			// no receiver throws too. Main prints both.
			GameObject.FindWithTag(words[1]).SendMessage(words[2]);
			Host.PlayFrame(FRAME);
		}
		else if(words.Length == 2 && words[0] == "wait"){
			// At 30 frames a second, "wait 4.5" plays 135 frames and "wait 0.2" plays 6. Under
			// 1/60 second, or a negative time, plays none.
			for(int i = (int)Math.Round(float.Parse(words[1]) * 30f); i > 0; i--){
				Host.PlayFrame(FRAME);
			}
		}
		else if(line == "look"){
			Look();
		}
		else{
			Console.WriteLine(USAGE);
		}
	}
	
	/// <summary>
	/// One line for each active object: name, localPosition, its Image's alpha, its size and scale.
	/// </summary>
	static void Look()
	{
		// Scene order, which is creation order, so output lines keep a fixed order for the tests.
		foreach(GameObject obj in Host.objects.Where(obj => obj.activeInHierarchy)){
			string line = obj.name + " " + obj.transform.localPosition;
			Image image = obj.GetComponent<Image>();
			if(image != null){
				// The " off" suffix is what the tests search for to tell that a hidden button's
				// Image is disabled.
				line += " alpha " + image.color.a.ToString("F2") + (image.enabled ? "" : " off");
			}
			RectTransform rectTransform = obj.GetComponent<RectTransform>();
			if(rectTransform != null){
				line += " size " + rectTransform.sizeDelta.x + "x" + rectTransform.sizeDelta.y + " scale " + rectTransform.localScale;
			}
			Console.WriteLine(line);
		}
	}
	
	/// <summary>
	/// The sparkler event board's prefab.
	/// </summary>
	static GameObject SenkoHanabiBoard()
	{
		GameObject boardObj = new GameObject("EventSenkoHanabiBoard");
		EventSenkoHanabiBoard board = boardObj.AddComponent<EventSenkoHanabiBoard>();
		board.m_BGObj = UI("BG", boardObj, true);
		board.m_TamaImage1Obj = UI("TamaImage1", boardObj, true);
		board.m_TamaImage2Obj = UI("TamaImage2", boardObj, true);
		board.m_TamaImage3Obj = UI("TamaImage3", boardObj, true);
		board.m_TamaImage4Obj = UI("TamaImage4", boardObj, true);
		return boardObj;
	}
	
	/// <summary>
	/// The failed movie ad dialog's prefab.
	/// </summary>
	static GameObject ErrorMovieAdBoard()
	{
		GameObject boardObj = new GameObject("ErrorMovieAdBoard");
		ErrorMovieAdBoard board = boardObj.AddComponent<ErrorMovieAdBoard>();
		board.m_BGObj = UI("BG", boardObj, true);
		board.m_Text1Obj = UI("Text1", boardObj, false);
		board.m_Text2Obj = UI("Text2", boardObj, false);
		board.m_ARTextImage1Obj = UI("ARTextImage1", boardObj, true);
		board.m_ARTextImage2Obj = UI("ARTextImage2", boardObj, true);
		board.m_CloseButtonObj = UI("CloseButton", boardObj, true);
		return boardObj;
	}
	
	/// <summary>
	/// A blank UI object under the parent, with an Image where it has one.
	/// </summary>
	static GameObject UI(string name, GameObject parent, bool hasImage)
	{
		// Passing RectTransform is what makes the stub give a RectTransform, so look prints size
		// and scale.
		GameObject obj = hasImage ? new GameObject(name, typeof(RectTransform), typeof(Image)) : new GameObject(name, typeof(RectTransform));
		obj.transform.parent = parent == null ? null : parent.transform;
		return obj;
	}
	
	/// <summary>
	/// A blank prefab: an asset, which the scene does not hold until it is spawned or instantiated.
	/// </summary>
	static GameObject Prefab(string name, string tag)
	{
		GameObject prefab = new GameObject(name){ tag = tag };
		// Taken out of the scene, so the prefab gets no frames, is not listed by look and is not
		// found by tag. Only its spawned or instantiated copies are.
		Host.objects.Remove(prefab);
		return prefab;
	}
}
