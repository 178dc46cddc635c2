/*
 * Plays the game through the host one frame at a time. Each test starts from a fresh host with the
 * menu's objects in place, feeds input with SetAxis, Press, Click and ClickButton or fakes
 * contacts with Touch, and steps frames with Wait. It then checks object state, the current scene
 * or the text Describe reports. The assertions assume 50 frames to a second of game time: after
 * PlayLevel1 the HUD reads 02:59:98, and Wait(50) takes it to 02:58:98.
 */
using System.Collections.Generic;
using System.Linq;
using EngineHost;
using UnityEngine;
using Xunit;

// The stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each of the game's jobs, played through the scenes that example/ builds and the stand-in's frames.
public class GameTests
{
	// A fresh start of the program: the host forgets everything and the game's statics are as at
	// start-up.
	public GameTests()
	{
		// Reset comes first because it would drop the scenes Register adds. MiniMap.count is a
		// static of the game that outlives each test, so it is zeroed by hand.
		Host.Reset();
		MiniMap.count = 0;
		Scenes.Register();
		// Begin comes last, after registration; objects such as New are found right after it, with
		// no frame run.
		Host.Begin();
	}

	static void Wait(int frames)
	{
		for (int i = 0; i < frames; i++) Host.Frame();
	}

	static T Get<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();
	static string Text(string name) => Get<GUIText>(name).text;
	static Vector3 Position(string name) => Host.Find(name).transform.position;
	/// <summary>
	/// Every contact is between the Jeep and the named object; message names the callback the host
	/// delivers, such as OnCollisionEnter or OnTriggerExit.
	/// </summary>
	static void Touch(string name, string message) => Host.Touch(Host.Find("Jeep"), Host.Find(name), message);

	// Loads level1 as the pause menu's RESTART does, and runs its first frame.
	static void PlayLevel1()
	{
		Application.LoadLevel("level1");
		// Two frames are needed: the load is carried out at the end of the first, and the second
		// is level1's first frame. That is why the clock then reads 02:59:98, one 0.02 s frame
		// under three minutes.
		Wait(2);
	}

	[Fact]
	public void NewGameFadesIntoLoadingWhichLoadsLevel1After4Seconds()
	{
		Host.Click(Host.Find("New"));
		Wait(60);
		Assert.Equal("LoadingLevel1", Host.scene);
		Assert.False(Screen.showCursor);
		// The first 60 frames are the 1.2 s fade; the next 150 (3 s) fall short of the 4 s the
		// loading scene waits, and 150 more pass it.
		Wait(150);
		Assert.Equal("LoadingLevel1", Host.scene);
		Wait(150);
		Assert.Equal("level1", Host.scene);
	}

	[Fact]
	public void CreditFadesIntoAboutWhichReturnsToTheMenuAfter9Seconds()
	{
		Host.Click(Host.Find("Credit"));
		Wait(60);
		Assert.Equal("about", Host.scene);
		Assert.False(Screen.showCursor);
		Wait(420);
		Assert.Equal("about", Host.scene);
		Wait(150);
		Assert.Equal("mainMenu", Host.scene);
	}

	[Fact]
	public void MenuMusicComesOnAfterOneAndAHalfSecondsAndRepeatsFromTwo()
	{
		AudioSource music = Get<AudioSource>("MenuCamera");
		PlaySoundAtInterval interval = Get<PlaySoundAtInterval>("MenuCamera");
		// 70 frames is 1.4 s and 80 is 1.6 s, so the music must switch on between them; 105
		// frames, 2.1 s, is past the point where the interval player takes over.
		Wait(70);
		Assert.False(music.enabled);
		Wait(10);
		Assert.True(music.enabled);
		Assert.False(interval.enabled);
		// The report is dropped so that the next one's heard line holds only what played after
		// this point; the alarm test's exact match relies on the same.
		Host.Describe();
		Wait(25);
		Assert.True(interval.enabled);
		Assert.Contains("heard: menuMusic on MenuCamera", Host.Describe());
	}

	[Fact]
	public void VerticalDrivesTheJeepThroughItsFrontWheelsAndHorizontalSteers()
	{
		PlayLevel1();
		Car car = Get<Car>("Jeep");
		Host.SetAxis("Vertical", 1);
		Wait(100);
		Assert.True(car.motorSpeed > 15);
		Assert.True(Get<Wheel>("WheelFL").speed > 15);
		Assert.Equal(0, Get<Wheel>("WheelBL").speed);
		Assert.True(Position("Jeep").z > 20);
		Assert.Equal(0, Position("Jeep").x, 3);
		Host.SetAxis("Horizontal", 1);
		Wait(50);
		Assert.True(Position("Jeep").x > 1);
	}

	[Fact]
	public void HudCountsDownFromThreeMinutesAndShowsSpeedAndItems()
	{
		PlayLevel1();
		Assert.Equal("02:59:98", Text("Time"));
		Wait(50);
		Assert.Equal("02:58:98", Text("Time"));
		Assert.Equal("ITENS: 0", Text("Items"));
		Host.SetAxis("Vertical", 1);
		Wait(50);
		Assert.Matches(@"^\d+\.\d+KM/h$", Text("Km"));
	}

