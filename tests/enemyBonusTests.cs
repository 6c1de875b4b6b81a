/*
 * Drives the game through scripted input and frame steps, then checks how enemies, bonuses and the
 * campaign's win and loss behave, reading both the screen text and the shared arrays in calcs.
 * Every test begins with playLevel, which wipes saved progress, starts the program and enters a
 * level, so each test starts from the same reset. Set-up helpers write straight into calcs between
 * runs (bonus list, enemy hp, positions), and the asserts then read the HUD strings and those same
 * arrays. The exact frame counts in the asserts depend on the fixed random seed and on frames
 * advancing only through run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Enemies, bonuses and the campaign crystal of issue 4, played through the host, and the rules
/// they rest on.
/// </summary>
public class enemyBonusTests : hostRun
{
	/// <summary>
	/// Control paths shared by the tests; hpBar is built from hud, so both change together if the
	/// HUD layout moves.
	/// </summary>
	const string picker = "singleplayerStart/mainSheet/loadGamePanel/";
	const string briefing = "singleBeforeLevel/mainSheet/levelCaption/text";
	const string endScreen = "singleLevelEnd/";
	const string hud = "inGameUI/playerUI/barsAndInfo/";
	const string hpBar = hud + "hp_shield_energy/hp/barSlider";
	// Only enemyDeath (enemySmallDeathExplosionDamage) bursts eight big sparks in these scenes.
	const string deathBurst = "artBigDamageSparks(Clone) x8";

	/// <summary>Starts the program with the campaign reached up to reached and opens level pos.</summary>
	void playLevel(int pos, int reached)
	{
		// Saved progress is wiped first and then set to reached, so the level picker shows exactly
		// levels 0..reached as playable, whatever an earlier test saved.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Campaign level reached", reached);
		start();
		// The seed is set after start and before the level opens, so the level's random choices
		// repeat and frame-exact asserts (beam frames, crystal pulses) give the same result on
		// every run.
		UnityEngine.Random.InitState(4);
		click("mainMenu/mainSheet/buttons/singleplayer", picker + "level" + pos, "singleBeforeLevel/buttons/go/button");
	}

	/// <summary>Set-up: the bonus of that kind (added when the level has none) moved on the floor at x.</summary>
	static void placeBonus(int kind, float x)
	{
		// The bonus kind is stored in the z of each Vector3; only the first bonus of that kind is
		// moved, and any others of the same kind stay where they are.
		int i = calcs.bonuses.FindIndex(b => (int)b.z == kind);
		// y is bonusRadius, so the bonus rests on the floor and can be driven onto rather than
		// dropped.
		Vector3 bonus = new Vector3(x, calcs.bonusRadius, kind);
		if(i < 0)
			calcs.bonuses.Add(bonus);
		else
			calcs.bonuses[i] = bonus;
	}

	/// <summary>Set-up: the enemies are shot down without a trace.</summary>
	static void clearEnemies()
	{
		// Only the first nEnemies entries are zeroed; with hp 0 they no longer fire or move, which
		// keeps HUD numbers and hp checks free of enemy hits.
		for(int k = 0; k < calcs.nEnemies; k++)
			calcs.enemies[k].hp = 0;
	}

	/// <summary>Runs n frames one by one; the frames (1..n) whose section has a line starting with text.</summary>
	List<int> framesShowing(int n, string name, string text)
	{
		// The screen is read once and thrown away first, so the check for frame 1 starts from here
		// rather than from output gathered earlier.
		host.screen();
		List<int> frames = new List<int>();
		for(int i = 1; i <= n; i++)
		{
			// One frame per step, so the returned numbers are frame offsets from this call; for
			// example a beam on the 68th frame stepped gives 68 in the list.
			run("frames 1");
			if(look().section(name).Exists(l => l.StartsWith(text)))
				frames.Add(i);
		}
		return frames;
	}

	float bar(string path)
	{
		// Slider text reads like "slider 72.5"; the prefix is cut off and the rest is parsed with
		// the invariant culture, so the decimal point parses the same in any locale.
		return float.Parse(look()[path].Substring("slider ".Length), System.Globalization.CultureInfo.InvariantCulture);
	}

//========================================
	[Fact]
	public void enemiesMoveFireDieAndCanCrashTheTank()
	{
		playLevel(0, 0);
		Vector2 flyer = calcs.enemyPositions[0], ground = calcs.enemyPositions[1];
		// After 190 frames both enemies have acted: the flyer has fired (a beam is shown and the
		// tank's hp is below 100), the flyer has moved, and the ground enemy has moved left toward
		// the tank.
		run("frames 190");
		Assert.NotEmpty(look().section("beams"));
		Assert.True(bar(hpBar) < 100f);
		Assert.NotEqual(flyer, calcs.enemyPositions[0]);
		Assert.True(calcs.enemyPositions[1].x < ground.x);

		// set-up: the ground enemy brought low in the line of a flat shot
		calcs.enemyPositions[1] = new Vector2(130f, calcs.enemyRadius);
		calcs.enemies[1].hp = 1;
		// Pressing D for 30 frames brings the gun from 45 to 0 degrees (1.5 per frame, the same
		// rate that turns 45 into 60 in levelTests), so one Space fires flat into the enemy placed
		// at x 130 with 1 hp.
		run("key D 30", "key Space", "frames 40");
		string s = host.screen();
		// Exactly one eight-spark burst means the enemy died once, not once per frame while its hp
		// stays at or below zero.
		Assert.Single(new screenView(s).section("particles"), l => l.StartsWith(deathBurst));
		Assert.Contains(new screenView(s).section("sounds"), l => l.StartsWith("explBig "));

		// With 1 hp left the tank dies to the next enemy hit within 150 frames; the end screen
		// then replaces the HUD, so the hp bar path no longer resolves.
		calcs.playerStatsArray[0].tankHp = 1f;
		run("frames 150");
		screenView v = look();
		Assert.Equal("You got crashed", v[endScreen + "mainSheet/caption/text"]);
		Assert.Null(v[hpBar]);
		noErrors();
	}

	[Fact]
	public void drivingOntoBonusesChangesTheHudMinesHurtAndBonusesPulse()
	{
		playLevel(0, 0);
		clearEnemies();
		// 175 frames of driving with no enemies collects the bonuses lying on level 0's route,
		// which lifts the hp bar to 130 and weapon slot [3] (weapon 4 in levelTests' ammo naming)
		// to 8 rounds.
		run("key RightArrow 175");
		screenView v = look();
		Assert.Equal("slider 130", v[hpBar]);
		Assert.Equal("8", v["inGameUI/playerUI/weaponsList/weaponSlot(Clone)[3]/ammo"]);

		// Placed 25 ahead; 15 frames of driving reach it, and the first stat bonus fills the
		// weaponForce bar to 1.
		placeBonus(calcs.bonusStatsFirst, calcs.tankPositions[0].x + 25f);
		run("key RightArrow 15");
		Assert.Equal("slider 1", look()[hud + "name_playerStats/weaponForce/barSlider"]);
		placeBonus(calcs.bonusMineSmall, calcs.tankPositions[0].x + 25f);
		run("key RightArrow 15");
		// The small mine must take hp from the 130 reached above to below 120.
		Assert.True(bar(hpBar) < 120f);

		// The crystal's particles should appear twice in 250 frames, about 120 frames apart; the
		// 119..121 range allows one frame of slack either way.
		List<int> crystal = framesShowing(250, "particles", "bCrystal(Clone)");
		Assert.Equal(2, crystal.Count);
		Assert.InRange(crystal[1] - crystal[0], 119, 121);
		noErrors();
	}

	[Fact]
	public void crystalWinsAndOpensTheNextLevelUntilTheLast()
	{
		playLevel(0, 0);
		// 30 ahead and 20 frames of driving are enough to touch the crystal, which wins level 0 at
		// once.
		placeBonus(calcs.bonusCrystal, calcs.tankPositions[0].x + 30f);
		run("key RightArrow 20");
		screenView v = look();
		Assert.Equal("You won! Congratulations!", v[endScreen + "mainSheet/caption/text"]);
		Assert.Equal("Next challenge", v[endScreen + "buttons/go/button/text"]);
		click(endScreen + "buttons/go/button");
		Assert.Equal("Level 2: Getting to the bunker", look()[briefing]);

		// A fresh start reads the saved progress: winning level 0 with reached 0 raised it to 1,
		// so level1 is enabled and level2 is not.
		start();
		click("mainMenu/mainSheet/buttons/singleplayer");
		v = look();
		Assert.True(v.buttons[picker + "level1"]);
		Assert.False(v.buttons[picker + "level2"]);
		click(picker + "level1");
		Assert.Equal("Level 2: Getting to the bunker", look()[briefing]);

		// the last level, driven through under fire
		playLevel(20, 20);
		// Level 20 is the last one: 1500 frames of driving right, with enemies left alive, reach
		// its win, and the end screen offers only Back, with no Next button.
		run("key RightArrow 1500");
		v = look();
		Assert.Equal("You won! Congratulations!", v[endScreen + "mainSheet/caption/text"]);
		Assert.False(v.buttons.ContainsKey(endScreen + "buttons/go/button"));
		Assert.True(v.buttons[endScreen + "buttons/back/button"]);
		noErrors();
	}

	[Fact]
	public void snowFallsDuringSnowyLevelsOnly()
	{
		playLevel(1, 1);
		run("frames 10");
		// Level 1 shows a weather section with falling snow; leaving for the menu must drop that
		// section, and level 0 never shows it.
		Assert.Contains("-- weather\nsnow falling\n", host.screen());
		run("key Escape");
		click("inGameMenu/mainSheet/buttons/backToMenu");
		Assert.DoesNotContain("-- weather", host.screen());

		click("mainMenu/mainSheet/buttons/singleplayer", picker + "level0", "singleBeforeLevel/buttons/go/button");
		run("frames 10");
		// levelIsOn confirms level 0 really is running, so a missing weather section is not just
		// because no level is on.
		Assert.True(calcs.levelIsOn);
		Assert.DoesNotContain("-- weather", host.screen());
		noErrors();
	}

//========================================
	[Fact]
	public void eachBonusGroupActsOnPickup()
	{
		playLevel(0, 0);
		clearEnemies();
		int inLevel = calcs.bonuses.Count;
		Action<int> take = kind =>
		{
			// take drops a bonus of that kind onto the tank itself and steps one frame; the list
			// must be back to its start size, so every kind is picked up on its very first frame.
			calcs.bonuses.Add(new Vector3(calcs.tankPositions[0].x, calcs.tankPositions[0].y, kind));
			run("frames 1");
			Assert.Equal(inLevel, calcs.bonuses.Count);
		};

		// mines blast the tank, the bigger the harder
		float lost = 0f;
		// The three mine kinds follow bonusMineSmall in size order; each starts from 100 hp and
		// must take more than the one before and throw the tank upward, and 120 frames pass before
		// the next one.
		for(int i = 0; i < 3; i++)
		{
			calcs.playerStatsArray[0].tankHp = 100f;
			take(calcs.bonusMineSmall + i);
			Assert.True(100f - calcs.playerStatsArray[0].tankHp > lost);
			Assert.True(calcs.tankVelocities[0].y > 0f);
			lost = 100f - calcs.playerStatsArray[0].tankHp;
			run("frames 120");
		}

		// keys are only taken
		calcs.playerStatsArray[0].tankHp = 100f;
		int[] ammo = Array.ConvertAll(calcs.playerWeapons, w => w.ammoRemaining);
		// Keys are the three kinds from bonusKeyYellow; they must leave hp, the stat counter and
		// every weapon's ammo as they were.
		for(int i = 0; i < 3; i++)
			take(calcs.bonusKeyYellow + i);
		Assert.Equal(100f, calcs.playerStatsArray[0].tankHp);
		Assert.Equal(0u, calcs.playerStatsArray[0].bonuses);
		Assert.Equal(ammo, Array.ConvertAll(calcs.playerWeapons, w => w.ammoRemaining));

		// stats in playerStatNames order: weaponForce, aiming, locomotion, shield, heal, actionPoints
		uint[] counters = { 0x1, 0x11, 0x111, 0x10111, 0x10111, 0x11111 };
		// The expected counter is cumulative; heal leaves it unchanged and adds to hp instead (100
		// to 130), and the shield step gives exactly shieldPerUpgrade.
		for(int s = 0; s < 6; s++)
		{
			take(calcs.bonusStatsFirst + s);
			Assert.Equal(counters[s], calcs.playerStatsArray[0].bonuses);
		}
		Assert.Equal(calcs.shieldPerUpgrade, calcs.playerStatsArray[0].tankShield);
		Assert.Equal(130f, calcs.playerStatsArray[0].tankHp);

		// ammo: one shop pack of that weapon, no other
		for(int w = 0; w < calcs.numberOfWeapons; w++)
		{
			// ammo is the expected array; each step adds one shop pack to weapon w only, so the
			// whole array must match after every pickup.
			ammo[w] += calcs.playerWeapons[w].shopAmmoAmount;
			take(calcs.bonusAmmoFirst + w);
			Assert.Equal(ammo, Array.ConvertAll(calcs.playerWeapons, x => x.ammoRemaining));
		}

		// A crystal taken straight from the list ends the level in the win state on that same
		// frame.
		calcs.bonuses.Add(new Vector3(calcs.tankPositions[0].x, calcs.tankPositions[0].y, calcs.bonusCrystal));
		run("frames 1");
		Assert.Equal((int)gameStates.singleAfterLevelWin, calcs.currentGameState);
		noErrors();
	}

	[Fact]
	public void fixedAimTurretHitsTheTankWhereItStarts()
	{
		playLevel(2, 2);
		// Only a live turretStaticLaser counts; every other enemy is then set to hp 0, so any hp
		// lost in 200 frames comes from that turret while the tank stands still.
		int turret = Array.FindIndex(calcs.enemies, e => e.hp > 0 && e.typeIndex == (int)enemyTypes.turretStaticLaser);
		Assert.True(turret >= 0);
		for(int k = 0; k < calcs.nEnemies; k++)
			if(k != turret)
				calcs.enemies[k].hp = 0;
		run("frames 200");
		Assert.True(bar(hpBar) < 100f);
		noErrors();
	}

	[Fact]
	public void enemyFiresOnItsCooldownLosesHpAndDiesOnce()
	{
		playLevel(0, 0);
		// set-up: the ground enemy in the line of a flat shot
		calcs.enemyPositions[1] = new Vector2(130f, calcs.enemyRadius);
		// Gun lowered to flat (30 frames), one shot, 40 frames for the shell: the enemy must be
		// hit but not killed, with hp left between 1 and 119.
		run("key D 30", "key Space", "frames 40");
		int hp = calcs.enemies[1].hp;
		Assert.InRange(hp, 1, 119);

		// Set to 5 hp, the second flat shot kills it; the single eight-spark burst shows it died
		// only once.
		calcs.enemies[1].hp = 5;
		run("key Space", "frames 40");
		Assert.Single(look().section("particles"), l => l.StartsWith(deathBurst));
		// The wreck's position and attack timer are saved to show below that a dead enemy neither
		// moves nor counts down.
		Vector2 wreck = calcs.enemyPositions[1];
		int timer = calcs.enemies[1].attackTimer;

		// the flyer's laser: frames 180 and 360 from the start; 112 frames have passed
		List<int> beams = framesShowing(260, "beams", "");
		// Frames passed so far: 30 + 1 + 40 + 1 + 40 = 112, so the flyer's lasers at frames 180
		// and 360 fall on steps 68 and 248 of the 260 stepped.
		Assert.Equal(new[] { 180 - 112, 360 - 112 }, beams);
		Assert.Equal(timer, calcs.enemies[1].attackTimer);
		Assert.Equal(wreck, calcs.enemyPositions[1]);
		Assert.DoesNotContain(calcs.shells, s => s.effectN == (int)effectTypes.enemyArtillerySmallLaunch);
		noErrors();
	}

	[Fact]
	public void crystalBlastedLosesTheLevelOtherBonusesDoNot()
	{
		playLevel(0, 0);
		// set-up: a bonus where the opening shot (45 degrees, half force) lands
		placeBonus(calcs.bonusStatsFirst + (int)playerStatNames.heal, 422f);
		int count = calcs.bonuses.Count;
		run("key Space", "frames 150");
		// The shell's blast removes exactly one bonus and the game stays in progress.
		Assert.Equal(count - 1, calcs.bonuses.Count);
		Assert.Equal((int)gameStates.singleplayerGameInProgress, calcs.currentGameState);

		placeBonus(calcs.bonusCrystal, 422f);
		run("key Space", "frames 150");
		screenView v = look();
		// Blasting the crystal instead loses the level; Try again goes back to level 0's briefing.
		Assert.Equal((int)gameStates.singleAfterLevelLose, calcs.currentGameState);
		Assert.Equal("You got crashed", v[endScreen + "mainSheet/caption/text"]);
		Assert.Equal("Try again", v[endScreen + "buttons/go/button/text"]);
		click(endScreen + "buttons/go/button");
		Assert.Equal("Level 1: Burning snows", look()[briefing]);
		noErrors();
	}

	[Fact]
	public void winningAnEarlierLevelKeepsTheProgress()
	{
		playLevel(0, 5);
		placeBonus(calcs.bonusCrystal, calcs.tankPositions[0].x + 30f);
		run("key RightArrow 20");
		Assert.Equal((int)gameStates.singleAfterLevelWin, calcs.currentGameState);
		// Winning level 0 while level 5 is already reached must not lower the saved progress, so
		// the picker still opens up to level5 and no further.
		Assert.Equal(5, calcs.campaignLevelReached);

		start();
		click("mainMenu/mainSheet/buttons/singleplayer");
		screenView v = look();
		Assert.True(v.buttons[picker + "level5"]);
		Assert.False(v.buttons[picker + "level6"]);
		noErrors();
	}
}
