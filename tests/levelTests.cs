/*
 * Plays the campaign and hot-seat modes through scripted input and checks the HUD, the in-game
 * menu, turn order, costs, damage, scoring, AI aim and effects. Tests enter the game either
 * through campaign, which resets saved progress and opens a level, or through hotSeat, which sets
 * up a session and closes each human's shop. From there they read screen text by control path, or
 * reach into calcs through the ref helpers stat and weapon to set hp, ammo or bonuses before the
 * next frames run. Level coordinates sit 512 above world coordinates, which is why positions drawn
 * on the screen are compared after toWorld or after subtracting 512.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Random = UnityEngine.Random;

/// <summary>Level play of issue 3 (campaign, in-game menu, hot seat) through the host, and its rules.</summary>
public class levelTests : hostRun
{
	/// <summary>
	/// Control paths used across the tests; the bar paths are built from bars, so a HUD layout
	/// change is made in one place.
	/// </summary>
	const string menu = "mainMenu/mainSheet/buttons/";
	const string bars = "inGameUI/playerUI/barsAndInfo/";
	const string nameText = bars + "name_playerStats/name/text";
	const string apBar = bars + "weapon_ap/ap/barSlider";
	const string energyBar = bars + "hp_shield_energy/energy/barSlider";
	const string stats = bars + "weapon_ap/weaponStats/stats/";
	const string pause = "inGameMenu/mainSheet/buttons/";
	const string ending = "singleLevelEnd/buttons/go/button";

	/// <summary>HUD ammo of weapon w: the scene's slot, then its clones.</summary>
	static string ammo(int w) { return "inGameUI/playerUI/weaponsList/weaponSlot" + (w == 0 ? "" : w == 1 ? "(Clone)" : "(Clone)[" + (w - 1) + "]") + "/ammo"; }

	/// <summary>
	/// Returns a ref into the shared array, so a test writing stat(1).tankHp changes the game's own
	/// value, not a copy.
	/// </summary>
	static ref playerStats stat(int p) { return ref calcs.playerStatsArray[p]; }

	/// <summary>
	/// playerWeapons is flat, one block of numberOfWeapons per player; player 2, weapon 0 sits at 2
	/// * numberOfWeapons.
	/// </summary>
	static ref playerWeaponStruct weapon(int p, int w) { return ref calcs.playerWeapons[p * calcs.numberOfWeapons + w]; }

	/// <summary>Campaign level k, reached, from the main menu through its briefing's Start.</summary>
	void campaign(int k)
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Campaign level reached", k);
		start();
		// The seed is fixed after start so hot-seat tank placement and AI error repeat between
		// runs.
		Random.InitState(3);
		click(menu + "singleplayer", "singleplayerStart/mainSheet/loadGamePanel/level" + k, "singleBeforeLevel/buttons/go/button");
	}

	/// <summary>Hot-seat setup: n players, b battles, the last rows AI; every human's shop Done.</summary>
	void hotSeat(int n, int b, params int[] aiRows)
	{
		start();
		Random.InitState(3);
		click(menu + "hotSeat");
		set("hotSeatStart/mainSheet/nPlayers/slider", n);
		set("hotSeatStart/mainSheet/nBattles/slider", b);
		// Each listed row's toggle is switched on; the rows are given by index, so any rows may be
		// AI, not only the last.
		foreach(int r in aiRows)
			set("hotSeatStart/mainSheet/playerStats/playerInfo" + r + "/toggle", "on");
		click("hotSeatStart/buttons/backAndStart/startButton");
		// Only humans get a shop, so Done is clicked once per human: n minus the number of AI
		// rows.
		for(int i = aiRows.Length; i < n; i++)
			click("theShop/ok/button");
	}

	/// <summary>The current player (gun at 45) shoots straight up with the least force and waits under it.</summary>
	void shootSelf()
	{
		// A for 30 frames turns the gun from 45 to 90 degrees, S for 90 frames takes the force
		// down to its least, and 60 frames let the shell come back down onto the shooter.
		run("key A 30", "key S 90", "key Space", "frames 60");
	}

	/// <summary>
	/// Matches a sound line that starts with the clip name followed by " volume", so a clip whose
	/// name merely begins the same way does not count.
	/// </summary>
	static bool heard(string screen, string clip) { return new screenView(screen).section("sounds").Any(l => l.StartsWith(clip + " volume")); }

	/// <summary>Whether a particle burst or a beam named name... starts within r of the world point.</summary>
	static bool shownNear(string screen, string name, Vector3 at, float r = 20f)
	{
		Func<Group, float> f = g => float.Parse(g.Value, CultureInfo.InvariantCulture);
		screenView v = new screenView(screen);
		// Takes the first "at (x, y" or "from (x, y" of each matching particle or beam line and
		// compares it, in world units, with at; z is dropped by the Vector2 conversion.
		return v.section("particles").Concat(v.section("beams")).Where(l => l.StartsWith(name)).Select(l => Regex.Match(l, @"(at|from) \(([-.\d]+), ([-.\d]+)"))
			.Any(m => m.Success && Vector2.Distance(new Vector2(f(m.Groups[2]), f(m.Groups[3])), at) < r);
	}

//========================================
	[Fact]
	public void campaignStartShowsHudControlsCameraAndZoom()
	{
		campaign(0);
		screenView v = look();
		Assert.Equal("Player0", v[nameText]);
		Assert.Equal("Player0's turn", v["inGameUI/currentPlayerName/text"]);
		// A fresh campaign tank shows full hp, half energy and full AP; the three bars are joined
		// so one assert shows all of them.
		Assert.Equal("slider 100 slider 50 slider 100", v[bars + "hp_shield_energy/hp/barSlider"] + " " + v[energyBar] + " " + v[apBar]);
		// Weapon 2's slot is skipped; slot 1 shows empty text, which is why two spaces follow
		// "20".
		Assert.Equal("20  10 3", v[ammo(0)] + " " + v[ammo(1)] + " " + v[ammo(3)] + " " + v[ammo(4)]);
		Assert.Equal("Artillery small", v[stats + "name/text"]);
		Assert.Equal("slider 20 slider 0.7", v[stats + "apCost/barSlider"] + " " + v[stats + "damage/barSlider"]);

		Assert.Equal("F1 to show controls", v["inGameUI/controls/textF1"]);
		// F1 toggles the controls text on and off; after the second press the path no longer
		// resolves.
		run("key F1");
		Assert.StartsWith("Move left - LeftArrow, Move right - RightArrow | ", look()["inGameUI/controls/text"]);
		run("key F1");
		Assert.Null(look()["inGameUI/controls/text"]);

		// world = level - 512: the camera goes to the tank on the left, then placed on the right
		run("frames 120");
		// The tank starts near the left end, so the camera ends far left of world 0; moved to
		// level x 900 (world 388), the camera must follow past 200 within 180 frames.
		Assert.True(Camera.main.transform.position.x < -200f);
		calcs.tankPositions[0] = new Vector2(900f, calcs.tankRadius);
		run("frames 180");
		Assert.True(Camera.main.transform.position.x > 200f);
		run("frames 5");
		// Five frames later the turn banner is gone, so it shows only for a limited time after the
		// turn starts.
		Assert.Null(look()["inGameUI/currentPlayerName/text"]);

		run("wheel 1");
		// Each wheel notch changes the orthographic size by 16: 140 - 16 = 124 after one notch up,
		// then 124 + 32 = 156 after two notches down.
		Assert.Equal(124f, Camera.main.orthographicSize);
		run("wheel -2");
		Assert.Equal(156f, Camera.main.orthographicSize);
		noErrors();
	}

	[Fact]
	public void campaignTankDrivesAimsSetsForceAndShoots()
	{
		campaign(0);
		Vector2 at = calcs.tankPositions[0];
		run("key RightArrow 30", "key A 20", "key D 10", "key W 30", "key S 10");
		// Driving right for 30 frames moves the tank 30 units, and A 20 / D 10 turns the gun 45 +
		// 30 - 15 = 60 degrees.
		Assert.Equal(at.x + 30f, calcs.tankPositions[0].x, 2);
		Assert.Equal(60f, calcs.gunAngles[0], 2);
		// pInput[6] holds the shot force; W 30 and S 10 leave it at 666.67, which the energy bar
		// shows rounded as 67.
		Assert.Equal(666.67f, calcs.pInput[6], 1);
		Assert.Equal("slider 67", look()[energyBar]);

		run("key Space");
		string s = host.screen();
		screenView v = new screenView(s);
		Assert.Equal("19", v[ammo(0)]);
		// The shot costs 20 AP, so 100 - 20 = 80 would remain; 72.5 means the 30 frames of driving
		// cost 7.5.
		Assert.Equal("slider 72.5", v[apBar]);
		Assert.True(heard(s, "artSmallLaunch") && shownNear(s, "artSmallLaunch", calcs.toWorld(calcs.tankPositions[0])));

		// the shell flies, leaving smoke, and explodes where it ends
		Vector2 last = Vector2.zero;
		// The shell is followed one frame at a time, up to 600 frames, keeping its last position
		// before it leaves the list; smoke and the explosion are then checked near that point.
		for(int i = 0; i < 600; i++)
		{
			effectsToExecuteStruct[] mine = calcs.shells.Where(e => e.effectN == (int)effectTypes.artillerySmallLaunch).ToArray();
			if(mine.Length == 0)
				break;
			last = new Vector2(mine[0].posX, mine[0].posY);
			run("frames 1");
		}
		s = host.screen();
		Assert.True(shownNear(s, "visProjSmoke", calcs.toWorld(last), 50f));
		Assert.True(heard(s, "explSmall") && shownNear(s, "artSmallDamage", calcs.toWorld(last)));
		noErrors();
	}

	[Fact]
	public void weaponsSwitchAndTheLaserShowsItsBeam()
	{
		// Level 5 is reached so the lasers are available; one KeypadMinus selects the Xray laser
		// and plays the switch sound.
		campaign(5);
		run("key KeypadMinus");
		string s = host.screen();
		Assert.Equal("Xray laser", new screenView(s)[stats + "name/text"]);
		Assert.True(heard(s, "changeWeapon"));

		run("key Space");
		s = host.screen();
		Assert.Equal("2", new screenView(s)[ammo(9)]);
		Assert.True(heard(s, "laserLaunch") && shownNear(s, "xray", calcs.toWorld(calcs.tankPositions[0])));

		// with no force the beam still goes along the gun, straight up
		run("key A 30", "key S 70", "key Space");
		Assert.Matches(@"xray\(Clone\) from \(-43\d\.\d\d, -4\d\d\.\d\d, 0\.00\) to \(-4[23]\d\.\d\d, 512\.00", host.screen());

		// two beam types with all their lines on at once, once the last beam is gone
		run("frames 30");
		look();
		for(int i = 0; i < 20; i++)
		{
			visEffects.visualizeLaser(calcs.effectVisuals[(int)effectTypes.xrayLaserLaunch], Vector3.zero, new Vector3(0f, 9f, 0f));
			visEffects.visualizeLaser(calcs.effectVisuals[(int)effectTypes.plasmaBeamLaunch], Vector3.zero, new Vector3(0f, 9f, 0f));
		}
		// 20 calls each for two beam types must show 40 beam lines, so no line of either type is
		// reused while another is still shown.
		Assert.Equal(40, look().section("beams").Count);
		noErrors();
	}

	[Fact]
	public void inGameMenuResumesOpensOptionsRestartsLeavesAndQuits()
	{
		campaign(0);
		run("key RightArrow 30", "key Escape");
		screenView v = look();
		// The five pause-menu labels are read in button order and joined, so one assert checks
		// every label; the HUD is hidden while the menu is open.
		Assert.Equal("Resume game|Options|Restart level|Return to main menu|Quit game", string.Join("|",
			new[] { "resume", "options", "restart", "backToMenu", "quitGame" }.Select(b => v[pause + b + "/text"])));
		Assert.Null(v[nameText]);
		Vector2 at = calcs.tankPositions[0];
		run("key RightArrow 10");
		// With the menu open, driving keys must not move the tank; after Resume they must.
		Assert.Equal(at, calcs.tankPositions[0]);

		click(pause + "resume");
		Assert.Equal("Player0", look()[nameText]);
		run("key RightArrow 10");
		Assert.NotEqual(at, calcs.tankPositions[0]);

		run("key Escape");
		// each click also checks that its button is shown
		click(pause + "options", "optionsCanvas/ok/button", pause + "restart");
		// Restart resets AP to 100 and puts the tank back at its start x of 80.
		Assert.Equal("slider 100", look()[apBar]);
		Assert.Equal(80f, calcs.tankPositions[0].x);

		run("key Escape");
		click(pause + "backToMenu");
		Assert.Equal("Singleplayer", look()[menu + "singleplayer/text"]);
		// Back to menu leaves no level selected, shown by currentLevel -1.
		Assert.Equal(-1, calcs.currentLevel);

		click(menu + "singleplayer", "singleplayerStart/mainSheet/loadGamePanel/level0", "singleBeforeLevel/buttons/go/button");
		// run returns whether the program is still running: true after Escape, false once Quit
		// game is clicked.
		Assert.True(run("key Escape"));
		Assert.False(run("click " + pause + "quitGame"));
		noErrors();
	}

	[Fact]
	public void campaignTankDestroyedShowsLossAndTryAgainOpensTheBriefing()
	{
		campaign(0);
		// With 30 hp left, the tank's own small shell is enough to destroy it.
		stat(0).tankHp = 30f;
		shootSelf();
		screenView v = look();
		Assert.Equal("You got crashed", v["singleLevelEnd/mainSheet/caption/text"]);
		Assert.Equal("Try again", v[ending + "/text"]);
		Assert.Null(v[nameText]);
		Assert.Equal((int)gameStates.singleAfterLevelLose, calcs.currentGameState);
		click(ending);
		Assert.Equal("Level 1: Burning snows", look()["singleBeforeLevel/mainSheet/levelCaption/text"]);
		noErrors();
	}

	[Fact]
	public void hotSeatBattlesPassTurnsEndInStandingsAndTheSeriesInTheWinner()
	{
		// Three players, two battles, row 2 AI, so two shop Done clicks; the first turn goes to
		// Player1.
		hotSeat(3, 2, 2);
		Assert.StartsWith("hotSeat", ((levelNames)calcs.currentLevel).ToString());
		Assert.Equal("Player1", look()[nameText]);

		// Player1, nearly destroyed, shoots itself; the AI plays its one shot; then Player0
		for(int w = 0; w < calcs.numberOfWeapons; w++)
			weapon(2, w).ammoRemaining = w == 0 ? 1 : 0;
		stat(1).tankHp = 30f;
		shootSelf();
		Assert.False(calcs.playerInfoArray[1].isAlive);
		Assert.Equal("Player2", look()[nameText]);
		// 300 frames are enough for the AI to fire its one round and pass the turn to Player0.
		run("frames 300");
		Assert.Equal(0, weapon(2, 0).ammoRemaining);
		Assert.Equal("Player0", look()[nameText]);

		stat(0).tankHp = 30f;
		shootSelf();
		screenView v = look();
		Assert.Equal("after 1 of 2 battles", v["hotSeatGameEnded/mainSheet/caption/text2"]);
		string[] rows = { "0", "0(Clone)", "0(Clone)[1]" };
		// Table rows come in standings order: the winner gains 1 point and 50 coins, the others 30
		// coins; the empty isWinner cell leaves two spaces.
		Assert.Equal(new[] { "Player2 Just won 1 +50", "Player0  0 +30", "Player1  0 +30" }, rows.Select(r => string.Join(" ",
			new[] { "name", "isWinner", "score", "moneyGained/text" }.Select(c => v["hotSeatGameEnded/mainSheet/table/playerInfo" + r + "/" + c]))));
		// Coins 60, 60, 80 mean every player started with 30: 30 + 30 for the two losers and 30 +
		// 50 for the winner.
		Assert.Equal(new[] { 60, 60, 80 }, calcs.playerInfoArray.Take(3).Select(p => p.coins));

		click("hotSeatGameEnded/buttons/startButton");
		Assert.Equal("Player0 is shopping", look()["theShop/capAndShops/cap/text"]);
		// Two Done clicks, one per human, start the second battle; after it the series is over and
		// the button offers "Try to beat him".
		click("theShop/ok/button", "theShop/ok/button");
		stat(1).tankHp = 30f;
		shootSelf();
		run("frames 90");
		stat(0).tankHp = 30f;
		shootSelf();
		Assert.Equal("Try to beat him", look()[ending + "/text"]);
		click(ending);
		// The button leads back to hot-seat setup with the player count still at 3.
		Assert.Equal("3", look()["hotSeatStart/mainSheet/nPlayers/textNumber"]);
		noErrors();
	}

	[Fact]
	public void seriesWinnerScreenNamesThePlayerOnTop()
	{
		start();
		Random.InitState(3);
		click(menu + "hotSeat");
		set("hotSeatStart/mainSheet/nPlayers/slider", 2);
		set("hotSeatStart/mainSheet/nBattles/slider", 1);
		set("hotSeatStart/mainSheet/playerStats/playerInfo0/playerNameInput", "Alice");
		set("hotSeatStart/mainSheet/playerStats/playerInfo1/playerNameInput", "Bob");
		click("hotSeatStart/buttons/backAndStart/startButton", "theShop/ok/button", "theShop/ok/button");
		// With two players the second one moves first; when it destroys itself, the end caption
		// names the other player as winner.
		Assert.Equal("Bob", look()[nameText]);
		stat(1).tankHp = 5f;
		shootSelf();
		Assert.Equal("Alice is the winner", look()["singleLevelEnd/mainSheet/caption/text"]);
		noErrors();
	}

//========================================
	[Fact]
	public void damageFallsOffToTheBodysEdgeAndTheShieldTakesItFirst()
	{
		hotSeat(2, 1);
		// Player 0 is moved to level x 300 on the floor, so the distances below are measured from
		// this centre.
		Vector2 c = new Vector2(300f, calcs.tankRadius);
		calcs.tankPositions[0] = c;
		// artillerySmallDamage: 35 falling to nothing 24 from the body's edge (radius 12)
		Func<float, float, float, string> blast = (dx, hp, shield) =>
		{
			stat(0).tankHp = hp;
			stat(0).tankShield = shield;
			calcs.queueEffect((int)effectTypes.artillerySmallDamage, c + new Vector2(dx, 0f), Vector2.zero, 0f);
			calcs.processEffects();
			return stat(0).tankHp + " " + stat(0).tankShield;
		};
		// At 24 from the centre the blast is 12 past the edge: 35 * (1 - 12/24) = 17.5 damage,
		// leaving 82.5; at 36 it is 24 past the edge and does nothing.
		Assert.Equal("82.5 0", blast(24f, 100f, 0f));
		Assert.Equal("100 0", blast(36f, 100f, 0f));
		// At the centre the full 35 lands; a shield of 10 takes 10 first, so hp loses 25 and ends
		// at 75.
		Assert.Equal("75 0", blast(0f, 100f, 10f));
		// 5 from the centre is inside the body and gets the full 35, all taken by the shield: 50 -
		// 35 = 15.
		Assert.Equal("100 15", blast(5f, 100f, 50f));
		Assert.Equal("0 0", blast(0f, 30f, 0f));
		Assert.False(calcs.playerInfoArray[0].isAlive);
		noErrors();
	}

	[Fact]
	public void drivingPaysApAndTheTurnPassesWhenNothingIsLeftToDo()
	{
		campaign(0);
		// bonuses is set to a raw value and AP to 0.3; one frame alone does not end the turn.
		stat(0).bonuses = 0x2000;
		stat(0).actionPoints = 0.3f;
		run("frames 1");
		Assert.Equal(0.3f, stat(0).actionPoints);
		// A drive that cannot be paid ends the turn, and the next turn refills AP to 120 under the
		// bonuses set above.
		run("key RightArrow");
		Assert.Equal(120f, stat(0).actionPoints);

		hotSeat(3, 1);
		Assert.Equal(1, calcs.currentPlayer);
		stat(1).bonuses = 0x500;
		float x = calcs.tankPositions[1].x;
		run("key LeftArrow 60");
		// With these bonuses, 60 frames of driving cover 90 units and cost 22.5 AP, leaving 77.5.
		Assert.Equal(x - 90f, calcs.tankPositions[1].x, 2);
		Assert.Equal(77.5f, stat(1).actionPoints, 2);
		stat(1).actionPoints = 20.1f;
		// 20.1 AP pays a 20 AP shot and leaves 0.1; the turn stays with player 1 while the shell
		// flies and passes only once it has landed, with player 2 starting at 100 AP.
		run("key Space", "frames 10");
		Assert.Equal(1, calcs.currentPlayer);
		run("frames 300");
		Assert.Equal(2, calcs.currentPlayer);
		Assert.Equal(100f, stat(2).actionPoints);

		// Player 0 is destroyed and player 2 runs out of AP, so the next frame skips player 0 and
		// gives the turn to player 1.
		calcs.damageTank(0, 500f);
		stat(2).actionPoints = 0f;
		run("frames 1");
		Assert.Equal(1, calcs.currentPlayer);

		// against the wall the tank goes nowhere and pays nothing
		calcs.tankPositions[1].x = calcs.tankRadius;
		run("key LeftArrow 30");
		Assert.Equal(calcs.tankRadius, calcs.tankPositions[1].x);
		Assert.Equal(100f, stat(1).actionPoints);
		noErrors();
	}

	[Fact]
	public void shotTakesAmmoAndApAndNeedsBoth()
	{
		hotSeat(2, 1);
		// The state string reads weapon 0 ammo, weapon 1 ammo, AP and the current weapon for
		// player 1, so one assert checks all four.
		Func<string> state = () => weapon(1, 0).ammoRemaining + " " + weapon(1, 1).ammoRemaining + " " + stat(1).actionPoints + " " + stat(1).currentWeapon;
		weapon(1, 0).ammoRemaining = 2;
		// The second Space comes while the first shell is still flying and does nothing: one round
		// and 20 AP are spent.
		run("key Space", "key Space");
		Assert.Equal("1 5 80 0", state());
		run("frames 300", "key Space");
		// The last round of weapon 0 also switches the choice to weapon 1, which still has ammo.
		Assert.Equal("0 5 60 1", state());
		run("frames 300");
		// 29 AP is below weapon 1's cost (100 - 70 = 30 below), so the shot is refused and nothing
		// changes.
		stat(1).actionPoints = 29f;
		run("key Space");
		Assert.Equal("0 5 29 1", state());
		stat(1).actionPoints = 100f;
		// Weapon 0 chosen with no ammo: the shot is refused even with full AP.
		stat(1).currentWeapon = 0;
		run("key Space");
		Assert.Equal("0 5 100 0", state());

		// the last round of the last weapon: it stays chosen, and the weapon info shows it empty
		for(int w = 0; w < calcs.numberOfWeapons; w++)
			weapon(1, w).ammoRemaining = w == 1 ? 1 : 0;
		// KeypadPlus moves to weapon 1, the only one with ammo; after its last round it stays
		// chosen and its info shows 0.
		run("key KeypadPlus", "key Space", "frames 300");
		screenView v = look();
		Assert.Equal("0 0 70 1", state());
		Assert.Equal(gameStrings.getString(1) + " 0", v[stats + "name/text"] + " " + v[bars + "weapon_ap/weaponStats/icon/ammo"]);
		noErrors();
	}

	[Fact]
	public void weaponSwitchSkipsEmptyWeaponsBothWaysAndWraps()
	{
		hotSeat(2, 1);
		for(int w = 0; w < calcs.numberOfWeapons; w++)
			weapon(1, w).ammoRemaining = w == 2 || w == 7 || w == 20 ? 1 : 0;
		stat(1).currentWeapon = 7;
		string order = "";
		foreach(string k in new[] { "Plus", "Plus", "Minus", "Minus" })
		{
			run("key Keypad" + k);
			order += stat(1).currentWeapon + " ";
		}
		Assert.Equal("20 2 20 7 ", order);

		weapon(1, 2).ammoRemaining = 0;
		weapon(1, 20).ammoRemaining = 0;
		host.screen();
		// With only weapon 7 left, Plus keeps 7 and plays no switch sound, so the screen read just
		// before leaves only this step's sounds to check.
		run("key KeypadPlus");
		Assert.Equal(7, stat(1).currentWeapon);
		Assert.False(heard(host.screen(), "changeWeapon"));
		noErrors();
	}

	[Fact]
	public void battleEndsWithOneTankLeftAndNothingFlyingAndScoresPointsCoinsAndOrder()
	{
		hotSeat(4, 3);
		int[] points = { 1, 0, 3, 1 };
		for(int i = 0; i < 4; i++)
		{
			calcs.playerInfoArray[i].pointsSoFar = points[i];
			calcs.playerInfoArray[i].coins = 10 * i;
		}
		// Two of four tanks are destroyed; with two left the battle goes on.
		calcs.damageTank(0, 500f);
		calcs.damageTank(2, 500f);
		run("frames 1");
		Assert.True(calcs.levelIsOn);
		// The current player fires; while the shell flies, killing a third tank still leaves the
		// level on, and it ends only once nothing is in flight.
		run("key Space");
		calcs.damageTank(1, 500f);
		run("frames 1");
		Assert.True(calcs.levelIsOn);
		run("frames 300");
		Assert.Equal((int)gameStates.afterHotSeatLevel, calcs.currentGameState);
		// Only player 3 survives and gains a point (1 to 2); coins rise by 30 for each loser and
		// 50 for the winner: 0, 10, 20, 30 become 30, 40, 50, 80.
		Assert.Equal(new[] { 1, 0, 3, 2 }, calcs.playerInfoArray.Take(4).Select(p => p.pointsSoFar));
		Assert.Equal(new[] { 30, 40, 50, 80 }, calcs.playerInfoArray.Take(4).Select(p => p.coins));
		Assert.Equal(2, calcs.remainingHotSeatBattlesNumber);
		// Standings sort by points: player 2 (3), player 3 (2), player 0 (1), player 1 (0).
		Assert.Equal(new[] { 2, 3, 0, 1 }, calcs.hotSeatPlayersSorted.Take(4));

		// two tanks left and no ammo: a draw
		click("hotSeatGameEnded/buttons/startButton", "theShop/ok/button", "theShop/ok/button", "theShop/ok/button", "theShop/ok/button");
		calcs.damageTank(0, 500f);
		calcs.damageTank(1, 500f);
		for(int w = 0; w < calcs.numberOfWeapons; w++)
			weapon(2, w).ammoRemaining = weapon(3, w).ammoRemaining = 0;
		run("frames 1");
		Assert.Equal((int)gameStates.afterHotSeatLevel, calcs.currentGameState);
		Assert.Equal(new[] { 1, 0, 3, 2 }, calcs.playerInfoArray.Take(4).Select(p => p.pointsSoFar));
		noErrors();
	}

	[Fact]
	public void weaponDamageFollowsTheLaunchThroughSetsAndMultisToTheDamage()
	{
		start();
		// apocalypse, dig bomb, fan beam, recursive bomb, abyss opener
		int[] weapons = { 6, 13, 14, 24, 25 };
		// Amount and radius are read through each weapon's launch, any sets and multi stages down
		// to its damage effect, so weapons that only launch other effects still report a damage
		// value.
		Assert.Equal(new[] { 30f, 30f, 20f, 30f, 50f }, weapons.Select(calcs.getWeaponDamageAmount));
		Assert.Equal(new[] { 30f, 30f, 16f, 26f, 40f }, weapons.Select(calcs.getWeaponDamageRadius));
		noErrors();
	}

	[Fact]
	public void mouseAimsTheGunOnlyWhenMouseControlIsOn()
	{
		campaign(0);
		run("frames 60", "mouse 1900 1000", "frames 1");
		Assert.Equal(45f, calcs.gunAngles[0]);
		run("key Escape", "click " + pause + "options");
		set("optionsCanvas/mainSheet/mouseControl/toggle", "on");
		run("click optionsCanvas/ok/button", "click " + pause + "resume", "mouse 1900 1060", "frames 1");
		// The screen point is turned into world coordinates and shifted by 512 into level
		// coordinates, then the expected angle is taken from the tank to it, matched to whole
		// degrees.
		Vector3 m = Camera.main.ScreenToWorldPoint(new Vector3(1900, 1060, 0)) + new Vector3(512, 512, 0);
		Vector2 d = new Vector2(m.x, m.y) - calcs.tankPositions[0];
		Assert.Equal(Mathf.Atan2(d.y, d.x) * Mathf.Rad2Deg, calcs.gunAngles[0], 0);
		run("mouse 0 0", "frames 1");
		// The bottom-left screen corner gives exactly 180 degrees.
		Assert.Equal(180f, calcs.gunAngles[0]);
		noErrors();
	}

	[Fact]
	public void aiShootsAtTheNearestOpponentAlongABallisticPathThatHits()
	{
		hotSeat(3, 1, 1);
		// Player 2 is moved far to x 800, so player 0 is the nearest opponent for the AI in row 1.
		calcs.tankPositions[2] = new Vector2(800f, calcs.tankRadius);
		stat(1).bonuses = 0xF0;
		run("frames 61");
		// After 61 frames the AI has fired one 20 AP shot, aimed left (between 91 and 180
		// degrees); player 2 stays untouched.
		Assert.Equal(80f, stat(1).actionPoints);
		Assert.InRange(calcs.gunAngles[1], 91f, 180f);
		landed();
		Assert.Equal(100f, stat(2).tankHp);
		// The aim without the AI's error, from where the shell leaves the gun, hits the target.
		float hp = stat(0).tankHp, angle, force;
		// aimAt is asked for the aim without error (false), and the shot is fired with it
		// directly, so the check tests the ballistic path and not the AI's error.
		calcs.aimAt(1, calcs.tankPositions[0], false, out angle, out force);
		calcs.gunAngles[1] = angle;
		calcs.pInput[6] = force;
		Assert.True(calcs.shoot(1));
		landed();
		Assert.True(stat(0).tankHp < hp - 20f, "the aimed shell missed player 0");
		noErrors();
	}

	[Fact]
	public void aiAimsABeamLaunchedThroughASetStraight()
	{
		hotSeat(2, 1, 1);
		for(int w = 0; w < calcs.numberOfWeapons; w++)
			weapon(1, w).ammoRemaining = calcs.playerWeapons[w].mainEffectIndex == (int)effectTypes.fanBeamLaunchSet ? 1 : 0;
		stat(1).bonuses = 0xF0;
		run("frames 61");
		Assert.InRange(calcs.gunAngles[1], 178.5f, 180f);
		noErrors();
	}

	void landed()
	{
		// Steps at most 300 frames, stopping early once nothing is in flight, so a shell that
		// never lands cannot hang the test.
		for(int f = 0; f < 300 && calcs.somethingInFlight(); f++)
			run("frames 1");
	}

	[Fact]
	public void upgradesBoughtInTheShopActInTheBattle()
	{
		start();
		Random.InitState(3);
		click(menu + "hotSeat");
		set("hotSeatStart/mainSheet/nCoins/slider", 10);
		click("hotSeatStart/buttons/backAndStart/startButton", "theShop/ok/button");
		foreach(int k in new[] { 0, 2, 3, 3, 4 })
			click("theShop/capAndShops/bothShops/weaponsAndStats/upgradeItem" + k + "/buySellQuantitiy/buyButton");
		click("theShop/ok/button");
		screenView v = look();
		Assert.Equal("slider 120 slider 10", v[apBar] + " " + v[bars + "hp_shield_energy/shield/barSlider"]);
		run("key RightArrow 60");
		// 60 frames of driving go from 595 to 661 (1.1 per frame) and cost 16.5 AP, leaving 103.5.
		Assert.Equal(595f + 66f, calcs.tankPositions[1].x, 2);
		Assert.Equal("slider 103.5", look()[apBar]);
		run("key Space");
		// The shell has already run one frame of gravity, so gravity / 60 is added back to dirY
		// before its speed is compared with 260.
		Assert.Equal(260f, new Vector2(calcs.shells[0].dirX, calcs.shells[0].dirY + calcs.gravity / 60f).magnitude, 1);
		noErrors();
	}

	[Fact]
	public void sixPlayerBattleStartsWithEveryTank()
	{
		hotSeat(6, 1, 2, 3, 4, 5);
		// Six players with rows 2..5 as AI: every tank is placed and the first turn goes to
		// Player1.
		Assert.Equal(6, calcs.nPlayersInLevel);
		Assert.Equal("Player1", look()[nameText]);
		noErrors();
	}

	[Fact]
	public void twoTanksStartFarApartSoTheSecondGetsItsTurn()
	{
		hotSeat(2, 1, 1);
		// With tanks far apart, 600 frames pass without the AI's shot ending the battle, and the
		// turn comes round to Player0.
		run("frames 600");
		Assert.True(calcs.levelIsOn);
		Assert.Equal("Player0", look()[nameText]);
		noErrors();
	}

	[Fact]
	public void campaignAfterAHotSeatSessionIsPlayedByAHumanTankWithoutUpgrades()
	{
		hotSeat(2, 1, 0);
		// The hot-seat upgrade must not follow the player into the campaign: the campaign shows
		// full AP, an empty AP stat bar, and driving costs AP, so the tank is played by a human.
		calcs.changePlayerStats(0, (int)playerStatNames.actionPoints, 1);
		run("key Escape");
		click(pause + "backToMenu", menu + "singleplayer", "singleplayerStart/mainSheet/loadGamePanel/level0",
			"singleBeforeLevel/buttons/go/button");
		Assert.Equal("slider 100 slider 0", look()[apBar] + " " + look()[bars + "name_playerStats/ap/barSlider"]);
		run("key RightArrow 10");
		Assert.NotEqual("slider 100", look()[apBar]);
		noErrors();
	}

	[Fact]
	public void emptyNamesAreFilledInTheLanguageOfTheSessionThatUsesThem()
	{
		campaign(0);
		run("key Escape");
		click(pause + "backToMenu", menu + "hotSeat", "hotSeatStart/buttons/backAndStart/startButton");
		Assert.Equal("Player0 is shopping", look()["theShop/capAndShops/cap/text"]);
		click("theShop/ok/button", "theShop/ok/button");
		run("key Escape");
		click(pause + "backToMenu", menu + "options");
		set("optionsCanvas/mainSheet/language/dropdown", 1);
		// After switching the language, a new session fills the empty names in that language.
		click("optionsCanvas/ok/button", menu + "hotSeat", "hotSeatStart/buttons/backAndStart/startButton");
		Assert.Equal("Игрок0 в магазине", look()["theShop/capAndShops/cap/text"]);
		noErrors();
	}

	static void blast(effectTypes e, float x, float y, Vector2 dir)
	{
		// Queues an effect at a level point with a direction and the value 500 and processes it at
		// once, so tests can check effects without running frames.
		calcs.queueEffect((int)e, new Vector2(x, y), dir, 500f);
		calcs.processEffects();
	}

	[Fact]
	public void effectsFanOutSplitAtTheTopRunSetsAndStopBeamsAtBodies()
	{
		hotSeat(2, 1);
		blast(effectTypes.shotgunLaunch, 500f, 300f, new Vector2(0f, 200f));
		// A shotgun launch fires six shells spread across exactly 20 degrees.
		float[] angles = calcs.shells.Select(s => Mathf.Atan2(s.dirY, s.dirX) * Mathf.Rad2Deg).ToArray();
		Assert.Equal(6, angles.Length);
		Assert.Equal(20f, angles.Max() - angles.Min(), 3);
		calcs.shells.Clear();

		blast(effectTypes.apocalipseLaunch, 500f, 300f, new Vector2(0f, 200f));
		// The apocalypse shell flies whole for 58 frames; within 4 more it has split into eight
		// multi shells.
		run("frames 58");
		Assert.Single(calcs.shells);
		run("frames 4");
		Assert.Equal(8, calcs.shells.Count(s => s.effectN == (int)effectTypes.apocalipseLaunchMulti));
		calcs.shells.Clear();

		// fragments of a shell that came down fly up apart, from outside the tank it hit
		blast(effectTypes.splitBombLaunchMulti, calcs.tankPositions[0].x, calcs.tankPositions[0].y, new Vector2(100f, -300f));
		// A fragment shell going down at the tank's position splits into three going up at 60, 90
		// and 120 degrees, none starting inside a body.
		Assert.Equal(new[] { 60, 90, 120 }, calcs.shells.Select(s => Mathf.RoundToInt(Mathf.Atan2(s.dirY, s.dirX) * Mathf.Rad2Deg)));
		Assert.DoesNotContain(calcs.shells, s => calcs.insideBody(new Vector2(s.posX, s.posY)));
		calcs.shells.Clear();

		host.screen();
		blast(effectTypes.nukeSet, 500f, 300f, new Vector2(0f, 1f));
		// A nuke set draws eight beams, each one a line with "from ... to".
		Assert.Equal(8, host.screen().Split('\n').Count(l => l.Contains(") to (")));
		calcs.tankPositions[1] = new Vector2(265f, calcs.tankRadius);
		blast(effectTypes.kineticBeamLaunch, 116f, 12f, new Vector2(1f, 0f));
		// The kinetic beam from level (116, 12) runs right and stops at level x 254 (world -258 +
		// 512), short of tank 1's centre at 265; the hit takes 15 hp and pushes the tank at 160.
		Assert.Contains("from (-396.00, -500.00, 0.00) to (-258.00, -500.00, 0.00)", host.screen());
		Assert.Equal(85f, stat(1).tankHp, 3);
		Assert.Equal(160f, calcs.tankVelocities[1].x, 3);
		noErrors();
	}
}
