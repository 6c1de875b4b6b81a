/*
 * Drives the game through the inherited helpers. click presses buttons by object path, set moves
 * sliders and toggles, and run sends commands such as "mouse <x> <y> <button>", "key <name>" and
 * "frames <n>"; look then reads the screen back as texts keyed by path. The editor tests restart a
 * gameHost on singleLevel1 through editor(), place constraints with pixel clicks that at() maps
 * from level points, and reach each constraint's button by the clone name that button() builds.
 * Results are checked on screen and in the shared calcs, controlsData and mainMenuUI state, where
 * particle and constraint ends are held as y * 1024 + x.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The constraint editor mode (issue 5), the GPU test on the main menu (issue 6) and the four
/// mended slips (issue 7), through the host as the program joins them.
/// </summary>
public class editorGpuSlipTests : hostRun
{
	const string panel = "editorUI/levelConstraintPanel/";
	const string curves = panel + "curvesPanel/curves/curve";
	const string timeLength = panel + "curvesPanel/timeLength/";
	const string info = "mainMenu/info/";
	const string endGo = "singleLevelEnd/buttons/go/button";

	/// <summary>Starts (or restarts, in the same folder) the editor on the first campaign level.</summary>
	void editor()
	{
		// Stopping the old host first lets a test call editor() twice, as
		// keypadEnterSavesForTheEditorAndTheLevel does to reload what it saved.
		if(host != null)
			host.stop();
		host = new gameHost(output);
		host.start("singleLevel1");
	}

	/// <summary>The screen pixel over level point x, y for the camera as it is now.</summary>
	static string at(float x, float y)
	{
		Vector3 c = Camera.main.transform.position;
		// k is pixels per world unit, which undoes the stub camera's ScreenToWorldPoint, and level
		// point x lies at world x - 512: with the camera at (0, 0) and size 5, k is 108 and level
		// point (513, 512) gives pixel 1068 540.
		float k = 540f / Camera.main.orthographicSize;
		return string.Format(CultureInfo.InvariantCulture, "{0} {1}", 960f + (x - 512f - c.x) * k, 540f + (y - 512f - c.y) * k);
	}

	/// <summary>Left click on level point 1, right click on level point 2.</summary>
	void add(int x1, int y1, int x2, int y2)
	{
		// The left click selects the particle under point 1, and the right click adds a constraint
		// from that particle to point 2.
		run("mouse " + at(x1, y1) + " 0", "mouse " + at(x2, y2) + " 1");
	}

	static string button(int i)
	{
		// The first button keeps its name, the second is the first clone, and later clones take a
		// [n] suffix: i = 3 gives constrButton(Clone)[2].
		return "editorUI/constrButtons/" + (i == 0 ? "constrButton" : i == 1 ? "constrButton(Clone)" : "constrButton(Clone)[" + (i - 1) + "]");
	}

	string[] labels()
	{
		screenView v = look();
		// Labels come in the order look() lists the buttons; the tests show each is the angle from
		// end 1 to end 2 in whole degrees, for example 37 for (500, 200) to (540, 230).
		return v.buttons.Keys.Where(b => b.StartsWith("editorUI/constrButtons/")).Select(b => v[b + "/New Game Object"]).ToArray();
	}

	string[] curveSliders()
	{
		screenView v = look();
		return Enumerable.Range(1, 8).Select(c => v[curves + c]).ToArray();
	}

	void playLevel(int n)
	{
		click("mainMenu/mainSheet/buttons/singleplayer", "singleplayerStart/mainSheet/loadGamePanel/level" + n, "singleBeforeLevel/buttons/go/button");
	}

//========================================
	[Fact]
	public void editorClicksAddAConstraintWithItsButtonAndPanel()
	{
		editor();
		screenView v = look();
		Assert.DoesNotContain(v.buttons.Keys, b => b.StartsWith("mainMenu"));
		Assert.Null(v[panel + "specs/visible/vText"]);
		Assert.Empty(labels());

		run("mouse " + at(500, 200) + " 0");
		// Level point (500, 200) is particle 200 * 1024 + 500 = 205300.
		Assert.Equal(200 * 1024 + 500, calcs.selectedParticle);
		run("mouse " + at(540, 230) + " 1");
		Assert.Equal(1, calcs.numberOfLevelConstraints);
		Assert.Equal(0, calcs.selectedLevelConstraint);
		Assert.Equal(200 * 1024 + 500, calcs.levelConstraintsArray[0].p1);
		Assert.Equal(230 * 1024 + 540, calcs.levelConstraintsArray[0].p2);
		Assert.Equal(new[] { "37" }, labels());
		v = look();
		Assert.Equal("50 60 40", v[panel + "curveHeights/heightMid"] + " " + v[panel + "curveHeights/heightTop"] + " " + v[panel + "curveHeights/heightBot"]);
		Assert.Equal("100", v[timeLength + "amount"]);
		// A new constraint starts every curve slider at 32768, halfway through the 0 to 65535
		// range of a 16-bit half.
		Assert.All(curveSliders(), s => Assert.Equal("slider 32768", s));
		Assert.Equal("1 1.5 1", v[panel + "specs/pushForce/pfText"] + " " + v[panel + "specs/safeStretch/ssText"] + " " + v[panel + "specs/visible/vText"]);
		Assert.Equal("0.1", v[panel + "specs/hpLoosing/hplText"]);
		noErrors();
	}

	[Fact]
	public void constraintButtonSelectsItAndMovesTheCamera()
	{
		editor();
		add(500, 200, 540, 230);
		add(600, 300, 600, 340);
		click(button(0));
		Assert.Equal(0, calcs.selectedLevelConstraint);
		Assert.Equal("50", look()[panel + "curveHeights/heightMid"]);
		Vector3 c = Camera.main.transform.position;
		// The camera centres on the midpoint (520, 215) in level points, which is (8, -297) in
		// world units.
		Assert.Equal(new Vector2(520f - 512f, 215f - 512f), new Vector2(c.x, c.y));
		noErrors();
	}

	[Fact]
	public void zSelectsTheConstraintNearestThePointer()
	{
		editor();
		add(400, 200, 440, 200);
		add(500, 200, 540, 200);
		add(600, 200, 640, 200);
		// A mouse command with no button only moves the pointer; at (515, 210) the constraint from
		// (500, 200) to (540, 200) is 10 units away, so Z picks index 1.
		run("mouse " + at(515, 210), "key Z");
		Assert.Equal(1, calcs.selectedLevelConstraint);
		noErrors();
	}

	[Fact]
	public void copyPastesAllSettingsButTheEndsAndPasteStatsOnlyTheSpecs()
	{
		editor();
		add(500, 200, 540, 230);
		add(500, 300, 560, 300);
		add(500, 400, 500, 430);
		click(button(0));
		set(panel + "curveHeights/botToMid", 20);
		set(panel + "curveHeights/midToTop", 70);
		for(int c = 1; c <= 8; c++)
			set(curves + c, 1000 * c);
		set(timeLength + "slider", 250);
		set(panel + "specs/pushForce/pfSlider", 3);
		set(panel + "specs/safeStretch/ssSlider", 2.5);
		set(panel + "specs/hpLoosing/hplSlider", 0.5);
		// X swaps constraint 0's visibility, which is why active is expected to be 2 after the
		// paste; C records 0 as the copy source.
		run("key X", "key C");
		Assert.Equal(0, calcs.levelConstraintToCopyFrom);
		levelConstraint from = calcs.levelConstraintsArray[0];

		click(button(1));
		run("key V");
		levelConstraint pasted = calcs.levelConstraintsArray[1];
		// V fills the selected constraint 1 from constraint 0 but keeps its own ends and its
		// length of 60.
		Assert.Equal(new object[] { 500 + 300 * 1024, 560 + 300 * 1024, 60f }, new object[] { pasted.p1, pasted.p2, pasted.currentDistance });
		Assert.Equal(new Vector2(560, 300), pasted.p2coords);
		Assert.Equal(new object[] { from.lengthCurve1, from.lengthCurve2, from.lengthCurve3, from.lengthCurve4, from.curveTimeLength, from.curveHeightRange },
			new object[] { pasted.lengthCurve1, pasted.lengthCurve2, pasted.lengthCurve3, pasted.lengthCurve4, pasted.curveTimeLength, pasted.curveHeightRange });
		Assert.Equal(new object[] { 3f, 2.5f, 0.5f, 2u }, new object[] { pasted.pushForce, pasted.safeStretchFactor, pasted.hpLoosing, pasted.active });
		screenView v = look();
		Assert.Equal("250 60 70 20", v[timeLength + "amount"] + " " + v[panel + "curveHeights/heightMid"] + " " + v[panel + "curveHeights/heightTop"] + " " + v[panel + "curveHeights/heightBot"]);
		Assert.Equal("slider 8000", v[curves + 8]);

		click(button(2));
		// UpArrow first lengthens constraint 2's curves; B then copies only the specs, so its time
		// length and heights stay its own.
		run("key UpArrow", "key B");
		v = look();
		Assert.Equal("3 2.5 0.5 2", v[panel + "specs/pushForce/pfText"] + " " + v[panel + "specs/safeStretch/ssText"] + " " + v[panel + "specs/hpLoosing/hplText"] + " " + v[panel + "specs/visible/vText"]);
		Assert.Equal("100 30 40 20", v[timeLength + "amount"] + " " + v[panel + "curveHeights/heightMid"] + " " + v[panel + "curveHeights/heightTop"] + " " + v[panel + "curveHeights/heightBot"]);
		// the target's own curves (just lengthened) stay
		Assert.All(curveSliders(), s => Assert.Equal("slider 32968", s));
		noErrors();
	}

	[Fact]
	public void xSwapsTheVisibility()
	{
		editor();
		add(500, 200, 540, 230);
		run("key X");
		Assert.Equal("2", look()[panel + "specs/visible/vText"]);
		run("key X");
		Assert.Equal("1", look()[panel + "specs/visible/vText"]);
		noErrors();
	}

	[Fact]
	public void arrowsLengthenAndShortenTheCurves()
	{
		editor();
		add(500, 200, 540, 230);
		run("key UpArrow");
		// Each UpArrow adds 200 to every curve slider and each DownArrow takes 200 off, so 32968
		// minus 400 gives 32568.
		Assert.All(curveSliders(), s => Assert.Equal("slider 32968", s));
		run("key DownArrow", "key DownArrow");
		Assert.All(curveSliders(), s => Assert.Equal("slider 32568", s));
		noErrors();
	}

	[Fact]
	public void dRemovesTheConstraintKeepingTheOthersInOrderAndTheCopySource()
	{
		editor();
		add(500, 200, 540, 200);
		add(500, 300, 500, 340);
		add(500, 400, 540, 440);
		add(600, 400, 560, 400);
		Assert.Equal(new[] { "0", "90", "45", "180" }, labels());
		click(button(2));
		run("key C");
		click(button(1));
		// Removing constraint 1 moves the later ones down: the one ending at (540, 440) becomes
		// index 1, the copy source (set to 2 by C) follows it to 1, and the selection becomes -1.
		run("key D");
		Assert.Equal(new[] { "0", "45", "180" }, labels());
		Assert.Equal(3, calcs.numberOfLevelConstraints);
		Assert.Equal(440 * 1024 + 540, calcs.levelConstraintsArray[1].p2);
		Assert.Equal(1, calcs.levelConstraintToCopyFrom);
		Assert.Equal(-1, calcs.selectedLevelConstraint);
		Assert.Null(look()[panel + "specs/visible/vText"]);

		click(button(1));
		// Removing the copy source itself resets it to -1.
		run("key D");
		Assert.Equal(new[] { "0", "180" }, labels());
		Assert.Equal(-1, calcs.levelConstraintToCopyFrom);
		noErrors();
	}

	[Fact]
	public void keypadEnterSavesForTheEditorAndTheLevel()
	{
		editor();
		add(500, 200, 540, 230);
		run("key X");
		add(600, 300, 600, 340);
		run("key UpArrow", "key KeypadEnter");
		levelConstraint[] saved = calcs.levelConstraintsArray.Take(2).ToArray();
		Assert.Equal(2u, saved[0].active);
		// Each curve uint packs two slider values, with the odd-numbered curve in the high 16
		// bits; lengthCurve4 holds curves 7 and 8, both 32968.
		Assert.Equal(32968u << 16 | 32968u, saved[1].lengthCurve4);

		// Clearing the shared array shows that what comes back was loaded from the saved data.
		Array.Clear(calcs.levelConstraintsArray);
		editor();
		Assert.Equal(2, calcs.numberOfLevelConstraints);
		Assert.Equal(saved, calcs.levelConstraintsArray.Take(2));
		Assert.Equal(new[] { "37", "90" }, labels());

		Array.Clear(calcs.levelConstraintsArray);
		start();
		playLevel(0);
		Assert.True(calcs.levelIsOn);
		Assert.Equal(2, calcs.numberOfLevelConstraints);
		Assert.Equal(saved, calcs.levelConstraintsArray.Take(2));
		noErrors();
	}

//========================================
	[Fact]
	public void panelPacksTheCurvesAndLoadsThemBackUnchanged()
	{
		editor();
		add(500, 200, 540, 230);
		add(600, 300, 600, 340);
		int[] values = { 0, 1, 65535, 32768, 12345, 54321, 256, 65280 };
		for(int c = 0; c < 8; c++)
			set(curves + (c + 1), values[c]);
		// Selecting another constraint stores the panel into constraint 1, and selecting it again
		// loads the values back.
		click(button(0));
		levelConstraint l = calcs.levelConstraintsArray[1];
		// The pairs 0 and 1 give 0 << 16 | 1 = 1, and 65535 and 32768 give 65535 << 16 | 32768.
		Assert.Equal(new uint[] { 1u, 65535u << 16 | 32768u, 12345u << 16 | 54321u, 256u << 16 | 65280u },
			new uint[] { l.lengthCurve1, l.lengthCurve2, l.lengthCurve3, l.lengthCurve4 });
		click(button(1));
		Assert.Equal(values.Select(x => "slider " + x), curveSliders());
		noErrors();
	}

//========================================
	[Fact]
	public void gpuTestShowsProgressThenItsRating()
	{
		start();
		click(info + "button");
		screenView v = look();
		Assert.Equal("Determining GPU performance", v[info + "text"]);
		Assert.False(v.buttons.ContainsKey(info + "button"));
		run("frames 10");
		v = look();
		Assert.StartsWith("You videocard performance is:", v[info + "text"]);
		// The rating must be one of gameStrings entries 32 to 36, five texts for the five bands.
		Assert.Contains(v[info + "textValue"], Enumerable.Range(32, 5).Select(gameStrings.getString));
		Assert.StartsWith("image ", v[info + "colorValue"]);
		Assert.NotEqual("image " + Color.black, v[info + "colorValue"]);
		Assert.False(v.buttons.ContainsKey(info + "button"));
		noErrors();
	}

//========================================
	[Fact]
	public void mouseControlSettingSurvivesARestart()
	{
		start();
		click("mainMenu/mainSheet/buttons/options");
		set("optionsCanvas/mainSheet/mouseControl/toggle", "on");
		click("optionsCanvas/ok/button");
		start();
		// Read after the second start(), the flag shows the option was stored.
		Assert.Equal(1, controlsData.mouseControlAllowed);
		click("mainMenu/mainSheet/buttons/options");
		Assert.Equal("toggle on", look()["optionsCanvas/mainSheet/mouseControl/toggle"]);
		noErrors();
	}

	[Fact]
	public void f1ListsEveryActionWithItsOwnLabel()
	{
		start();
		playLevel(0);
		run("key F1");
		string[] actions = { "Move left", "Move right", "Gun tilt left", "Gun tilt right", "Shoot", "Gun power up", "Gun power down", "Next weapon", "Previous weapon" };
		string[] rows = look()["inGameUI/controls/text"].Split(new[] { ", ", " | " }, StringSplitOptions.None);
		// The F1 text splits into 18 rows: row i pairs action i % 9 with controlsData.keys[i], so
		// keys 9 to 17 go through the nine actions again.
		Assert.Equal(Enumerable.Range(0, 18).Select(i => actions[i % 9] + " - " + controlsData.keys[i]), rows);
		noErrors();
	}

	[Fact]
	public void eachGpuBandShowsItsOwnTextAndItsTimeInStepsOfAFifth()
	{
		start();
		float[] times = { 0.2f, 0.09f, 0.067f, 0.042f, 0.01f };
		string[] texts = { "weaker than optimal", "good enough", "good", "perfect", "supercomputer" };
		// Each shown time is the frame time times 40, given to a step of 0.2: 0.2 gives 8, and
		// 0.067 gives 2.68, shown as 2.6.
		string[] steps = { "8", "3.6", "2.6", "1.6", "0.4" };
		Color[] colours = new Color[5];
		for(int b = 0; b < 5; b++)
		{
			mainMenuUI.updateGPUInfo(times[b]);
			Assert.Equal("You videocard performance is: " + steps[b] + " - ", mainMenuUI.GPUInfoCaption.text);
			Assert.Equal(texts[b], mainMenuUI.GPUInfoText.text);
			colours[b] = mainMenuUI.GPUInfoImage.color;
		}
		Assert.Equal(5, colours.Distinct().Count());
		noErrors();
	}

	[Fact]
	public void endScreensAfterTheCampaignStillHaveTheContinueButton()
	{
		// With the stored prefs cleared, setting the reached level to 20 before start() lets
		// playLevel(20) pick level20.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("Campaign level reached", 20);
		start();
		playLevel(20);
		// A bonus keeps its kind in z; placing tank 0 on the crystal wins the level within two
		// frames.
		Vector3 crystal = calcs.bonuses.Single(b => (int)b.z == calcs.bonusCrystal);
		calcs.tankPositions[0] = crystal;
		run("frames 2");
		screenView v = look();
		Assert.Equal("You won! Congratulations!", v["singleLevelEnd/mainSheet/caption/text"]);
		// The win on the last level shows no go button, while the loss below keeps it, labelled
		// Try again.
		Assert.False(v.buttons.ContainsKey(endGo));

		click("singleLevelEnd/buttons/back/button");
		playLevel(0);
		calcs.crystalDestroyed = true;
		run("frames 1");
		v = look();
		Assert.Equal("You got crashed", v["singleLevelEnd/mainSheet/caption/text"]);
		Assert.Equal("Try again", v[endGo + "/text"]);
		Assert.True(v.buttons[endGo]);
		noErrors();
	}
}
