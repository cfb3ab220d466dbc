/*
 * Builds the main menu with its buttons, exit dialog and click sound. It checks the ad and
 * analytics calls at start, the time scale and level load on Play, the purchase flow for removing
 * ads, and the exit dialog on the back key. Calls to outside services show up only as "would ..."
 * lines in the log.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests : SceneTest
	{
		static MainMenuScript Menu()
		{
			// The orthographic camera tagged "MainCamera" lets clicks at ScreenAt positions land
			// on the button boxes. The exit dialog sits at z 5, so its buttons lie in front of the
			// menu buttons at z 10.
			OrthoCamera("Main Camera", "MainCamera");
			GameObject menu = Make("Main Menu");
			MainMenuScript script = Script<MainMenuScript>(menu, m =>
			{
				m.playButton = Button("Play");
				m.moreappsButton = Button("More Apps", null, -4, -3);
				m.feedbackButton = Button("Feedback", null, 4, -3);
				m.removeAds = Button("Remove Ads", null, -4, 3);
				m.restore = Button("Restore", null, 4, 3);
				m.exitDialog = Make("Exit Dialog", null, 0, 0, 5);
				m.exitDialogYesButton = Button("Yes", m.exitDialog, -1, 0);
				m.exitDialogNoButton = Button("No", m.exitDialog, 1, 0);
				m.exitDialog.SetActive(false);
				m.audioSource = menu.AddComponent<AudioSource>();
				m.audioSource.clip = Clip("click");
			});
			Frames(1);
			return script;
		}

		// What the store would answer after a purchase; the stand-in never does.
		static void Purchased(string productId)
		{
			// Raises the purchase event by reflection on the private static field. With no handler
			// attached the field is null and the call throws a NullReferenceException.
			FieldInfo e = typeof(IAPPlugin).GetField("onPurchaseSuccessfullEvent", BindingFlags.Static | BindingFlags.NonPublic);
			((Action<string>)e.GetValue(null))(productId);
		}

		[Fact]
		public void StartShowsAdsAndPlayLoadsTheFirstLevel()
		{
			MainMenuScript menu = Menu();
			Assert.Contains("would create the banner ad unit banner at Bottom", Log);
			Assert.Contains("would load the start interstitial", Log);
			Assert.Contains("would log the screen \"Main Menu\"", Log);
			// dialogDown slows time to 0.2, and Play restores 1, plays the click and loads scene
			// "1".
			menu.dialogDown();
			Assert.Equal(0.2f, Time.timeScale);

			Click(menu.playButton);

			Assert.Equal(1f, Time.timeScale);
			Assert.Contains("plays click", Log);
			Assert.Equal("1", Application.loadedLevelName);
		}

		[Fact]
		public void BillingIsAskedUntilTheRemoveAdsPurchase()
		{
			MainMenuScript menu = Menu();
			Click(menu.removeAds);
			Click(menu.restore);
			Assert.Contains("would ask the store to buy sbike3d_remove_ads", Log);
			Assert.Contains("would ask the store to restore purchases", Log);

			// Only the ad-removal product id counts: another id leaves "showAds" at 0 and the
			// button shown.
			Purchased("another_product");
			Assert.Equal(0, PlayerPrefs.GetInt("showAds"));
			Assert.True(menu.removeAds.activeSelf);
			Purchased("sbike3d_remove_ads");
			Assert.Equal(1, PlayerPrefs.GetInt("showAds"));
			Assert.Contains("would destroy the banner", Log);
			Assert.False(menu.removeAds.activeSelf);
			// After the purchase, restore no longer asks the store, so the count stays 1.
			Click(menu.restore);
			Assert.Equal(1, Count(Log, "restore purchases"));

			Application.LoadLevel("Main Menu");
			Frames(1);
			// A rebuilt menu keeps the remove-ads button hidden.
			menu = Menu();
			Assert.Equal(1, Count(Log, "would show the banner"));
			Assert.False(menu.removeAds.activeSelf);
		}

		[Fact]
		public void ButtonsAndTheExitDialog()
		{
			MainMenuScript menu = Menu();
			Click(menu.moreappsButton);
			Click(menu.feedbackButton);
			Assert.Contains("would open the publisher's page", Log);
			Assert.Contains("would open a feedback mail", Log);

			// The dialog opens when Escape is released, not while it is held, and an interstitial
			// is shown with it. No closes the dialog without quitting, and only Yes quits.
			Input.SetKey(KeyCode.Escape, true);
			Frames(1);
			Assert.False(menu.exitDialog.activeSelf);
			Input.SetKey(KeyCode.Escape, false);
			Frames(1);
			Assert.Contains("would show the start interstitial", Log);
			Assert.True(menu.exitDialog.activeSelf);
			Click(menu.exitDialogNoButton);
			Assert.False(menu.exitDialog.activeSelf);
			Assert.DoesNotContain("Application.Quit", Log);

			menu.exitDialog.SetActive(true);
			Click(menu.exitDialogYesButton);
			Assert.Contains("Application.Quit", Log);
		}
	}
}
