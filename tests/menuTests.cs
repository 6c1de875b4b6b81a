/*
 * Exercises the game's menus end to end from xUnit by driving the host inherited from hostRun.
 * start() launches the game, click and set act on UI elements addressed by slash paths, run feeds
 * script steps and returns whether the program is still running, and look() returns a screenView
 * snapshot indexed by path, with a buttons map of enabled states and named sections such as music.
 * Each test checks both the screen and the static game state in calcs, camMaster and controlsData,
 * and usually ends with noErrors(). A second start() inside a test keeps saved settings, so later
 * asserts can check what survived a restart.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// The menus of issue 2, as a new user meets them through the host, and the rules they rest on.
/// </summary>
public class menuTests : hostRun
{
	/// <summary>
	/// Path prefixes for UI elements; a child name is appended directly after the trailing slash.
	/// </summary>
	const string menu = "mainMenu/mainSheet/buttons/";
	const string options = "optionsCanvas/mainSheet/";
	const string keys = "optionsCanvas/mainSheet/keysPlate/";
	const string picker = "singleplayerStart/mainSheet/loadGamePanel/";
	const string setup = "hotSeatStart/mainSheet/";
	/// <summary>
	/// This prefix has no trailing slash, so a row index is glued on: rows + 0 + "/toggle"
	/// addresses playerInfo0/toggle.
	/// </summary>
	const string rows = "hotSeatStart/mainSheet/playerStats/playerInfo";
	const string shop = "theShop/capAndShops/bothShops/weaponsAndStats/";
	const string coins = "theShop/capAndShops/cap/money/coinsAmount";
	const string shopper = "theShop/capAndShops/cap/text";

	/// <summary>
	/// Builds paths inside one shop row, e.g. buy("weaponItem3") gives shop +
	/// "weaponItem3/buySellQuantitiy/buyButton"; the row names keep that spelling.
	/// </summary>
	static string buy(string row) { return shop + row + "/buySellQuantitiy/buyButton"; }
	static string sell(string row) { return shop + row + "/buySellQuantitiy/sellButton"; }
	static string amount(string row) { return shop + row + "/buySellQuantitiy/quantity/text"; }

	/// <summary>
	/// The order must match the caption arrays in the English and Russian checks, which pair
	/// entries by index.
	/// </summary>
	static readonly string[] menuButtons = { "singleplayer", "hotSeat", "options", "credits", "quit" };

	/// <summary>Hot-seat setup with n players, coin slider c (tens), the given AI rows; Start.</summary>
	void openShop(int n, int c, params int[] aiRows)
	{
		// The coin slider is in tens, so c = 4 gives each shopper 40 coins.
		start();
		click(menu + "hotSeat");
		set(setup + "nPlayers/slider", n);
		set(setup + "nCoins/slider", c);
		// AI rows are toggled before Start so the shop skips those players, as
		// shopServesEachHumanPlayerInTurn shows for row 1.
		foreach(int r in aiRows)
			set(rows + r + "/toggle", "on");
		click("hotSeatStart/buttons/backAndStart/startButton");
	}

//========================================
	[Fact]
	public void startShowsMainMenuWithItsTheme()
	{
		start();
		screenView v = look();
		string[] texts = { "Singleplayer", "Hot seat", "Options", "About the game", "Quit" };
		for(int i = 0; i < menuButtons.Length; i++)
		{
			Assert.Equal(texts[i], v[menu + menuButtons[i] + "/text"]);
			Assert.True(v.buttons[menu + menuButtons[i]]);
		}
		Assert.Equal("Click to test gpu", v["mainMenu/info/button/text"]);
		Assert.True(v.buttons["mainMenu/info/button"]);
		// Assert.Single requires exactly one music entry, and its text must start with the theme
		// name.
		Assert.StartsWith("mainTheme ", Assert.Single(v.section("music")));
		noErrors();
	}

	[Fact]
	public void optionsChangeVolumesLanguageKeysAndKeepThemAfterRestart()
	{
		start();
		click(menu + "options");
		set(options + "sliders/sound/slider", 5);
		set(options + "sliders/music/slider", 8);
		Assert.Equal("5", look()[options + "sliders/sound/textNumber"]);
		// The asserted volumes fit 10^((v−10)/2): slider 5 gives 10^-2.5 ≈ 0.00316 and slider 8
		// gives 10^-1 = 0.1.
		Assert.Equal(Math.Pow(10, -2.5), camMaster.optionsValues.soundVolume, 5);
		Assert.Equal(0.1, camMaster.optionsValues.musicVolume, 5);

		// Clicking a binding button switches its caption to a prompt until a key arrives.
		click(keys + "keys/shoot/button");
		Assert.Equal("Press new key", look()[keys + "keys/shoot/button/Text"]);
		// Q binds shoot; the moveLeft capture that follows gets only Escape, and moveLeft stays
		// LeftArrow.
		run("key Q", "click " + keys + "keys/moveLeft/button", "key Escape");
		Assert.Equal("Q", look()[keys + "keys/shoot/button/Text"]);
		Assert.Equal("LeftArrow", look()[keys + "keys/moveLeft/button/Text"]);
		// In controlsData.keys, index 4 holds shoot and index 0 holds moveLeft.
		Assert.Equal(KeyCode.Q, controlsData.keys[4]);
		Assert.Equal(KeyCode.LeftArrow, controlsData.keys[0]);

		set(options + "mouseControl/toggle", "on");
		// The toggle is stored as an int, 1 when on and 0 when off.
		Assert.Equal(1, controlsData.mouseControlAllowed);
		set(options + "mouseControl/toggle", "off");
		Assert.Equal(0, controlsData.mouseControlAllowed);

		set(options + "language/dropdown", 1);
		// Dropdown index 1 relabels the sheet at once, before OK is pressed.
		Assert.Equal("Звук", look()[options + "sliders/sound/text"]);
		click("optionsCanvas/ok/button");
		string[] russian = { "Кампания", "Бой с друзьями", "Настройки", "Об игре", "Распрощаться" };
		for(int i = 0; i < menuButtons.Length; i++)
			Assert.Equal(russian[i], look()[menu + menuButtons[i] + "/text"]);
		// the music fades in again up to the chosen volume, not past it
		run("frames 130");
		// After 130 frames the theme reports volume 0.1, exactly the level set by music slider 8.
		Assert.Equal("mainTheme volume 0.1", Assert.Single(look().section("music")));

		// Restarting reloads language, sliders and key bindings from what OK saved.
		start();
		Assert.Equal("Настройки", look()[menu + "options/text"]);
		click(menu + "options");
		screenView v = look();
		Assert.Equal("slider 5", v[options + "sliders/sound/slider"]);
		Assert.Equal("slider 8", v[options + "sliders/music/slider"]);
		Assert.Equal("dropdown 1", v[options + "language/dropdown"]);
		Assert.Equal("Q", v[keys + "keys/shoot/button/Text"]);
		set(options + "language/dropdown", 0);
		Assert.Equal("Sound", look()[options + "sliders/sound/text"]);
		click("optionsCanvas/ok/button");
		Assert.Equal("Options", look()[menu + "options/text"]);
		noErrors();
	}

	[Fact]
	public void aboutShowsItsFourTextsAndBackReturns()
	{
		start();
		click(menu + "credits");
		screenView v = look();
		Assert.StartsWith("This game is an experiment.", v["about/mainSheet/description1/text"]);
		Assert.StartsWith("So, I based it on a physics simulation.", v["about/mainSheet/description2/text"]);
		Assert.StartsWith("Simulation of so many particles", v["about/mainSheet/description3/text"]);
		Assert.StartsWith("This approach may lead to", v["about/mainSheet/description4/text"]);
		// The indexer gives null for elements not on screen, so the main menu is hidden while
		// About shows.
		Assert.Null(v[menu + "options/text"]);
		click("about/buttons/back/button");
		v = look();
		Assert.Null(v["about/mainSheet/description1/text"]);
		Assert.Equal("Options", v[menu + "options/text"]);
		noErrors();
	}

	[Fact]
	public void campaignPickerOpensReachedLevelsAndTheirBriefing()
	{
		// Prefs are cleared first so the only saved value is a reached level of 2, which unlocks
		// rows 0 to 2.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Campaign level reached", 2);
		start();
		click(menu + "singleplayer");
		screenView v = look();
		string[] reached = { "Level 1: Burning snows", "Level 2: Getting to the bunker", "Level 3: Snow bombardment" };
		// There are 21 level rows (level0 to level20); only rows below 3 are enabled, and the rest
		// read "Not yet reached".
		for(int i = 0; i < 21; i++)
		{
			Assert.Equal(i < 3 ? reached[i] : "Not yet reached", v[picker + "level" + i + "/text"]);
			Assert.Equal(i < 3, v.buttons[picker + "level" + i]);
		}
		Assert.Null(v[picker + "level21/text"]);

		// Row indices are zero-based, so level2 opens the briefing for Level 3.
		click(picker + "level2");
		v = look();
		Assert.Equal("Level 3: Snow bombardment", v["singleBeforeLevel/mainSheet/levelCaption/text"]);
		Assert.StartsWith("The flying army outside the bunker", v["singleBeforeLevel/mainSheet/description/text"]);
		Assert.True(v.buttons["singleBeforeLevel/buttons/go/button"]);

		click("singleBeforeLevel/buttons/back/button");
		Assert.Equal("Load level", look()[picker + "text"]);
		click("singleplayerStart/mainSheet/back/button");
		Assert.Equal("Singleplayer", look()[menu + "singleplayer/text"]);
		noErrors();
	}

	[Fact]
	public void hotSeatSetupShowsRowsAndValuesAndStartOpensTheShop()
	{
		start();
		click(menu + "hotSeat");
		// Counts consecutive player rows until the first missing name input; the setup starts with
		// 2.
		Func<int> shownRows = () => { int n = 0; while(look()[rows + n + "/playerNameInput"] != null) n++; return n; };
		Assert.Equal(2, shownRows());
		set(setup + "nPlayers/slider", 6);
		Assert.Equal(6, shownRows());
		set(setup + "nPlayers/slider", 3);
		Assert.Equal(3, shownRows());

		string[] sliders = { "nBattles", "nCoins", "nCoinsWin", "nCoinsLose" };
		int[] values = { 5, 4, 7, 2 };
		for(int i = 0; i < sliders.Length; i++)
		{
			set(setup + sliders[i] + "/slider", values[i]);
			// nBattles shows its raw value (5), while the coin sliders show ten times theirs: 4,
			// 7, 2 show 40, 70, 20.
			Assert.Equal((i == 0 ? 5 : 10 * values[i]).ToString(), look()[setup + sliders[i] + "/textNumber"]);
		}

		set(rows + "0/playerNameInput", "Ann");
		set(rows + "1/toggle", "on");
		set(rows + "0/colorControl/colorSliders/sliderR", 0);
		set(rows + "0/colorControl/colorSliders/sliderG", 128);
		set(rows + "0/colorControl/colorSliders/sliderB", 255);
		// Channels are shown divided by 256: 128 gives 0.500 and 255 gives 0.996.
		Assert.Equal("image RGBA(0.000, 0.500, 0.996, 1.000)", look()[rows + "0/colorControl/colorSample"]);

		click("hotSeatStart/buttons/backAndStart/startButton");
		screenView v = look();
		Assert.Equal("Ann is shopping", v[shopper]);
		Assert.Equal("40", v[coins]);
		Assert.Null(v[setup + "nPlayers/textNumber"]);
		// Start copies the setup into calcs: 3 players, 5 battles, 70 coins for a winner and 20
		// otherwise.
		Assert.Equal(new[] { 3, 5, 70, 20 }, new[] { calcs.nHotSeatPlayers, calcs.totalHotSeatBattlesNumber, calcs.hotSeatCoinsAddWinner, calcs.hotSeatCoinsAdd });
		// Rows left unnamed keep a default of "Player" plus the row index.
		Assert.Equal("Player2", calcs.playerInfoArray[2].name);
		Assert.True(calcs.playerInfoArray[1].isAI);
		// bodyColor packs the slider bytes as 0xRRGGBB: 0, 128 = 0x80, 255 = 0xFF.
		Assert.Equal(0x0080FFu, calcs.playerTankColors[0].bodyColor);
		noErrors();
	}

	[Fact]
	public void shopServesEachHumanPlayerInTurn()
	{
		// Three players with 40 coins each and row 1 as AI, so Player0 shops first.
		openShop(3, 4, 1);
		Assert.Equal("Player0 is shopping", look()[shopper]);
		// A weaponItem3 pack adds 5 to a stock of 5 and costs 10, and an upgrade costs 20, so 40 −
		// 10 − 20 leaves 10.
		click(buy("weaponItem3"), buy("upgradeItem1"));
		Assert.Equal("10", look()[amount("weaponItem3")]);
		Assert.Equal("1", look()[amount("upgradeItem1")]);
		Assert.Equal("10", look()[coins]);

		click("theShop/ok/button");
		screenView v = look();
		Assert.Equal("Player2 is shopping", v[shopper]);
		Assert.Equal("40", v[coins]);
		// The next shopper starts from their own stock and coins, unaffected by Player0's
		// purchases.
		Assert.Equal("5", v[amount("weaponItem3")]);
		Assert.Equal("0", v[amount("upgradeItem1")]);
		Assert.Equal(10, calcs.playerInfoArray[0].coins);

		click("theShop/ok/button");
		// Player1 is AI and gets no turn, so after Player2's OK the shop closes and the hot-seat
		// game starts.
		Assert.Null(look()[shopper]);
		Assert.Equal((int)gameStates.hotSeatGameInProgress, calcs.currentGameState);
		noErrors();
	}

	[Fact]
	public void quitFromTheMainMenuEndsTheProgram()
	{
		start();
		Assert.True(run("frames 1"));
		// run returns false once the quit click has ended the program.
		Assert.False(run("click " + menu + "quit"));
		noErrors();
	}

//========================================
	[Fact]
	public void shopPricesAndLimits()
	{
		// Two players with 600 coins each.
		openShop(2, 60);
		screenView v = look();
		Assert.Equal("−20", v[shop + "upgradeItem3/buyPrice/text"]);
		Assert.Equal("+15", v[shop + "upgradeItem3/sellPrice/text"]);
		// weaponItem0, 15 and 23 sell for 3, 30 and 33 coins per pack.
		Assert.Equal("+3 +30 +33", v[shop + "weaponItem0/sellPrice/text"] + " " + v[shop + "weaponItem15/sellPrice/text"] + " " + v[shop + "weaponItem23/sellPrice/text"]);
		// sell needs one shop pack in stock: 20 of 10, 5 of 5 yes; 2 of 3, 3 of 5, 0 no
		foreach(string r in new[] { "weaponItem0", "weaponItem3", "weaponItem2", "weaponItem4", "weaponItem5", "upgradeItem0" })
			Assert.Equal(r == "weaponItem0" || r == "weaponItem3", v.buttons[sell(r)]);

		// slot k bought k+1 times: counters in shop order weaponForce, aiming, locomotion, actionPoints, shield
		for(int k = 0; k < 5; k++)
			for(int i = 0; i <= k; i++)
				click(buy("upgradeItem" + k));
		// bonuses holds one 4-bit counter per stat, with weaponForce in the lowest nibble; counts
		// 1 to 5 give 0x54321, and 15 buys at 20 cost 300 of 600.
		Assert.Equal(0x54321u, calcs.playerStatsArray[0].bonuses);
		Assert.Equal("300", look()[coins]);
		// Ten more shield buys raise that counter from 5 to 15 and spend 200; at 15, the largest
		// 4-bit value, its buy button is disabled while others stay enabled.
		for(int i = 0; i < 10; i++)
			click(buy("upgradeItem4"));
		v = look();
		Assert.Equal("15", v[amount("upgradeItem4")]);
		Assert.Equal("100", v[coins]);
		Assert.False(v.buttons[buy("upgradeItem4")]);
		Assert.True(v.buttons[buy("upgradeItem0")]);

		// Two weaponItem15 packs cost 40 each, taking coins from 100 to 20, so that buy is
		// disabled while cheaper rows stay enabled.
		click(buy("weaponItem15"), buy("weaponItem15"));
		v = look();
		Assert.Equal("20", v[coins]);
		Assert.False(v.buttons[buy("weaponItem15")]);
		Assert.True(v.buttons[buy("weaponItem8")]);
		Assert.True(v.buttons[buy("upgradeItem0")]);
		Assert.True(v.buttons[sell("weaponItem15")]);
		// Spending the last 20 leaves 0 coins, which disables every buy button.
		click(buy("upgradeItem0"));
		v = look();
		Assert.Equal("0", v[coins]);
		Assert.False(v.buttons[buy("upgradeItem0")]);
		Assert.False(v.buttons[buy("weaponItem0")]);

		// Coins go from 0 to 70: two weaponItem15 packs at 30, weaponItem0 at 3 and one
		// weaponItem3 pack at 7; each sale removes one pack from stock.
		click(sell("weaponItem15"), sell("weaponItem15"), sell("weaponItem3"), sell("weaponItem0"));
		v = look();
		Assert.Equal("70", v[coins]);
		Assert.Equal("0 0 10", v[amount("weaponItem15")] + " " + v[amount("weaponItem3")] + " " + v[amount("weaponItem0")]);
		Assert.False(v.buttons[sell("weaponItem15")]);
		Assert.False(v.buttons[sell("weaponItem3")]);

		// Selling both weaponForce upgrades at 15 each adds 30 and clears the lowest nibble,
		// giving 0xF4320.
		click(sell("upgradeItem0"), sell("upgradeItem0"));
		v = look();
		Assert.Equal("100", v[coins]);
		Assert.Equal("0", v[amount("upgradeItem0")]);
		Assert.False(v.buttons[sell("upgradeItem0")]);
		Assert.Equal(0xF4320u, calcs.playerStatsArray[0].bonuses);
		noErrors();
	}

	[Fact]
	public void upgradeCountersThroughChangeAndReducePlayerStats()
	{
		start();
		playerStatNames[] stats = { playerStatNames.weaponForce, playerStatNames.aimingPrecision,
			playerStatNames.locomotionForce, playerStatNames.actionPoints, playerStatNames.shield };
		for(int k = 0; k < stats.Length; k++)
		{
			calcs.playerStatsArray[1].bonuses = 0;
			// Each stat bumps its own nibble by one, 1 << 4k, and reducePlayerStats takes it back
			// off; player 0 is never touched.
			calcs.changePlayerStats(1, (int)stats[k], 0f);
			Assert.Equal(1u << (4 * k), calcs.playerStatsArray[1].bonuses);
			calcs.reducePlayerStats(1, (int)stats[k]);
			Assert.Equal(0u, calcs.playerStatsArray[1].bonuses);
		}
		Assert.Equal(0u, calcs.playerStatsArray[0].bonuses);

		calcs.playerStatsArray[1].bonuses = 0x10000;
		// Sixteen increments stop the actionPoints nibble at F without carrying into the shield
		// nibble, and reducing an empty locomotion counter leaves bonuses unchanged.
		for(int i = 0; i < 16; i++)
			calcs.changePlayerStats(1, (int)playerStatNames.actionPoints, 0f);
		Assert.Equal(0x1F000u, calcs.playerStatsArray[1].bonuses);
		calcs.reducePlayerStats(1, (int)playerStatNames.locomotionForce);
		Assert.Equal(0x1F000u, calcs.playerStatsArray[1].bonuses);

		float hp = calcs.playerStatsArray[1].tankHp;
		// heal adds its float argument to tankHp and leaves the counters alone.
		calcs.changePlayerStats(1, (int)playerStatNames.heal, 25f);
		Assert.Equal(hp + 25f, calcs.playerStatsArray[1].tankHp);
		Assert.Equal(0x1F000u, calcs.playerStatsArray[1].bonuses);
		noErrors();
	}

	[Fact]
	public void volumeConversionBothWays()
	{
		// Both conversions map 0 to 0 exactly; the other points are checked to 4 to 7 decimal
		// places.
		Assert.Equal(1.0, optionsUI.soundValueToVolume(10f), 5);
		Assert.Equal(Math.Pow(10, -2.5), optionsUI.soundValueToVolume(5f), 7);
		Assert.Equal(0.0, optionsUI.soundValueToVolume(0f));
		Assert.Equal(10.0, optionsUI.volumeToSoundValue(1f), 4);
		Assert.Equal(5.0, optionsUI.volumeToSoundValue((float)Math.Pow(10, -2.5)), 4);
		Assert.Equal(0.0, optionsUI.volumeToSoundValue(0f));
	}

	[Fact]
	public void keyRebindingTakesOneKeyOnlyWhenAsked()
	{
		start();
		// A key press with no binding button waiting changes nothing, so shoot stays Space.
		run("click " + menu + "options", "key Q");
		Assert.Equal(KeyCode.Space, controlsData.keys[4]);

		// Joystick shoot is index 13; a capture takes only the first key, so the R that follows is
		// not bound.
		run("click " + keys + "joyKeys/shoot/button", "key Joystick1Button3", "key R");
		Assert.Equal(KeyCode.Joystick1Button3, controlsData.keys[13]);
		Assert.Equal("Joystick1Button3", look()[keys + "joyKeys/shoot/button/Text"]);

		// Closing the options with OK during a capture drops it, so a later Q does not bind and
		// reopening shows Space.
		run("click " + keys + "keys/shoot/button", "click optionsCanvas/ok/button", "key Q");
		Assert.Equal(KeyCode.Space, controlsData.keys[4]);
		click(menu + "options");
		Assert.Equal("Space", look()[keys + "keys/shoot/button/Text"]);
		noErrors();
	}

	[Fact]
	public void settingsSavedAndReadBack()
	{
		start();
		// A fresh start gives full volumes, level 0, language 0 and Space for shoot.
		Assert.Equal(1f, camMaster.optionsValues.soundVolume);
		Assert.Equal(1f, camMaster.optionsValues.musicVolume);
		Assert.Equal(0, calcs.campaignLevelReached);
		Assert.Equal(0, camMaster.language);
		Assert.Equal(KeyCode.Space, controlsData.keys[4]);

		click(menu + "options");
		// These key indices are written through controlsData and checked after a restart;
		// KeyCode.A + i gives each one a distinct code.
		int[] saved = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 13, 16, 17 };
		foreach(int i in saved)
			controlsData.keys[i] = KeyCode.A + i;
		camMaster.optionsValues.soundVolume = 0.25f;
		camMaster.optionsValues.musicVolume = 0.5f;
		camMaster.language = 1;
		calcs.campaignLevelReached = 7;
		// OK saves the key bindings, volumes, language and reached campaign level that the second
		// start() reads back.
		click("optionsCanvas/ok/button");

		start();
		foreach(int i in saved)
			Assert.Equal(KeyCode.A + i, controlsData.keys[i]);
		Assert.Equal(0.25f, camMaster.optionsValues.soundVolume);
		Assert.Equal(0.5f, camMaster.optionsValues.musicVolume);
		Assert.Equal(1, camMaster.language);
		Assert.Equal(7, calcs.campaignLevelReached);
		noErrors();
	}
}
