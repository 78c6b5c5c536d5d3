using System;
using System.Linq;
using UnityEngine;
using Xunit;

// One test a job of ../shared/GAME.md, through the example's scene, then the branches the jobs rest on.
public class JobTests {
	static Game Home() {
		var g = new Game();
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
	static GameObject[] With<T>() => Engine.objects.Where(o => o.GetComponent<T>() != null).ToArray();

	[Fact]
	public void HomeScreenShowsSavedScores() {
		var g = new Game();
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
		g.st.tapf();
		Assert.StartsWith("score : 202", g.Status());
	}

	[Fact]
	public void RunningSpeedsUpEach300UpTo40() {
		var g = Running();
		g.Run("frames 300");
		var z = Z(g.player);
		Assert.Equal($"score : {(int)z}", g.score.text);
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
		Assert.DoesNotContain("home", g.Run("frames 28"));
		Assert.Contains("buttons: home", g.Run("frames 3"));
		Assert.Equal((int)Z(g.player), PlayerPrefs.GetInt("Ghs", 0));
		Assert.Equal(1, PlayerPrefs.GetInt("tc", 0));
		Assert.Equal(0, bear.s);
		Assert.Equal("idle", g.bear.GetComponent<bear>().an.GetComponent<Animation>().current);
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
		Assert.Equal(1, start.pos);
		Assert.NotNull(Game.Find("blood(Clone)"));
		g.Run("frames 30");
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
}
