/// <summary>
/// Holds the game's shared constants as static readonly fields grouped in nested classes: storage
/// key strings, and int codes for sound, save state, rewarded video type, items, item states,
/// events, hints, languages, zoom type and several two-state settings. Other code uses these ints
/// as array indexes and compares the entries against them, as EffectController does with
/// ApplicationController.eventInfo[Const.Event.SHIKAKE15] and EventInfo.OFF. ZoomItemInfo pairs an
/// item number with a zoom type. The fields are static readonly rather than const, so they are read
/// at run time and cannot serve as switch case labels.
/// </summary>
public static class Const
{
	public static class PlayerPrefsKey
	{
		/// <summary>
		/// Each value equals its field name. The EventInfo, HintInfo, ItemInfo and Item1 to Item6
		/// keys each have a Save-prefixed twin. Changing a string changes the key that every reader
		/// and writer looks up.
		/// </summary>
		public static readonly string VersionNo = "VersionNo";
		public static readonly string SoundOn = "SoundOn";
		public static readonly string MusicVolume = "MusicVolume";
		public static readonly string EffectVolume = "EffectVolume";
		public static readonly string SaveGameOn = "SaveGameOn";
		public static readonly string EventInfo = "EventInfo";
		public static readonly string HintInfo = "HintInfo";
		public static readonly string ItemInfo = "ItemInfo";
		public static readonly string Item1 = "Item1";
		public static readonly string Item2 = "Item2";
		public static readonly string Item3 = "Item3";
		public static readonly string Item4 = "Item4";
		public static readonly string Item5 = "Item5";
		public static readonly string Item6 = "Item6";
		public static readonly string Language = "Language";
		public static readonly string PanelWallNo = "PanelWallNo";
		public static readonly string SaveEventInfo = "SaveEventInfo";
		public static readonly string SaveHintInfo = "SaveHintInfo";
		public static readonly string SaveItemInfo = "SaveItemInfo";
		public static readonly string SaveItem1 = "SaveItem1";
		public static readonly string SaveItem2 = "SaveItem2";
		public static readonly string SaveItem3 = "SaveItem3";
		public static readonly string SaveItem4 = "SaveItem4";
		public static readonly string SaveItem5 = "SaveItem5";
		public static readonly string SaveItem6 = "SaveItem6";
		public static readonly string ShojiOpen = "ShojiOpen";
		public static readonly string ItemSakuraPartsCount = "ItemSakuraPartsCount";
		public static readonly string AndonLight = "AndonLight";
		public static readonly string ThrowShuriken = "ThrowShuriken";
		public static readonly string SenkoHanabi = "SenkoHanabi";
	}
	public static class Sound
	{
		public static readonly int SOUND_OFF = 0;
		public static readonly int SOUND_ON = 1;
	}
	public static class SaveGame
	{
		public static readonly int DATA_NASHI = 0;
		public static readonly int DATA_ARI = 1;
	}
	public static class RewardedVideoType
	{
		public static readonly int HINT = 1;
		public static readonly int ANSWER = 2;
	}
	public static class Item
	{
		/// <summary>
		/// Item codes run from 0 to 18 with no gaps, so an array indexed by them needs 19 slots.
		/// </summary>
		public static readonly int NAYA_KEY = 0;
		public static readonly int SAKURA_PARTS1 = 1;
		public static readonly int SAKURA_PARTS2 = 2;
		public static readonly int PIC_PARTS1 = 3;
		public static readonly int PIC_PARTS2 = 4;
		public static readonly int SANKAKU_PARTS = 5;
		public static readonly int HURIN = 6;
		public static readonly int SHOJI_KEY = 7;
		public static readonly int TAMAAMI = 8;
		public static readonly int TOTTE = 9;
		public static readonly int SHURIKEN = 10;
		public static readonly int MEMO = 11;
		public static readonly int HANABI = 12;
		public static readonly int OMEN = 13;
		public static readonly int LAST_KEY = 14;
		public static readonly int PIC_PARTS_GATTAI = 15;
		public static readonly int SAKURA_PARTS = 16;
		public static readonly int SAKURA_PARTS_2KO = 17;
		public static readonly int OPEN_MEMO = 18;
	}
	public static class ItemInfo
	{
		/// <summary>
		/// DELETE_ITEM is 9, not 5, so the values 5 to 8 are unused in this set.
		/// </summary>
		public static readonly int NO_ITEM = 0;
		public static readonly int GET_ITEM = 1;
		public static readonly int SELECT_ITEM = 2;
		public static readonly int PUT_ITEM = 3;
		public static readonly int ZOOM_ITEM = 4;
		public static readonly int DELETE_ITEM = 9;
	}
	public static class Event
	{
		/// <summary>
		/// Event codes run from 0 (DOOR) to 23, and SHIKAKEn has the value n, so an array indexed
		/// by them needs 24 slots.
		/// </summary>
		public static readonly int DOOR = 0;
		public static readonly int SHIKAKE1 = 1;
		public static readonly int SHIKAKE2 = 2;
		public static readonly int SHIKAKE3 = 3;
		public static readonly int SHIKAKE4 = 4;
		public static readonly int SHIKAKE5 = 5;
		public static readonly int SHIKAKE6 = 6;
		public static readonly int SHIKAKE7 = 7;
		public static readonly int SHIKAKE8 = 8;
		public static readonly int SHIKAKE9 = 9;
		public static readonly int SHIKAKE10 = 10;
		public static readonly int SHIKAKE11 = 11;
		public static readonly int SHIKAKE12 = 12;
		public static readonly int SHIKAKE13 = 13;
		public static readonly int SHIKAKE14 = 14;
		public static readonly int SHIKAKE15 = 15;
		public static readonly int SHIKAKE16 = 16;
		public static readonly int SHIKAKE17 = 17;
		public static readonly int SHIKAKE18 = 18;
		public static readonly int SHIKAKE19 = 19;
		public static readonly int SHIKAKE20 = 20;
		public static readonly int SHIKAKE21 = 21;
		public static readonly int SHIKAKE22 = 22;
		public static readonly int SHIKAKE23 = 23;
	}
	public static class EventInfo
	{
		public static readonly int OFF = 0;
		public static readonly int ON = 1;
	}
	public static class Hint
	{
		/// <summary>
		/// Hint codes are shifted by one from Event codes and have no DOOR entry: Event.SHIKAKE15
		/// is 15 but Hint.SHIKAKE15 is 14, so the two sets cannot be swapped.
		/// </summary>
		public static readonly int SHIKAKE1 = 0;
		public static readonly int SHIKAKE2 = 1;
		public static readonly int SHIKAKE3 = 2;
		public static readonly int SHIKAKE4 = 3;
		public static readonly int SHIKAKE5 = 4;
		public static readonly int SHIKAKE6 = 5;
		public static readonly int SHIKAKE7 = 6;
		public static readonly int SHIKAKE8 = 7;
		public static readonly int SHIKAKE9 = 8;
		public static readonly int SHIKAKE10 = 9;
		public static readonly int SHIKAKE11 = 10;
		public static readonly int SHIKAKE12 = 11;
		public static readonly int SHIKAKE13 = 12;
		public static readonly int SHIKAKE14 = 13;
		public static readonly int SHIKAKE15 = 14;
		public static readonly int SHIKAKE16 = 15;
		public static readonly int SHIKAKE17 = 16;
		public static readonly int SHIKAKE18 = 17;
		public static readonly int SHIKAKE19 = 18;
		public static readonly int SHIKAKE20 = 19;
		public static readonly int SHIKAKE21 = 20;
		public static readonly int SHIKAKE22 = 21;
		public static readonly int SHIKAKE23 = 22;
	}
	public static class HintInfo
	{
		public static readonly int OFF = 0;
		public static readonly int ON = 1;
	}
	public static class Language
	{
		/// <summary>
		/// Codes run from 0 to 11. ErrorMovieAdBoard compares the current language against ARABIC
		/// (11) to choose between its text objects and its image-based text.
		/// </summary>
		public static readonly int ENGLISH = 0;
		public static readonly int JAPANESE = 1;
		public static readonly int CHINESE_SIMPLIFIED = 2;
		public static readonly int CHINESE_TRADITIONAL = 3;
		public static readonly int KOREAN = 4;
		public static readonly int SPANISH = 5;
		public static readonly int GERMAN = 6;
		public static readonly int FRENCH = 7;
		public static readonly int RUSSIAN = 8;
		public static readonly int ITALIAN = 9;
		public static readonly int PORTUGUESE = 10;
		public static readonly int ARABIC = 11;
	}
	public static class ZoomItemType
	{
		public static readonly int GET_ITEM = 0;
		public static readonly int ZOOM_ITEM = 1;
	}
	public static class Shoji
	{
		public static readonly int CLOSE = 0;
		public static readonly int OPEN = 1;
	}
	public static class AndonLight
	{
		public static readonly int WHITE = 0;
		public static readonly int BLUE = 1;
	}
	public static class ThrowShuriken
	{
		public static readonly int NO_THROW = 0;
		public static readonly int THROW = 1;
	}
}
/// <summary>
/// Plain holder for an item number and a zoom type, both set together by the constructor. The
/// fields stay public and can be changed afterwards.
/// </summary>
public class ZoomItemInfo
{
	public int itemNo;
	public int zoomType;
	
	public ZoomItemInfo(int _itemNo, int _zoomType)
	{
		itemNo = _itemNo;
		zoomType = _zoomType;
	}
}
