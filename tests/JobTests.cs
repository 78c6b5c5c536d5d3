/*
 * Checks the example scene through Game.Run commands, reading back the status line, the scripts'
 * static fields, PlayerPrefs and Engine.objects. Each test builds its own Game through New, which
 * zeroes the scripts' public statics before the constructor clears the engine and PlayerPrefs.
 * Home and Running build on New: Home dismisses the intro, and Running then presses tap. Most
 * tests therefore start either on the home screen or mid-run.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// One test a job of ../shared/GAME.md, through the example's scene, then the branches the jobs rest on.
public class JobTests {
	// A new launch: the scripts' static fields start again from 0, as in a new process.
	static Game New() {
		foreach (var f in typeof(start).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public)))
			f.SetValue(null, 0);
		return new Game();
	}

	/// <summary>
	/// The touch's own frame leaves the score texts empty, as the intro test shows; one more frame
	/// fills them, and the home-screen test sees the tap and rate buttons after it.
	/// </summary>
	static Game Home() {
		var g = New();
		g.Run("touch");
		g.Run("frames 1");
		return g;
	}

	static Game Running() {
		var g = Home();
		g.Run("tap");
		return g;
	}

	static float Z(GameObject o) => o.transform.position.z;
	/// <summary>
	/// Gives the degrees between the two vectors' projections on the x-z plane, with y ignored: (1,
	/// 0, 0) and (0, 5, 1) give 90.
	/// </summary>
	static float Angle(Vector3 a, Vector3 b) => MathF.Acos((a.x * b.x + a.z * b.z) / MathF.Sqrt((a.x * a.x + a.z * a.z) * (b.x * b.x + b.z * b.z))) * 180 / MathF.PI;
	static GameObject[] With<T>() => Engine.objects.Where(o => o.GetComponent<T>() != null).ToArray();

	[Fact]
	public void HomeScreenShowsSavedScores() {
		var g = New();
		// These are set after New, whose Engine.Clear empties PlayerPrefs, and before the first
		// home frame, so the home screen shows 42 and 7.
		PlayerPrefs.SetInt("Ghs", 42);
		PlayerPrefs.SetInt("tc", 7);
		g.Run("touch");
		Assert.StartsWith("High Score : 42 | Total Meat : 7 | buttons: tap,rate | eric: idle", g.Run("frames 1"));
		Assert.Equal(20, start.speed);
	}

	[Fact]
	public void TapRunsOnlyFromHomeScreen() {
		var g = Home();
		Assert.StartsWith("Score : 0 | Meat : 0 | buttons:  | eric: run", g.Run("tap"));
		Assert.Equal(1, start.pos);
		g.Run("frames 3");
		// Calling tapf directly skips Press's check on the tap button. The score carrying on at
		// 202, rather than a fresh Score : 0, shows that the run was not restarted.
		g.st.tapf();
		Assert.StartsWith("score : 202", g.Status());
	}

	[Fact]
	public void RunningSpeedsUpEach300UpTo40() {
		var g = Running();
		g.Run("frames 300");
		var z = Z(g.player);
		Assert.Equal($"score : {(int)z}", g.score.text);
		// Speed is 20 plus one per full 300 of the player's z, so z 650 gives 22; the 7000 further
		// frames show that it stops at 40.
		Assert.Equal(20 + (int)(z / 300), start.speed);
		g.Run("frames 7000");
		Assert.Equal(40, start.speed);
	}

	[Fact]
	public void DeathSavesBestScoreAndMeatThenStopsBear() {
		var g = Running();
		PlayerPrefs.SetInt("Ghs", 100);
		g.Run("frames 30");
		g.Run("hit player coin");
		g.Run("hit player ob");
		// The home button is still missing through the hit's own frame and 28 more, and is shown
		// within 3 further frames.
		Assert.DoesNotContain("home", g.Run("frames 28"));
		Assert.Contains("buttons: home", g.Run("frames 3"));
		Assert.Equal((int)Z(g.player), PlayerPrefs.GetInt("Ghs", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("tc", 0));
		Assert.Equal(0, bear.speed);
		Assert.Equal("idle", g.bear.GetComponent<bear>().an.GetComponent<Animation>().current);
		// This best score lies above what the second run reaches, so it stays 10000 after that run
		// ends.
		PlayerPrefs.SetInt("Ghs", 10000);
		g.Run("home");
		g.Run("tap");
		g.Run("key Escape");
		g.Run("frames 2");
		Assert.Equal(10000, PlayerPrefs.GetInt("Ghs", 0));
	}

	[Fact]
	public void HomeResetsRunOnlyAfterGameOver() {
		var g = Running();
		g.Run("frames 30");
		g.st.homef();
		Assert.Equal(1, start.pos);
		g.Run("swipe left");
		g.Run("hit player coin");
		g.Run("hit player ob");
		g.Run("frames 31");
		// After home the texts switch to their home format, the one meat joins the total, and the
		// player is back in lane 0 at x 0, z 200; 30 frames into the next run the score reads 220.
		Assert.StartsWith("HighScore : 2", g.Run("home"));
		Assert.Contains("Total Coin : 1 | buttons: tap,rate | eric: idle | lane 0 x 0.0 z 200.0", g.Status());
		g.Run("tap");
		Assert.StartsWith("score : 220", g.Run("frames 30"));
	}

	[Fact]
	public void RateOpensStorePage() {
		Assert.EndsWith("url: market://details?id=spider.run3d.dramerex", Home().Run("rate"));
	}

	[Fact]
	public void SwipesJumpAttackAndChangeLaneWithinThree() {
		var g = Home();
		g.Run("swipe left");
		Assert.Equal(0f, g.player.transform.position.x);
		g.Run("tap");
		var up = g.Run("swipe up");
		Assert.Contains("eric: jump | lane 0 x 0.0", up);
		Assert.Contains("sounds: jump", up);
		Assert.Equal("jump", Game.Find("bigc").GetComponent<Animation>().current);
		Assert.Contains("eric: run", g.Run("frames 30"));
		Assert.Contains("eric: attack", g.Run("swipe down"));
		g.Run("swipe right 40");
		Assert.Contains("lane 0 x 0.0", g.Run("frames 5"));
		g.Run("swipe left");
		g.Run("swipe left");
		// Two left swipes from lane 0 stop at lane -1, x -3.5, so the lane stays among three
		// values.
		Assert.Contains("lane -1 x -3.5", g.Run("frames 5"));
	}

	[Fact]
	public void ContactsKillUnlessJumpingOrAttackingAndMeatCounts() {
		var g = Running();
		Assert.Contains("Meat : 1", g.Run("hit player coin"));
		g.Run("swipe up");
		g.Run("hit player oj");
		g.Run("swipe down");
		g.Run("hit player att");
		// Jumping before oj and attacking before att both survive: pos stays 1, and the att
		// contact leaves a blood clone.
		Assert.Equal(1, start.pos);
		Assert.NotNull(Game.Find("blood(Clone)"));
		g.Run("frames 30");
		// The att object that the hit command made is gone within 30 frames, so the next hit makes
		// a fresh one.
		Assert.Null(Game.Find("att"));
		Assert.Contains("eric: death2", g.Run("hit player att"));
		g.Run("frames 31");
		g.Run("home");
		g.Run("tap");
		Assert.Contains("eric: death2", g.Run("hit player oj"));
	}

	[Fact]
	public void BackKeyEndsRunThenQuitsAtHome() {
		var g = Running();
		g.Run("key Escape");
		Assert.Contains("buttons: home", g.Run("frames 1"));
		g.Run("home");
		Assert.EndsWith("quit", g.Run("key Escape"));
	}

	[Fact]
	public void ObstacleRowsSpawnAheadAndGoOnceBehindOrAtHome() {
		var g = Running();
		g.Run("frames 3");
		// Twelve spawned objects carry killob, three of them rows at z 280, 340 and 400, 60 apart.
		Assert.Equal(12, With<killob>().Length);
		Assert.Equal(new[] { 280f, 340f, 400f }, With<killob>().Where(o => o.name == "row(Clone)").Select(Z));
		g.Run("frames 150");
		var left = With<killob>();
		Assert.InRange(left.Length, 1, 11);
		// Every object left lies at most 5 behind the player, so the passed ones are gone.
		Assert.All(left, o => Assert.True(Z(o) + 5 >= Z(g.player)));
		g.Run("key Escape");
		g.Run("frames 31");
		g.Run("home");
		g.Run("frames 1");
		Assert.Empty(With<killob>());
	}

	[Fact]
	public void TilesSpawnAheadGoWhenPassedAndResetAtHome() {
		var g = Running();
		for (var n = 0; n < 100 && With<killerrain>().Length < 2; n++)
			g.Run("frames 1");
		var first = Game.Find("tile1");
		Assert.Equal(new[] { 0f, 400f }, With<killerrain>().Select(Z));
		g.Run("frames 320");
		// The passed tile1 is only hidden, not removed, and With still counts it, which is why
		// Skip(1) is used below.
		Assert.False(first.active);
		Assert.Contains(first, Engine.objects);
		Assert.Equal(new[] { 400f, 800f }, With<killerrain>().Skip(1).Select(Z));
		g.Run("frames 560");
		Assert.Equal(new[] { 800f, 1200f }, With<killerrain>().Skip(1).Select(Z));
		// Hitting the camera with objects named snow1 and forest1 switches the sky between ice and
		// sunny.
		Assert.Contains("sky: ice", g.Run("hit camera snow1"));
		Assert.Contains("sky: sunny", g.Run("hit camera forest1"));
		g.Run("hit camera snow1");
		g.Run("key Escape");
		g.Run("frames 31");
		g.Run("home");
		Assert.Contains("sky: sunny", g.Run("frames 1"));
		Assert.Equal(new[] { first }, With<killerrain>());
		Assert.True(first.active);
	}

	[Fact]
	public void TilesComeInForestSnowOrder() {
		var g = Running();
		var terrain = g.camera.GetComponent<mult>();
		var last = terrain.t1;
		for (int i = 0; i < 20000; i++) {
			g.Run("frames 1");
			if (terrain.t != null && terrain.t != last) {
				// Each time the current tile changes, the new one is tile4 or tile5 exactly when
				// the previous one was tile3 or tile4; the first, tile1, is no clone and counts as
				// neither.
				Assert.Equal(last.name is "tile3(Clone)" or "tile4(Clone)", terrain.t.name is "tile4(Clone)" or "tile5(Clone)");
				last = terrain.t;
			}
		}
	}

	[Fact]
	public void BearChasesStopsOnDeathAndAttacks() {
		var g = Running();
		var z = Z(g.bear);
		g.Run("frames 30");
		Assert.Equal(z + 3, Z(g.bear), 2);
		var bearAnim = g.bear.GetComponent<bear>().an.GetComponent<Animation>();
		g.Run("key Escape");
		z = Z(g.bear);
		g.Run("frames 30");
		Assert.Equal(z, Z(g.bear));
		Assert.Equal("idle", bearAnim.current);
		// hit bear attack makes an object named attack, and its contact plays the attack clip; 30
		// frames later the bear is idle again.
		g.Run("hit bear attack");
		Assert.Equal("attack", bearAnim.current);
		g.Run("frames 30");
		Assert.Equal("idle", bearAnim.current);
	}

	[Fact]
	public void SceneryMovesSpinsDivesAndKillbDestroys() {
		var g = Home();
		var (dino, dragon, mover) = (Game.Find("dino"), Game.Find("dragon"), Game.Find("mover"));
		var z = new[] { Z(dino), Z(dragon), Z(mover) };
		g.Run("frames 30");
		// At home only mover moves, 2 back in 30 frames. During the run dino, dragon and mover all
		// move, ending within 0.2 of these sums.
		Assert.Equal(new[] { z[0], z[1], z[2] - 2 }, new[] { Z(dino), Z(dragon), Z(mover) }, (a, b) => Math.Abs(a - b) < 0.01);
		g.Run("tap");
		g.Run("frames 30");
		Assert.Equal(new[] { z[0] - 2.5f, z[1] + 2, z[2] - 4 }, new[] { Z(dino), Z(dragon), Z(mover) }, (a, b) => Math.Abs(a - b) < 0.2);
		// Bip01 Pelvis is found as the child of eric. After this contact one of the three row
		// clones is still there 55 frames later and gone after 60.
		g.Run("hit row(Clone) Bip01 Pelvis");
		g.Run("frames 55");
		Assert.Equal(3, Engine.objects.Count(o => o.name == "row(Clone)"));
		g.Run("frames 5");
		Assert.Equal(2, Engine.objects.Count(o => o.name == "row(Clone)"));
		var spinners = new[] { "coinrotation", "coinpick" }.Select(n => Game.Find(n).transform);
		var before = spinners.Select(t => t.rotation * Vector3.forward).ToArray();
		g.Run("frames 14");
		Assert.Equal(new[] { 168f, 149.3f }, spinners.Select((t, i) => Angle(before[i], t.rotation * Vector3.forward)), (a, b) => Math.Abs(a - b) < 0.1);
		var whale = Game.Find("whale");
		var w = whale.transform.position;
		g.Run("hit whale Bip01 Pelvis");
		Assert.Equal("dive", whale.GetComponent<Animation>().current);
		g.Run("frames 50");
		Assert.Equal(new[] { w.y - 1, w.z - 1 }, new[] { whale.transform.position.y, Z(whale) });
	}

	[Fact]
	public void IntroRunsItsTimelineUntilTheFirstTouch() {
		var g = New();
		Animation Clip(string name) => Game.Find(name)?.GetComponent<Animation>();
		Assert.StartsWith("intro  |", g.Run("frames 80"));
		Assert.Equal(new[] { "copter", "plane" }, new[] { Clip("copter").current, Clip("plane").current });
		Assert.StartsWith("intro c1", g.Run("frames 10"));
		Assert.NotNull(Game.Find("fire(Clone)"));
		Assert.Equal(Game.Find("plane").transform, Game.Find("d1").transform.parent);
		g.Run("frames 90");
		Assert.Equal(new[] { "Allosaurus_Jump", "d" }, new[] { Clip("d").current, Clip("dd").current });
		g.Run("frames 30");
		Assert.Equal("copter2", Clip("copter").current);
		g.Run("frames 30");
		Assert.Null(Clip("copter"));
		Assert.Equal("Allosaurus_IdleAggressive", Clip("d").current);
		Assert.StartsWith("intro c2", g.Run("frames 20"));
		Assert.Equal(2, Engine.objects.Count(o => o.name == "explosion(Clone)"));
		g.Run("frames 20");
		Assert.Equal(3, Engine.objects.Count(o => o.name == "explosion(Clone)"));
		// The touch ends the intro: the intro part is gone, the score texts are still empty, and
		// the player is active.
		Assert.StartsWith(" |  | buttons:", g.Run("touch"));
		Assert.True(g.player.activeInHierarchy);
	}

	[Fact]
	public void FpsTextShowsTheRateSetFPSSets() {
		Assert.Contains("fps 30", New().Run("frames 31"));
	}

	[Fact]
	public void ViewerOrbitsItsTargetLookingAtItAndButtonsPlayClips() {
		var g = New();
		var target = g.allosaurus.transform.position;
		g.Run("frames 1");
		var a = g.viewer.position - target;
		g.Run("frames 30");
		var b = g.viewer.position - target;
		// 30 frames after the first, the viewer has turned 30 degrees around the target in the x-z
		// plane, within a degree.
		Assert.Equal(30, Angle(a, b), 1);
		var look = g.viewer.rotation * Vector3.forward;
		// The viewer starts at (0, 3, -10) from the target, a distance of the square root of 109.
		// The unit forward direction scaled by that distance equals the negated offset, so the
		// viewer looks straight at the target.
		Assert.Equal(new[] { -b.x, -b.y, -b.z }, new[] { look.x, look.y, look.z }.Select(v => v * MathF.Sqrt(109)), (x, y) => Math.Abs(x - y) < 0.01);
		// A click at (200, 65) hits no button, so the clip stays empty and the line ends right
		// after the position.
		Assert.EndsWith(") ", g.Run("click 200 65"));
		Assert.EndsWith("Allosaurus_Walk", g.Run("click 30 65"));
		Assert.EndsWith("Allosaurus_JumpRight", g.Run("click 30 505"));
	}
}
