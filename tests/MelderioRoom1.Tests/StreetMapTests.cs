/*
 * Drives the street map only through Program's text commands and checks what they print, mostly
 * the "look" listing of active objects. Each test starts from a freshly built scene with reset
 * global settings, then runs command batches through Look. Each Look batch's output holds just its
 * own commands, any sounds they played and a final snapshot. Scene, settings and console are
 * static, so two tests running at once would share them.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The street map's jobs, in the start's scene, through its commands (one scene in static state: one test at a time).
/// </summary>
public class StreetMapTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every test. Build rebuilds the
	/// scene but leaves ApplicationController's statics alone, so they are reset here first.
	/// </summary>
	public StreetMapTests()
	{
		ApplicationController.onAspect34 = false;
		ApplicationController.language = Const.Language.ENGLISH;
		// Sets every event entry back to 0, so a "set event" from an earlier test cannot carry
		// over.
		Array.Clear(ApplicationController.eventInfo);
		Program.Build();
	}
	
	/// <summary>
	/// Carries out the commands, then look: all that they printed.
	/// </summary>
	static string Look(params string[] commands)
	{
		// A fresh writer on each call keeps the returned text to this batch only; PlayOneShot
		// lines go here too.
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach(string command in commands){
			Program.Command(command);
		}
		// The look comes last, so the snapshot shows the state after every command's frames have
		// played.
		Program.Command("look");
		return output.ToString();
	}
	
	static int Count(string look, string pattern)
	{
		// The pattern is a regex, so positions passed here have their dots and parentheses
		// escaped, unlike the plain strings given to Assert.Contains.
		return Regex.Matches(look, pattern).Count;
	}
	
	/// <summary>
	/// The sparkler board has closed: buttons shown again, the fireworks show started, the board gone.
	/// </summary>
	static void AssertSenkoBoardClosed(string look)
	{
		Assert.DoesNotContain("EventSenkoHanabiBoard", look);
		// Look prints " off" only for a disabled Image, so its absence means both MoveButton
		// images were enabled again.
		Assert.DoesNotContain(" off", look);
		Assert.Contains("MenuButton", look);
		Assert.DoesNotContain("Eff_SenkoHanabi", look);
		Assert.Contains("Eff_FireWorks_Rocket_BlueRain", look);
	}
	
	[Theory]
	[InlineData("off", "Eff_SenkoHanabi (10.00, 12.60, 0.00)", "BG (0.00, 0.00, 0.00) alpha 1.00 size 0x0")]
	[InlineData("on", "Eff_SenkoHanabi (10.00, 13.10, 0.00)", "BG (0.00, 15.00, 0.00) alpha 1.00 size 860x990")]
	public void SparklerEventShowsTheBallsInTurnThenClosesItself(string aspect34, string senkoHanabi, string bg)
	{
		string look = Look("set event 15 on", "set aspect34 " + aspect34, "open senko");
		// Both move buttons are found hidden: each of their two lines ends in " off".
		Assert.Equal(2, Count(look, "MoveButton.* off"));
		Assert.DoesNotContain("MenuButton", look);
		Assert.Contains(senkoHanabi, look);
		Assert.Contains(bg, look);
		Assert.Contains("HanabiCamera (10.00, 12.00, -10.00)", look);
		Assert.Contains("TamaImage1 ", look);
		Assert.DoesNotContain("TamaImage2", look);
		
		// Waits add up: 4.5 s is round(4.5 × 30) = 135 frames, and the later checks fall at 5.5,
		// 8.5 and 12.5 seconds.
		look = Look("wait 4.5");
		Assert.Matches(@"TamaImage1 .*alpha 0\.[1-9]", look);
		Assert.Contains("TamaImage2 ", look);
		look = Look("wait 1");
		Assert.DoesNotContain("TamaImage1", look);
		Assert.DoesNotContain("TamaImage3", look);
		Assert.Contains("TamaImage3 ", Look("wait 3"));
		Assert.Contains("TamaImage4 ", Look("wait 4"));
		
		// 15 秒から球４が 5 秒かけて消え、ボードが自分で閉じる
		look = Look("wait 3");
		Assert.Matches(@"TamaImage4 .*alpha 0\.[5-9]", look);
		Assert.Contains("EventSenkoHanabiBoard", look);
		AssertSenkoBoardClosed(Look("wait 5"));
	}
	
	[Fact]
	public void SparklerCloseButtonClosesTheBoardAtOnce()
	{
		Look("set event 15 on", "open senko");
		AssertSenkoBoardClosed(Look("tap"));
	}
	
	[Theory]
	[InlineData("11", "on", "ARTextImage", "Text", "BG (0.00, 50.00, 0.00) alpha 1.00 size 860x1060")]
	[InlineData("0", "off", "Text", "ARTextImage", "BG (0.00, 0.00, 0.00) alpha 1.00 size 0x0")]
	public void AdErrorDialogShowsItsLanguageAndClosesOnceOnTap(string language, string aspect34, string shown, string hidden, string bg)
	{
		string look = Look("set language " + language, "set aspect34 " + aspect34, "open error");
		// The leading newline makes each match begin a line. Text1 and Text2 have no Image, so
		// their lines carry no alpha.
		Assert.Equal(2, Count(look, "\n" + shown + "[12] "));
		Assert.Equal(0, Count(look, "\n" + hidden + "[12] "));
		Assert.Contains(bg, look);
		
		// 閉じている間の２度目のタップは何もしない
		look = Look("tap", "tap");
		Assert.Equal(1, Count(look, "PlayOneShot SE_SystemButtonTap"));
		// Right after the tap the close button's scale is above 1, so its punch tween is still
		// swinging.
		Assert.Matches(@"CloseButton .*scale \(1\.[1-9]", look);
		// 0.2 s is 6 frames, enough for the dialog to have been destroyed.
		Assert.DoesNotContain("ErrorMovieAdBoard", Look("wait 0.2"));
	}
	
	[Theory]
	[InlineData("off", "Eff_FireWorks_Red (8.80, 10.70, 0.00)", "Eff_FireWorks_Blue (10.00, 12.00, 0.00)")]
	[InlineData("on", "Eff_FireWorks_Red (8.80, 11.50, 0.00)", "Eff_FireWorks_Blue (10.00, 12.80, 0.00)")]
	public void FireworksShowFollowsShikake15AndTheDoor(string aspect34, string red, string blue)
	{
		// Without event 15 on, DispHanabi spawns nothing that prints within six seconds.
		Assert.DoesNotContain("Eff_", Look("set aspect34 " + aspect34, "send EffectController DispHanabi", "wait 6"));
		
		// 扉が閉まっている：ロケットと小さい花火を一度だけ
		string look = Look("set event 15 on", "send EffectController DispHanabi", "wait 6");
		Assert.Equal(6, Count(look, "Eff_"));
		Assert.Equal(3, Count(look, @"_Rocket_\w+ \(10\.00, 11\.00, 0\.00\)"));
		Assert.Equal(3, Count(look, @"Small_FireWorks_\w+ \(30\.00, 10\.00, 0\.00\)"));
		
		// 扉が開いている：1 秒後に赤、5 秒ごとに青、黄、緑、そしてまた赤
		Assert.DoesNotContain("Eff_", Look("set event 0 on", "send EffectController DispHanabi", "wait 0.9"));
		look = Look("wait 0.2");
		Assert.Contains(red, look);
		Assert.Equal(2, Count(look, "Eff_FireWorks_Red "));
		Assert.Equal(2, Count(look, "Eff_Small_FireWorks_Red "));
		look = Look("wait 5.1");
		Assert.Contains(blue, look);
		Assert.Equal(3, Count(look, "Eff_Small_FireWorks_Blue "));
		Assert.Equal(1, Count(Look("wait 5.1"), "Eff_FireWorks_Yellow "));
		Assert.Equal(4, Count(Look("wait 5.1"), "Eff_FireWorks_Green "));
		Assert.Equal(4, Count(Look("wait 5.1"), "Eff_FireWorks_Red "));
	}
	
	[Fact]
	public void DeleteHanabiDespawnsTheFireworksAndFramesOutTheCamera()
	{
		Assert.Contains("Eff_FireWorks_Red", Look("set event 15 on", "set event 0 on", "send EffectController DispHanabi", "wait 1.1", "send EffectController FrameInHanabiCamera100"));
		string look = Look("send EffectController DeleteHanabi", "wait 6");
		Assert.DoesNotContain("Eff_", look);
		Assert.Contains("HanabiCamera (0.00, 12.00, -10.00)", look);
	}
	
	[Fact]
	public void HanabiCameraFramesInOnlyWhileShikake15IsOn()
	{
		// With event 15 off, neither frame-in call moves the camera from where Build placed it.
		Assert.Contains("HanabiCamera (0.00, 12.00, -10.00)", Look("send EffectController FrameInHanabiCamera100", "send EffectController FrameInHanabiCamera200"));
		Assert.Contains("HanabiCamera (27.40, 10.00, -10.00)", Look("set event 15 on", "send EffectController FrameInHanabiCamera100"));
		Assert.Contains("HanabiCamera (32.20, 9.40, -10.00)", Look("send EffectController FrameInHanabiCamera200"));
		Assert.Contains("HanabiCamera (26.70, 9.50, -10.00)", Look("set aspect34 on", "send EffectController FrameInHanabiCamera100"));
	}
	
	[Fact]
	public void CandleEffectIsMadeOnceMovedAndDestroyed()
	{
		// The candle made by the first InitCandleEffect is not duplicated by the second, and the
		// earlier FrameIn had no candle to move.
		string look = Look("send EffectController FrameInCandleEffect", "send EffectController InitCandleEffect", "send EffectController InitCandleEffect");
		Assert.Equal(1, Count(look, @"Eff_Candle \(10\.00, -20\.00, 0\.00\)"));
		Assert.Contains("Eff_Candle (-5.55, -6.30, 0.00)", Look("send EffectController FrameInCandleEffect"));
		Assert.Contains("Eff_Candle (10.00, -20.00, 0.00)", Look("send EffectController FrameOutCandleEffect"));
		// After DeleteCandleEffect, FrameIn brings nothing back; only a new InitCandleEffect does.
		Assert.DoesNotContain("Eff_Candle", Look("send EffectController DeleteCandleEffect", "send EffectController FrameInCandleEffect"));
		Assert.Equal(1, Count(Look("send EffectController InitCandleEffect"), "Eff_Candle"));
	}
}
