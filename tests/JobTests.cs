/*
 * Drives the scene through lines of the form "receiver method args" or "key Name", then checks the
 * GUI group on screen, the saved PlayerPrefs and the live objects for each job a player does.
 * SceneTest's constructor gives every test empty prefs and a fresh start, so each expected number
 * below begins from the launch state of 500 coins and 4 nitro.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>One test a job of the game, driven as the start drives it.</summary>
public class JobTests : SceneTest {
	[Fact]
	public void LaunchGivesNitroAndDefaultCoinsAndPlaysTheMenu() {
		// With no saved keys, the launch itself must write the 4 nitro and 500 coin defaults and
		// copy the coins into GlobalVariables.PlayerCoin.
		Assert.Equal("Start_Group", Group());
		Assert.Equal(4, Saved("Nitrogen"));
		Assert.Equal(500, Saved("PlayerCoin"));
		Assert.Equal(500, GlobalVariables.PlayerCoin);
		Assert.True(Audio.BackGroundSource.isPlaying);
		Assert.Equal("MenuMusic", Audio.BackGroundSource.clip.name);
		Assert.True(Camera.main.animation.isPlaying);
	}

	[Fact]
	public void MenuOpensAboutHelpAndAddressesAndTheBackKeyQuits() {
		Play("MainCamera ShowAboutGame");
		Assert.Equal("About_Group", Group());
		Play("MainCamera ShowGameHelp");
		Assert.Equal("Help_Group", Group());
		// Application.OpenURL only prints "OpenURL " and the address to Console.Out, so the output
		// is caught in a StringWriter and the real writer is put back before the assertions read
		// it.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		Play("MainCamera GameRate", "MainCamera MoreGames");
		Console.SetOut(console);
		Assert.Contains("OpenURL market://details?id=", printed.ToString());
		Assert.Contains("OpenURL http://", printed.ToString());
		// Starting from Help, three back presses must end in Application.Quit, which sets
		// Engine.QuitRequested.
		Play("key Escape", "key Escape", "key Escape");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void GarageClearsTheRunAndShowsTheDisplay() {
		// The run is started first so that a PlayerCar exists and opening the garage has to remove
		// it.
		Play("MainCamera GameStart", "MainCamera ShowGarage");
		Assert.Equal("Shop_Group", Group());
		Assert.Null(Shown("PlayerCar"));
		Assert.NotNull(Shown("Road_Start"));
		Assert.NotNull(Shown("CarShow"));
		Assert.Equal(3.035f, Camera.main.transform.position.y);
		Assert.False(Camera.main.animation.isPlaying);
	}

	[Fact]
	public void NextCarSlidesToALockedCarWithItsPrice() {
		// One NextCar saves index 1, whose name sprite is numbered 02, shows its 2000 price with
		// the locked-car start button, and slides the display to x = -3, compared to two decimal
		// places.
		Play("MainCamera ShowGarage", "Shop_Group NextCar");
		Assert.Equal(1, Saved(GlobalVariables.CarSelectedID));
		Assert.Equal("UI_CarName_02", Shown("CarName").GetComponent<UISprite>().spriteName);
		Assert.Equal("2000", Text("PriceLabel"));
		Assert.NotNull(Shown("Button_EnStart"));
		Assert.Equal(-3f, Shown("Car").transform.localPosition.x, 2);
		Assert.Equal(new[] { false, true, false, false }, Array.ConvertAll(Game.CarShow.GetComponent<CarShow>().CarRotateColliders, c => c.enabled));
		// Going back to the first car must not leave the buy panel up.
		Play("Shop_Group PreviousCar");
		Assert.Equal("UI_CarName_01", Shown("CarName").GetComponent<UISprite>().spriteName);
		Assert.Null(Shown("BuyGUI"));
	}

	[Fact]
	public void BuyingACarTakesItsPrice() {
		// 2500 coins less the 2000 price leaves the 500 that is saved and shown; the purchase is
		// recorded under a PropPetrolTank1Buy key.
		Game.SetPlayerTotalCoin(2500);
		Play("MainCamera ShowGarage", "Shop_Group NextCar", "Shop_Group BuyCarAction");
		Assert.Equal(500, Saved("PlayerCoin"));
		Assert.Equal("500", Text("PlayerCoin"));
		Assert.True(PlayerPrefs.HasKey("PropPetrolTank1Buy"));
		Assert.Null(Shown("BuyGUI"));
		Assert.NotNull(Shown("Button_Start"));
	}

	[Fact]
	public void UpgradingPartsRaisesTheLevelAndFitsThePart() {
		// From 500 coins, one level of part 0 and one of part 4 leave 100, so the two cost 400
		// together. Part 0 goes to level 2 of 3, giving a slider value of 2/3, and the price
		// labels move on to 300 and 400.
		Play("MainCamera ShowGarage", "Shop_Group PropBuyAction0", "Shop_Group PropBuyAction4");
		Assert.Equal(2, Saved("PropPetrolTank0"));
		Assert.Equal(1, Saved("PropGun0"));
		Assert.Equal(100, Saved("PlayerCoin"));
		Assert.Equal("300", Text("PropPrice0"));
		Assert.Equal(2f / 3f, Shown("PropLevel0").GetComponent<UISlider>().sliderValue, 3);
		Assert.Equal("400", Text("PropPrice4"));
		Assert.NotNull(Shown("Car0_Gun_1(Clone)"));
	}

	[Fact]
	public void BuyingNitroOpensTheCoinShopAndStaysUnpaid() {
		// The nitro button does not spend coins: it opens the coin shop, records that it came from
		// the garage and leaves the count at 4.
		Play("MainCamera ShowGarage", "Shop_Group PropBuyAction2");
		Assert.Equal("BuyCoin_Group", Group());
		Assert.Equal(ShopBackType.GarageToShop, Game.GameShopBackType);
		Assert.Equal(4, Game.GetNitrogenCount());
	}

	[Fact]
	public void CoinShopGoesBackToWhereItWasOpened() {
		Play("MainCamera MainToShop");
		Assert.Equal("BuyCoin_Group", Group());
		Play("MainCamera CoinShopBack");
		Assert.Equal("Start_Group", Group());
	}

	[Fact]
	public void StartingARunBuildsTheCarWithItsParts() {
		// Parts 3 and 4 are bought first, so the torque is the base 100 times 1.1 and 1.05, which
		// is 115.5, and both fitted parts appear as clones under their parents.
		Play("MainCamera ShowGarage", "Shop_Group PropBuyAction3", "Shop_Group PropBuyAction4", "MainCamera GameStart");
		CarManager car = Shown("PlayerCar").GetComponent<CarManager>();
		Assert.Equal(100, car.MaxHP);
		Assert.Equal(100f * 1.1f * 1.05f, car.MaxTorque, 3);
		Assert.Equal(30, car.BulletCount);
		Assert.Equal(4, car.MaxNitrogenValue);
		Assert.Equal("Car0_Gun_1(Clone)", car.Gun_Parent.GetChild(0).name);
		Assert.Equal("Car0_Tuijin_3(Clone)", car.Tuijin_Parent.GetChild(0).name);
		Assert.Equal("Car0_luntai1", car.WheelRenders[3].material.mainTexture.name);
		Assert.Same(car.transform, Camera.main.GetComponent<CemaraFollow>().target);
		Assert.Equal("Playing_Group", Group());
		Assert.Equal("RaceMusic", Audio.BackGroundSource.clip.name);
		Assert.NotNull(Shown("NewPlayerGuide"));
		// A restart must build a new car rather than reuse the old one.
		Play("MainCamera GameReStart");
		Assert.NotSame(car, Shown("PlayerCar").GetComponent<CarManager>());
	}

	[Fact]
	public void PauseStopsTimeAndEngineAndResumeRestartsThem() {
		Play("MainCamera GameStart");
		// The engine clip is started directly so that pausing has a playing engine source to stop.
		Audio.PlayEngineSound(new AudioClip { name = "Engine" });
		Play("MainCamera GamePause");
		Assert.Equal("Pause_Group", Group());
		// Pausing sets Time.timeScale to 0 and hides the new-player guide; resuming restores 1 and
		// the guide.
		Assert.Equal(0f, Time.timeScale);
		Assert.False(Audio.EngineSource.isPlaying);
		Assert.Null(Shown("NewPlayerGuide"));
		Play("MainCamera GameResume");
		Assert.Equal("Playing_Group", Group());
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Audio.EngineSource.isPlaying);
		Assert.NotNull(Shown("NewPlayerGuide"));
	}

	[Fact]
	public void SoundSwitchMutesAndUnmutesEverySource() {
		Play("MainCamera GameStart", "key Escape", "SoundSwitch OnClick");
		Assert.False(Audio.isSoundOn);
		Assert.All(Audio.AllAudioSources, source => Assert.False(source.isPlaying));
		Play("SoundSwitch OnClick");
		Assert.True(Audio.isSoundOn);
		Assert.True(Audio.BackGroundSource.isPlaying);
	}

	[Fact]
	public void ResultAddsCoinsKeepsTheRecordAndShowsIt() {
		// The arguments are a distance of 1234, 5 zombie hits, 0.5 and a delay of 0. The 246
		// distance coins plus 5 give a total of 251, added to the 500 launch coins for 751; with
		// no saved record, 1234 becomes the best.
		Play("MainCamera ShowGameResult 1234 5 0.5 0");
		Assert.Equal(751, Game.GetPlayerTotalCoin());
		Assert.Equal(1234, Game.GetPlayerBestRecord());
		Assert.Equal("Complete_Group", Group());
		Assert.Equal("246", Text("DistanceLabel"));
		Assert.Equal("5", Text("ZombieHitLabel"));
		Assert.Equal("251", Text("TotalLabel"));
		Assert.Equal("1234M", Text("ScoreLabel"));
		Assert.Equal("1234M", Text("BestRecordLabel"));
	}

	[Fact]
	public void HitAchievementsOverlayTheirCount() {
		Play("MainCamera GameStart", "MainCamera ShowZombieHitAhievement 7", "MainCamera ShowBarrierHitAhievement 3");
		// Each achievement label shows its count after an "X".
		Assert.Equal("X7", Shown("ZombieHitAchievement").GetComponent<HitAchievement>().HitCountLabel.text);
		Assert.Equal("X3", Shown("BarrierHitAchievement").GetComponent<HitAchievement>().HitCountLabel.text);
		Assert.True(Shown("BarrierHitAchievement").animation.isPlaying);
		Assert.Equal("Playing_Group", Group());
	}

	[Fact]
	public void CountersAreSavedAcrossStarts() {
		// From 4 nitro, one MinusNitrogen leaves 3; the result count is seeded at 5 and raised to
		// 6, and all of these must still read back after Scene.Load starts the game again.
		Play("MainCamera MinusNitrogen", "MainCamera SetPlayerBestRecord 900", "MainCamera SetPlayerTotalCoin 77");
		PlayerPrefsX.SetIntArray(GlobalVariables.GameResultCount, new[] { 5 });
		Play("MainCamera SetGameResultCount");
		Scene.Load();
		Assert.Equal(3, Game.GetNitrogenCount());
		Assert.Equal(900, Game.GetPlayerBestRecord());
		Assert.Equal(77, Game.GetPlayerTotalCoin());
		Assert.Equal(6, Game.GetGameResultCount());
	}

	[Fact]
	public void SoundEffectsPlayTheirClips() {
		// The argument of PlayShotGunSound picks the Mid or Big gun clip for the one-shot.
		Play("MainCamera PlayHitZombie");
		Assert.Equal("HitZombieClip", Audio.HitZombieSource.oneShotClip.name);
		Play("MainCamera PlayShotGunSound Mid");
		Assert.Equal("Gun_MidClip", Audio.GunSource.oneShotClip.name);
		Play("MainCamera PlayShotGunSound Big");
		Assert.Equal("Gun_BigClip", Audio.GunSource.oneShotClip.name);
	}
}
