/*
 * Checks the limits the jobs rest on: values that outlive a restart, purchases refused for want of
 * coins, ownership or a level cap, both ends of the car list, the best record, the result delay,
 * counter bounds, each back-key route and a props config that is too short. Every test begins with
 * empty prefs, 500 coins and 4 nitro.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules, branches and error paths the jobs rest on.</summary>
public class RuleTests : SceneTest {
	[Fact]
	public void SavedCoinsAndTheNitroGiftSurviveAStart() {
		Game.SetPlayerTotalCoin(42);
		Game.SetNitrogenCount(1);
		Scene.Load();
		Assert.Equal(42, Game.GetPlayerTotalCoin());
		Assert.Equal(42, GlobalVariables.PlayerCoin);
		Assert.Equal(1, Game.GetNitrogenCount());
	}

	[Fact]
	public void ACarIsNotBoughtWithoutTheCoins() {
		// At 500 coins the 2000 car is refused with a message and no ownership key; moving two
		// cars further on removes the message.
		Play("MainCamera ShowGarage", "Shop_Group NextCar", "Shop_Group BuyCarAction");
		Assert.Equal("Not enough money", Text("NotEmoughMoney"));
		Assert.Equal(500, Game.GetPlayerTotalCoin());
		Assert.False(PlayerPrefs.HasKey("PropPetrolTank1Buy"));
		Play("Shop_Group NextCar", "Shop_Group NextCar");
		Assert.Null(Shown("NotEmoughMoney"));
	}

	[Fact]
	public void PartsAreNotBoughtForACarNotOwnedNorPastTheCapNorWithoutCoins() {
		// Car 1 is not owned, so its part stays at level 1 and no coins go. Back on car 0, two
		// upgrades reach the cap of 3 and use all 500 coins; at the cap a further buy still
		// reaches its method but changes nothing, and with 199 coins part 1 is refused with the
		// shortage message.
		Play("MainCamera ShowGarage", "Shop_Group NextCar", "Shop_Group PropBuyAction0");
		Assert.Equal(1, Saved("PropPetrolTank1"));
		Assert.Equal(500, Game.GetPlayerTotalCoin());
		Play("Shop_Group PreviousCar", "Shop_Group PropBuyAction0", "Shop_Group PropBuyAction0");
		Assert.Equal(3, Saved("PropPetrolTank0"));
		Assert.Equal("Max", Text("PropPrice0"));
		Assert.Equal(1f, Shown("PropLevel0").GetComponent<UISlider>().sliderValue);
		Assert.Equal(0, Game.GetPlayerTotalCoin());
		Game.SetPlayerTotalCoin(1000);
		Assert.DoesNotContain("cannot deliver", Scene.Run("Shop_Group PropBuyAction0"));
		Assert.Equal(3, Saved("PropPetrolTank0"));
		Assert.Equal(1000, Game.GetPlayerTotalCoin());
		Game.SetPlayerTotalCoin(199);
		Play("Shop_Group PropBuyAction1");
		Assert.Equal(1, Saved("PropWheel0"));
		Assert.NotNull(Shown("NotEmoughMoney"));
	}

	[Fact]
	public void TheCarChoiceStopsAtBothEnds() {
		// PreviousCar on the first car saves no choice, and four NextCar presses stop at index 3.
		Play("MainCamera ShowGarage", "Shop_Group PreviousCar");
		Assert.False(PlayerPrefs.HasKey(GlobalVariables.CarSelectedID));
		Play("Shop_Group NextCar", "Shop_Group NextCar", "Shop_Group NextCar", "Shop_Group NextCar");
		Assert.Equal(3, Saved(GlobalVariables.CarSelectedID));
		Assert.Equal("UI_CarName_04", Shown("CarName").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void TheBestRecordIsKeptUnlessBeaten() {
		// A run of 1000 does not beat 1234, yet its 200 coins still count: 751 plus 200 gives 951.
		Play("MainCamera ShowGameResult 1234 5 0.5 0", "MainCamera ShowGameResult 1000 0 0.5 0");
		Assert.Equal(1234, Game.GetPlayerBestRecord());
		Assert.Equal("1234M", Text("BestRecordLabel"));
		Assert.Equal(951, Game.GetPlayerTotalCoin());
	}

	[Fact]
	public void ResultWaitsForItsDelayInGameTime() {
		// The 0.5 delay is asked for while Time.timeScale is 0, so the result only appears after
		// the resume line lets game time run.
		Play("MainCamera GameStart", "MainCamera GamePause", "MainCamera ShowGameResult 100 0 1 0.5");
		Assert.Equal("Pause_Group", Group());
		Play("MainCamera GameResume");
		Assert.Equal("Complete_Group", Group());
	}

	[Fact]
	public void CountersStayInTheirBounds() {
		// Nitro stops at 0, and a saved result count of 20 becomes 1 on the next raise.
		Play("MainCamera SetNitrogenCount 1", "MainCamera MinusNitrogen", "MainCamera MinusNitrogen");
		Assert.Equal(0, Game.GetNitrogenCount());
		Play("MainCamera SetGameResultCount");
		Assert.Equal(0, Game.GetGameResultCount());
		PlayerPrefsX.SetIntArray(GlobalVariables.GameResultCount, new[] { 20 });
		Play("MainCamera SetGameResultCount");
		Assert.Equal(1, Game.GetGameResultCount());
	}

	[Theory]
	[InlineData("MainCamera MainToShop", "Start_Group")]
	[InlineData("MainCamera GarageToShop", "Shop_Group")]
	[InlineData("MainCamera ResultToShop", "Complete_Group")]
	public void CoinShopBackReturnsByEachRoute(string route, string back) {
		// A result screen is shown first so that every route has somewhere to go back to.
		Play("MainCamera ShowGameResult 10 0 0 0", route, "key Escape");
		Assert.Equal(back, Group());
	}

	[Theory]
	[InlineData("MainCamera ShowGarage", "Start_Group")]
	[InlineData("MainCamera ShowGameHelp", "Start_Group")]
	[InlineData("MainCamera ShowAboutGame", "Start_Group")]
	[InlineData("MainCamera GameStart", "Pause_Group")]
	[InlineData("MainCamera ShowGameResult 10 0 0 0", "Shop_Group")]
	[InlineData("key Escape", "Exit_Group")]
	public void TheBackKeyLeavesEachGroup(string open, string back) {
		// The Menu key works as back, and each row pairs the group that was opened with the group
		// that must follow.
		Play(open, "key Menu");
		Assert.Equal(back, Group());
	}

	[Fact]
	public void TheBackKeyOnPauseOpensTheGarage() {
		// Going back from the pause group leaves the run for the garage and restores
		// Time.timeScale to 1.
		Play("MainCamera GameStart", "key Escape", "key Escape");
		Assert.Equal("Shop_Group", Group());
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SoundOffKeepsEffectsAndMusicSilent() {
		Play("MainCamera GameStart", "key Escape", "SoundSwitch OnClick", "MainCamera GameResume");
		Audio.PlayHitZombie();
		Audio.PlayDeadSound();
		Audio.GUIBGMusicPlay();
		Assert.Null(Audio.HitZombieSource.oneShotClip);
		Assert.Null(Audio.DeadSource.oneShotClip);
		Assert.False(Audio.BackGroundSource.isPlaying);
	}

	[Fact]
	public void PropsConfigWithTooFewEntriesThrows() {
		// ThrowsAny also accepts types derived from IndexOutOfRangeException.
		Assert.Equal(5, Game.GetPropsConfig("Props0").Count);
		Assert.ThrowsAny<System.IndexOutOfRangeException>(() => Game.GetPropsConfig("PropsShort"));
	}
}