	[Fact]
	public void ATimePointAddsItsSecondsAndAnItemAndSpawnsTheNext()
	{
		PlayLevel1();
		GameObject first = Host.Find("TimePoint1");
		Touch("TimePoint1", "OnCollisionEnter");
		Wait(1);
		// The time point adds 30 s: 179.98 less the 0.02 s frame just run is 179.96, plus 30 gives
		// 209.96, shown as 03:29:96.
		Assert.Equal("03:29:96", Text("Time"));
		Assert.Equal("ITENS: 1", Text("Items"));
		Assert.False(first);
		Assert.Null(GameObject.FindWithTag("TimePoint1"));
		Assert.Equal(Position("TimePoint2Position").ToString(), Position("TimePoint2").ToString());
	}

	[Fact]
	public void SevenTimePointsWinAndLoadTheMenuOnce()
	{
		PlayLevel1();
		for (int i = 1; i <= 7; i++)
		{
			Touch("TimePoint" + i, "OnCollisionEnter");
			Wait(1);
		}
		Assert.True(Get<GUIText>("YouWinText").enabled);
		Assert.True(Get<Camera>("WinCamera").enabled);
		Host.Describe();
		Wait(560);
		Assert.Equal("mainMenu", Host.scene);
		Wait(60);
		Assert.Contains("loaded: mainMenu\n", Host.Describe());
	}

	[Fact]
	public void TheBarrierOrTheCountdownEndingBringsGameOverAndThenTheMenu()
	{
		PlayLevel1();
		Touch("Barreira", "OnCollisionEnter");
		Wait(1);
		Assert.True(Get<GUIText>("GameOverText").enabled);
		Assert.False(Get<Car>("Jeep").enabled);
		Wait(560);
		Assert.Equal("mainMenu", Host.scene);

		PlayLevel1();
		// 9010 frames is 180.2 s, more than the 179.98 s left, so the countdown has run out and
		// the clock stops at 00:00:00.
		Wait(9010);
		Assert.True(Get<GUIText>("GameOverText").enabled);
		Assert.Equal("00:00:00", Text("Time"));
		Wait(560);
		Assert.Equal("mainMenu", Host.scene);
	}

	[Fact]
	public void SpeedRaisesDustAndWaterSplashes()
	{
		PlayLevel1();
		Assert.False(Get<ParticleEmitter>("Dust").emit);
		Host.SetAxis("Vertical", 1);
		Wait(20);
		Assert.True(Get<ParticleEmitter>("Dust").emit);
		Host.Describe();
		Touch("WaterSplash", "OnCollisionEnter");
		Wait(1);
		Assert.True(Get<ParticleEmitter>("Splash").emit);
		Assert.False(Get<ParticleEmitter>("Dust").emit);
		Assert.Contains("water on Jeep", Host.Describe());
	}

	[Fact]
	public void PFreezesTimeAndShowsTheMenuWhoseButtonsResumeOrRestart()
	{
		PlayLevel1();
		Host.Press("p");
		Wait(2);
		Assert.Equal(0, Time.timeScale);
		string paused = Text("Time");
		Wait(10);
		Assert.Equal(paused, Text("Time"));
		Assert.True(Screen.showCursor);
		// The menu box is 300 by 300 and centred on the 1280 by 720 screen: (1280 - 300) / 2 = 490
		// and (720 - 300) / 2 = 210.
		Assert.Contains("gui Box (490, 210, 300, 300) \"M E N U\"", Host.Describe());
		Host.ClickButton("CANCEL");
		Wait(2);
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("M E N U", Host.Describe());
		Host.Press("p");
		Wait(2);
		Host.ClickButton("RESTART");
		Wait(60);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("loaded: level1", Host.Describe());
	}

	[Fact]
	public void MinimapToggleCyclesSmallFullAndOffAndTheWheelSetsItsHeight()
	{
		PlayLevel1();
		Camera map = Get<Camera>("MapCamera");
		Assert.False(map.enabled);
		Host.Press("MinimapToggle");
		Wait(1);
		Assert.True(map.enabled);
		Assert.Equal("(5, 373, 128, 96)", map.pixelRect.ToString());
		Assert.True(Get<GUITexture>("MapSmallFrame").enabled);
		Host.Press("MinimapToggle");
		Wait(1);
		Assert.Equal("(0, 0, 1, 1)", map.rect.ToString());
		Assert.True(Get<GUITexture>("MapFullFrame").enabled);
		Assert.False(Get<Camera>("JeepCamera").enabled);
		Host.Press("MinimapToggle");
		Wait(1);
		Assert.False(map.enabled);
		Assert.False(Get<GUITexture>("MapFullFrame").enabled);
		Assert.True(Get<Camera>("JeepCamera").enabled);
		Host.SetAxis("Mouse ScrollWheel", -1);
		Wait(1);
		Assert.Equal(130, map.orthographicSize);
		Wait(10);
		Assert.Equal(180, map.orthographicSize);
	}

