/*
 * Checks the btn_wnd menu window controller by calling its handlers by name through Engine.Call
 * and letting Engine.Settle finish their effects before the asserts. The tests cover the language
 * prompt shown when LANGUAGE is 0, the scene handlers, the help and OK pop-ups, and
 * PlayGameServices sign-in, rating and leaderboard calls. The constructor signs out, so every test
 * starts signed out.
 */
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuWindowTests
{
	public MenuWindowTests() { Game.Reset(); Global.LANGUAGE = 1; PlayGameServices.signOut(); }

	/// <summary>
	/// Looked up again on each access, so it follows the window object of the current scene.
	/// </summary>
	static btn_wnd Windows { get { return Object.FindObjectOfType<btn_wnd>(); } }
	/// <summary>
	/// Settle runs after every call so that whatever the handler leaves pending is done before the
	/// asserts.
	/// </summary>
	static void Call(string method) { Engine.Call(method); Engine.Settle(); }

	[Fact]
	public void StartShowsTheMenuWindowWithTheMoneyAndTheLanguageSprite()
	{
		Global.MONEY = 40;
		Game.Open("menu");
		Assert.True(Windows.wndMenu.activeSelf);
		Assert.False(Windows.wndLang.activeSelf);
		Assert.Equal("40$", GameObject.Find("menu_money").GetComponent<Text>().text);
		Assert.Equal("menu_ru", Windows.wndMenu.GetComponent<Image>().sprite.name);
	}

	[Theory]
	[InlineData("btnlang1", 2)]
	[InlineData("btnlang2", 1)]
	public void WithoutALanguageItTopsUpTheMoneyAndAsksForOne(string button, int language)
	{
		// With no language chosen, opening the menu raises MONEY from 3 to 20 and shows wndLang;
		// btnlang1 then picks language 2 and btnlang2 picks language 1.
		Global.LANGUAGE = 0;
		Global.MONEY = 3;
		Game.Open("menu");
		Assert.Equal(20, Global.MONEY);
		Assert.True(Windows.wndLang.activeSelf);
		Call(button);
		Assert.Equal(language, Global.LANGUAGE);
		Assert.False(Windows.wndLang.activeSelf);
	}

	[Theory]
	[InlineData("onShop", "shop")]
	[InlineData("onSettings", "options")]
	[InlineData("onMap", "map")]
	public void TheHandlersOpenTheirScenes(string handler, string scene)
	{
		Game.Open("menu");
		Call(handler);
		Assert.Equal(scene, Game.Scene);
	}

	[Fact]
	public void PlayClosesTheMenuAndExitQuitsWithNoAdLoaded()
	{
		Game.Open("menu");
		Call("onPlay");
		Assert.False(Windows.wndMenu.activeSelf);
		Call("onExit");
		Assert.True(Engine.Quitting);
	}

	[Fact]
	public void HelpShowsTheLanguageSpriteAndOkClosesThePopUps()
	{
		Global.LANGUAGE = 2;
		Game.Open("menu");
		Call("btnHelp");
		Assert.True(Windows.help.activeSelf);
		Assert.Equal("help_eng", Windows.help.GetComponent<Image>().sprite.name);
		Call("btnOk");
		Assert.DoesNotContain("window help", Scenes.Show());
		Assert.True(Windows.wndMenu.activeSelf);
	}

	[Fact]
	public void SignInGreetsThePlayerAndShowsTheLogoutImage()
	{
		Global.LANGUAGE = 2;
		// The stored rating of 70 is the value the later leaderboard line ends with.
		PlayerPrefs.SetInt("rating", 70);
		Game.Open("menu");
		var logout = GameObject.Find("btnlng2 (4)").GetComponent<Image>();
		Assert.False(logout.enabled);
		Call("SubmitRating");
		// The first Login signs in and shows the logout image with its English sprite; the second
		// Login signs out and hides it again, so Login toggles.
		Call("Login");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.Equal("Hi " + System.Environment.UserName + "! Your rank is: 1", GameObject.Find("hi").GetComponent<Text>().text);
		Assert.True(logout.enabled);
		Assert.Equal("logout_eng", logout.sprite.name);
		Call("GetRating");
		Assert.Contains(Engine.Lines, l => l.StartsWith("leaderboard") && l.EndsWith(" 70"));
		Call("Login");
		Assert.False(PlayGameServices.isSignedIn());
		Assert.False(logout.enabled);
	}

	[Fact]
	public void RatingSignsInFirstAndTheGreetingFollowsTheLanguage()
	{
		Game.Open("menu");
		// GetRating signs in first when signed out, and under language 1 the greeting uses the
		// language-1 wording.
		Call("GetRating");
		Assert.True(PlayGameServices.isSignedIn());
		Assert.StartsWith("Привет " + System.Environment.UserName, GameObject.Find("hi").GetComponent<Text>().text);
		Assert.Empty(Engine.Errors);
	}
}
