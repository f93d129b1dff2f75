/// <summary>
/// The game's global state that the scripts read (saved data and the screen set it).
/// </summary>
public class ApplicationController
{
	public static bool	onAspect34;											// 3:4 の画面レイアウト
	public static int	language = Const.Language.ENGLISH;					// Const.Language
	/// <summary>
	/// Sized so Const.Event.SHIKAKE23 is the last valid index. Higher ones throw.
	/// </summary>
	public static int[]	eventInfo = new int[Const.Event.SHIKAKE23 + 1];		// Const.Event ごとの Const.EventInfo（始めは OFF）
}