	[Fact]
	public void RadarDrawsFromHalfASecondTheTimePointChasingWhenNearAndThePlayer()
	{
		PlayLevel1();
		Wait(20);
		Assert.DoesNotContain("radarBG", Host.Describe());
		Wait(10);
		string radar = Host.Describe();
		// The radar is 192 pixels square in the bottom-left corner (720 - 192 = 528), so its
		// centre is (96, 624), where the player blip sits; the time point's blip is 24 pixels
		// above it.
		Assert.Contains("gui DrawTexture (0, 528, 192, 192) radarBG\n", radar);
		Assert.Contains("gui DrawTexture (96, 600, 4, 4) blip\n", radar);
		Assert.Contains("gui DrawTexture (96, 624, 4, 4) blipPlayer\n", radar);
		Host.SetAxis("Vertical", 1);
		Wait(150);
		Assert.Contains(") blipChasing\n", Host.Describe());
	}

	[Fact]
	public void FollowCamerasStayBehindAndAboveTheJeep()
	{
		PlayLevel1();
		Host.SetAxis("Vertical", 1);
		Wait(150);
		Vector3 jeep = Position("Jeep");
		foreach (string camera in new[] { "JeepCamera", "FollowCamera" })
		{
			Vector3 at = Position(camera);
			Assert.InRange(jeep.z - at.z, 9.9f, 10.1f);
			Assert.Equal(0, at.x, 3);
			Assert.True(at.y > jeep.y + 4);
		}
	}

	[Fact]
	public void JeepSoundStartsAtOneAndAHalfSecondsFadesInItsZoneAndObstaclesCrash()
	{
		PlayLevel1();
		SoundController sound = Get<SoundController>("Jeep");
		Wait(70);
		Assert.False(sound.enabled);
		Wait(10);
		Assert.Contains("playing: engine on JeepSound at volume 0.50", Host.Describe());
		Touch("SoundZone", "OnTriggerEnter");
		// 55 frames (1.1 s) in the zone take the volume from 0.5 to 1; after leaving, 25 frames
		// bring it back near 0.5 and 30 more bring it to 0.
		Wait(55);
		Assert.Equal(1, sound.jeepSound.volume);
		Touch("SoundZone", "OnTriggerExit");
		Wait(25);
		Assert.InRange(sound.jeepSound.volume, 0.4f, 0.6f);
		Wait(30);
		Assert.Equal(0, sound.jeepSound.volume);
		Touch("Rock", "OnCollisionEnter");
		Touch("Roof", "OnCollisionEnter");
		Wait(1);
		Assert.Contains("heard: crash on Rock, roofCrash on Roof", Host.Describe());
	}

	[Fact]
	public void RReloadsTheFirstScene()
	{
		PlayLevel1();
		Host.Press("r");
		Wait(1);
		Assert.Equal("mainMenu", Host.scene);
	}

	[Fact]
	public void FormatTimeCutsWholeSecondsAndGetKmKeepsTwoDecimalsAndDropsTheSign()
	{
		PlayLevel1();
		CollisionManager manager = Get<CollisionManager>("Jeep");
		Assert.Equal("02:59:90", manager.FormatTime(179.9f));
		Assert.Equal("00:59:60", manager.FormatTime(59.6f));
		Assert.Equal("01:15:25", manager.FormatTime(75.25f));
		// getKM cuts to two decimals rather than rounding (21.34567 gives 21.34), drops the sign,
		// and adds no trailing zero (1.5 stays 1.5).
		Assert.Equal("21.34", manager.getKM(21.34567f));
		Assert.Equal("21.34", manager.getKM(-21.34567f));
		Assert.Equal("1.5", manager.getKM(1.5f));
	}

	[Fact]
	public void UnderElevenSecondsTheTimeFlashesAndTheAlarmRepeatsWhenNothingElsePlays()
	{
		PlayLevel1();
		// 8400 frames is 168 s, leaving 179.98 - 168 = 11.98 s: the clock is already red, but no
		// alarm has sounded.
		Wait(8400);
		Assert.Equal(Color.red, Get<GUIText>("Time").material.color);
		Assert.DoesNotContain("alarm", Host.Describe());
		Wait(100);
		HashSet<Color> colours = new HashSet<Color>();
		// 100 frames later 9.98 s remain, and over the next 25 frames the colour takes more than
		// 10 values, so it changes almost every frame.
		for (int i = 0; i < 25; i++)
		{
			Wait(1);
			colours.Add(Get<GUIText>("Time").material.color);
		}
		Assert.True(colours.Count > 10);
		Host.Describe();
		Wait(100);
		string heard = Host.Describe().Split('\n').Single(line => line.StartsWith("heard: "));
		Assert.Equal("heard: alarm on Jeep, alarm on Jeep", heard);
	}
}
