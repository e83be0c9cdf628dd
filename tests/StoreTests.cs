using System.Collections.Generic;
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class StoreTests {
	const string Info = "sent InfoV1001 $service-room$: ";

	[Fact]
	public void ACharacterButtonChoosesAndPreviewsTheModelAndSavingSendsIt() {
		HostRun run = HostRun.LoggedIn();
		run.Run("send CustomizeManager CustomizeCharacter", "frames 1", "send CharacterList/targetParent/11 OnClick", "frames 1");
		Assert.Equal(GameManagerMenu.DisplayScreenTypes.CustomizeCharacter, GameManagerMenu.thisInstance.displayScreenType);
		Assert.Equal(11, CharacterCustomizer.instance.currentCharacterID);
		Assert.True(CharacterList.instance.listButtons[11].GetComponent<ButtonProperties>().highlight.enabled);
		Assert.Equal("Ranger", CharacterCustomizer.instance.characterNameLabel.text);
		Assert.NotNull(CharacterCustomizer.instance.uiModel3DTarget.Find("UIModel3D 11"));

		// a model not owned is not saved; an owned one is
		Assert.DoesNotContain(run.Run("send CharacterCustomizer SaveCharacter", "sent"), line => line.Contains(": CB"));
		Assert.Contains(Info + "CB 10 FFFFFF", run.Run("send CharacterList/targetParent/10 OnClick", "send CharacterCustomizer SaveCharacter", "sent"));

		run.Run("msg 2 CC l:11 FF0000", "frames 1");
		Assert.Equal(11, CharacterCustomizer.instance.savedCharacterID);
		Assert.Equal("RGBA(1.000, 0.000, 0.000, 1.000)", CharacterCustomizer.instance.savedColor.ToString());
	}

	[Fact]
	public void BuyingACharacterNeedsTheBalanceAndTheServerMarksItOwned() {
		HostRun run = HostRun.LoggedIn();
		run.Run("send CustomizeManager CustomizeCharacter", "frames 1", "send CharacterList/targetParent/11 OnClick");
		List<string> output = run.Run("msg 2 AQ 0 99", "frames 1", "send StoreManager BuyCharacter", "sent", "screen");
		Assert.DoesNotContain(output, line => line.Contains(": CD"));
		Assert.Contains("  MenuManager/popUpDescription [label] Not Enough Coins.", output);

		Assert.Contains(Info + "CD 11", run.Run("msg 2 CE 100", "frames 1", "send StoreManager BuyCharacter", "sent"));
		Assert.Contains("  MenuManager/popUpDescription [label] Processing, please wait.", run.Run("screen"));
		run.Run("msg 2 CD l:11 true s:Bought", "frames 1");
		Assert.True(CharacterObjects.instance.characterObjectPrefabByID[11].isOwned);
		Assert.Equal("Owned", CharacterCustomizer.instance.characterCostLabel.text);
	}

	[Fact]
	public void AddedCoinsShowTheirAmount() {
		HostRun run = HostRun.LoggedIn();
		List<string> screen = run.Run("msg 2 AQ 0 50", "msg 2 CE 80", "frames 1", "screen");
		Assert.Contains("  MenuManager/popUpDescription [label] Added 30 Coins.", screen);
		Assert.Equal(80, GameManager.userPremiumBalance);
	}

	[Fact]
	public void TheCoinShopListsThePackagesAndTopCollectorsAndAPurchaseIsUnpaid() {
		HostRun run = HostRun.LoggedIn();
		run.Run("db StorePremium p0 T=l:0 E=true A=100 B=10 OA=90 C=99 PID=coins100", "db StorePremium p1 T=l:1 E=true A=600 B=100 OA=500 C=499 PID=coins600",
			"db PlayerObjects simplebob UserName=simplebob TCP=500", "db PlayerObjects simplecarl UserName=simplecarl TCP=900",
			"send CustomizeManager CustomizePremiumCurrency", "frames 2");
		PremiumCurrencyObjectProfile coins = PremiumCurrencyObjects.instance.premiumCurrencyProfilesByTypeID[1];
		Assert.Equal("600", coins.amountLabel.text);
		Assert.Equal("$4.99", coins.costLabel.text);
		Assert.Equal(new[] { "carl", "bob" }, PremiumCurrencyTopProfiles.instance.premiumCurrencyTopProfilesByTypeID.Values.Select(p => p.displayName).ToArray());

		List<string> output = run.Run("send PremiumCurrencyManager BuyFiveDollars", "frames 1", "sent");
		Assert.False(GameManager.instance.isPurchasing);
		Assert.DoesNotContain(output, line => line.Contains(": CG"));

		// only a test's own call completes a purchase
		run.Run("send PremiumCurrencyManager BuyFiveDollars");
		Unibiller.CompletePurchase("coins600", "receipt-1");
		Assert.Contains(Info + "CG 1 0 coins600 receipt-1 ", run.Run("sent"));
	}

	[Fact]
	public void WithNoAdAVideoIsOnlyCachedAndAGivenAdPaysTheReward() {
		HostRun run = HostRun.LoggedIn();
		Assert.DoesNotContain(run.Run("send PremiumCurrencyManager WatchVideo", "frames 1", "sent"), line => line.Contains(": DB"));

		Chartboost.GiveAd(CBLocation.IAPStore);
		Assert.Contains(run.Run("send PremiumCurrencyManager WatchVideo", "frames 1", "sent"), line => line.StartsWith(Info + "DB "));
	}

	[Theory]
	[InlineData(false, false, true)]
	[InlineData(true, false, false)]
	[InlineData(false, true, false)]
	public void PeriodicAdsStayOnlyWhenAdsAreShown(bool premium, bool disableAds, bool stays) {
		HostRun run = HostRun.LoggedIn();
		GameManager.instance.thisVersionIsPremium = premium;
		GameManager.instance._disableAds = disableAds;
		GameObject ads = new GameObject("Ads");
		ads.AddComponent<PeriodicAd>();
		run.Run("frames 1");
		Assert.Equal(stays, ads != null);
	}
}
