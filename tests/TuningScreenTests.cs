/*
 * Each test switches to the invariant culture, loads the sample save and builds a new scene, then
 * presses tab and button labels through the tuning manager and reads its public widgets and fields
 * at once. That reading works because the stubs apply tweens and run coroutines to their end
 * inside the call, so positions, alphas and slider values are already final. A test that changes a
 * saved value does so after this constructor and before the press that reads it. Extra scenes made
 * inside a test share the saved values and resources but have their own widgets.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

// PlayerPrefs and Resources are shared by the whole program, as in Unity.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>The tuning screen's jobs, pressed through SelectButton on the start's scene with the
/// sample save, as the start runs them.</summary>
public class TuningScreenTests {
	readonly TuningScene scene;
	readonly TuningManager tuning;

	public TuningScreenTests () {
		// Fixes number formatting, so the price and percentage labels checked below, such as
		// "1,500" and "50%", come out the same on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The save is loaded before the scene is built; later SetString and SetInt calls in a test
		// overwrite single keys of it.
		TuningScene.LoadSave ("save.txt");
		scene = new TuningScene ();
		tuning = scene.tuning;
	}

	/// <summary>
	/// Labels are pressed in the given order, and each one acts on whatever list the press before
	/// it opened, as in "RIMS" followed by "RACING RIMS".
	/// </summary>
	void Press (string tab, params string[] labels) {
		scene.OpenTab (tab);
		foreach (string label in labels) {
			tuning.SelectButton (label);
		}
	}

	/// <summary>
	/// Checks activeSelf, not activeInHierarchy, so an object counts even under a hidden parent;
	/// names keep array order, so Assert.Equal also checks the order.
	/// </summary>
	static string[] Active (GameObject[] objects) {
		return objects.Where (o => o.activeSelf).Select (o => o.name).ToArray ();
	}

	// Issue 3: body-part alternatives.
	[Fact]
	public void BodyPartShowsTheInstalledAlternativeAndItsSelector () {
		Press ("BodyParts", "REAR BUMPERS");
		// Only the installed bumper is shown, which is the third entry, index 2, matching the
		// shown and remembered indexes below.
		Assert.Equal (new[] { "RearBumper2" }, Active (tuning.backBumpers));
		Assert.Equal (2, tuning.currentArrayNumber);
		Assert.Equal (2, tuning.currentArrayNumberToRemember);
		Assert.Equal (3, tuning.partSelectorDots.transform.childCount);
		Assert.Equal (-40f, tuning.partSelectorDots.transform.GetChild (2).localPosition.y);
		// Row y 40 plus the third dot's y -40 puts the selected dot at 0 within the row's parent.
		Assert.Equal (40f, tuning.partSelectorDots.transform.localPosition.y);
		Assert.True (tuning.selectorDotsParent.activeSelf);
		Assert.Equal ("500", tuning.costLabel.text);
		Assert.Equal (20f, tuning.tuningCameraPivot.transform.localEulerAngles.y);
		Assert.Equal (-4.5f, tuning.tuningCamera.transform.localPosition.z);
		Assert.True (tuning.cameraRotatePivot.GetComponent<CameraRotateAroundObject> ().reset);
		Assert.False (tuning.rewardedVideoTuningParent.activeSelf || tuning.selectButton.activeSelf || tuning.cameraRotateButtonObject.activeSelf);
		Assert.False (tuning.bodyPartsLeftArrow.isEnabled || tuning.bodyPartsRightArrow.isEnabled);
		Assert.True (tuning.installRotateButton.activeSelf && tuning.installedSprite.activeSelf);
		Assert.Equal (0.4f, tuning.upperBackground.alpha);
		// Every button of the list is disabled while a part is being chosen, and the first one
		// carries the selected sprite.
		Assert.All (tuning.currentShowingButtons, button => Assert.False (button.GetComponent<UIButton> ().isEnabled));
		Assert.Equal ("PartButtonSelected", tuning.currentShowingButtons [0].GetComponent<UIButton> ().normalSprite);
		// Index 2 is the last of three dots, so only the up arrow is enabled.
		Assert.True (tuning.selectorUpArrow.isEnabled);
		Assert.False (tuning.selectorDownArrow.isEnabled);
		Assert.Equal ("installing", tuning.currentOperationType);

		// A second press replaces the dots; WIDE BODIES keeps the wheel's x position.
		tuning.SelectButton ("WIDE BODIES");
		// Three again, not six: the second press does not add its dots to the first set.
		Assert.Equal (3, tuning.partSelectorDots.transform.childCount);
		Assert.Equal (new[] { "WideBody1" }, Active (tuning.wideBodies));
		Assert.Equal (-0.8f, tuning.installedWheelWidthX);
	}

	[Fact]
	public void BodyPartIsMatchedByPartNoAndAnUnmatchedIdKeepsTheIndex () {
		// The hoods' part numbers are 2, 0, 1: saved hood 2 is the first in the array.
		Press ("BodyParts", "HOODS");
		Assert.Equal (new[] { "Hood2" }, Active (tuning.hoods));
		Assert.Equal (0, tuning.currentArrayNumber);

		// No spoiler has part number 7. REAR BUMPERS is pressed first to set the index to 2, a
		// value that differs from the hoods' 0, so the SPOILERS press can be seen to keep it.
		PlayerPrefs.SetString ("Car1CurrentSpoilerID", "7");
		tuning.SelectButton ("REAR BUMPERS");
		tuning.SelectButton ("SPOILERS");
		Assert.Empty (Active (tuning.spoilers));
		Assert.Equal (2, tuning.currentArrayNumber);
		Assert.Equal (2, tuning.currentArrayNumberToRemember);
	}

	// Issue 4: category lists and the state steps.
	[Fact]
	public void CategoryButtonShowsItsListCentredOnTheFirstButton () {
		scene.OpenTab ("Visual");
		GameObject mainList = tuning.currentShowingButtonsParent;
		// Set to 3 beforehand so the press can be seen moving it into previousButtonNumber and
		// resetting it to 0.
		tuning.currentBodyButtonNumber = 3;
		tuning.SelectButton ("BASE PAINT");
		Assert.False (tuning.selectAdvisorArrow.activeSelf);
		Assert.False (mainList.activeSelf);
		Assert.True (tuning.bodyPaintingButtonsParent.activeSelf);
		Assert.Same (mainList, tuning.previousShowingParent);
		Assert.Same (tuning.bodyPaintingButtons, tuning.currentShowingButtons);
		Assert.Equal (3, tuning.previousButtonNumber);
		Assert.Equal (0, tuning.currentBodyButtonNumber);
		Assert.Equal (1300f, tuning.bodyPaintingButtonsParent.transform.localPosition.x);
		Assert.Equal ("FULL-BODY PAINT", tuning.partNameLabel.text);
		Assert.False (tuning.bodyPartsLeftArrow.isEnabled);
		Assert.True (tuning.bodyPartsRightArrow.isEnabled);
		// Already 1 because the tween stub jumps straight to the final alpha.
		Assert.Equal (1f, tuning.allButtonsScrollObject.GetComponent<UIPanel> ().alpha);
		Assert.True (tuning.cameraRotatePivot.GetComponent<CameraRotateAroundObject> ().reset);
		Assert.Equal ("selectingAlt", tuning.currentOperationType);
	}

	[Fact]
	public void StateStepsFromCategoryToLeafAndLedsStraightToInstalling () {
		Press ("Visual", "BASE PAINT");
		Assert.Equal ("selectingAlt", tuning.currentOperationType);
		tuning.SelectButton ("HOOD PAINT");
		Assert.Equal ("installing", tuning.currentOperationType);

		// LEDS does not hide the list, and no fade runs: the hidden alpha would stay at 0.
		var leds = new TuningScene ();
		leds.OpenTab ("Visual");
		leds.tuning.SelectButton ("LEDS");
		Assert.Equal ("installing", leds.tuning.currentOperationType);
		Assert.Equal (1f, leds.tuning.allButtonsScrollObject.GetComponent<UIPanel> ().alpha);

		// A wrong label takes the shared setup and the step: the list fades back in.
		var wrong = new TuningScene ();
		wrong.OpenTab ("BodyParts");
		// Set to 0.5 first, so reading 1 afterwards shows that the fade back in ran.
		wrong.tuning.allButtonsScrollObject.GetComponent<UIPanel> ().alpha = 0.5f;
		// Lowercase, so it differs from "HOODS": no part array is chosen and currentShowingArray
		// stays null.
		wrong.tuning.SelectButton ("hoods");
		Assert.Equal ("selectingAlt", wrong.tuning.currentOperationType);
		Assert.Null (wrong.tuning.currentShowingArray);
		Assert.Equal (1f, wrong.tuning.allButtonsScrollObject.GetComponent<UIPanel> ().alpha);
	}

	// Issue 5: rim types.
	[Fact]
	public void InstalledRimTypePreviewsTheInstalledRimAtItsSize () {
		Press ("BodyParts", "RIMS", "RACING RIMS");
		Assert.True (tuning.rimSizeSetterParent.activeSelf);
		// The sample save's rim size is level 2, shown as 0.5 on the slider, with both size
		// buttons enabled.
		Assert.Equal (2, tuning.currentRimSizeLevel);
		Assert.Equal (0.5f, tuning.rimSizeSlider.value);
		Assert.True (tuning.smallerRimSizeButton.isEnabled && tuning.biggerRimSizeButton.isEnabled);
		// Scale 1 at the sample save's size, against 1.1 when size 20 is saved in the next test.
		Assert.Equal (1f, tuning.currentPartKeeper.wheelPositions [3].transform.localScale.x);
		Assert.Equal (new[] { "RacingRim1FL" }, Active (tuning.racingRimsFL));
		Assert.Equal (new[] { "RacingRim1RR" }, Active (tuning.racingRimsRR));
		Assert.Equal (1, tuning.currentArrayNumberToRemember);
		Assert.True (tuning.installedSprite.activeSelf);
		Assert.False (tuning.costParent.activeSelf || tuning.installButton.activeSelf);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	[Fact]
	public void OtherRimTypePreviewsItsFirstRimWithInstallButtonAndPrice () {
		// With size 20 saved, the bigger-size button ends up disabled and the wheels scale to 1.1.
		PlayerPrefs.SetString ("Car1CurrentTireSizeID", "20");
		Press ("BodyParts", "RIMS", "RACING RIMS");
		// Back in the rim list, as the screen's back button leaves it.
		tuning.currentOperationType = "selectingAlt";
		tuning.SelectButton ("DEEP DISH RIMS");
		Assert.Empty (Active (tuning.racingRimsFL));
		Assert.Equal (new[] { "DeepDishRim0FL" }, Active (tuning.deepRimsFL));
		Assert.Equal (new[] { "DeepDishRim0" }, Active (tuning.deepRims));
		Assert.Equal (0, tuning.currentArrayNumber);
		// The preview moves to index 0, while the remembered index stays 1, the installed racing
		// rim.
		Assert.Equal (1, tuning.currentArrayNumberToRemember);
		Assert.True (tuning.installButton.activeSelf && tuning.costParent.activeSelf);
		Assert.Equal (1350, tuning.currentPrice);
		Assert.True (tuning.smallerRimSizeButton.isEnabled);
		Assert.False (tuning.biggerRimSizeButton.isEnabled);
		Assert.Equal (1.1f, tuning.currentPartKeeper.wheelPositions [0].transform.localScale.x);
	}

	// Issue 6: paint, window tint and LEDs.
	[Fact]
	public void PaintOpensTheColourSetterWithTheSavedValues () {
		Press ("Visual", "BASE PAINT", "FULL-BODY PAINT");
		TuningColorSetter setter = tuning.tuningColorSetter;
		Assert.Equal ("fullBody", setter.paintingType);
		Assert.Equal (new Color (0.8f, 0.1f, 0.1f, 1), setter.colorToSet);
		Assert.Equal (0.875f, setter.softness);
		Assert.Equal (0f, setter.metallic);
		Assert.Equal (0.5f, tuning.softnessSlider.GetComponent<UISlider> ().value);
		Assert.Equal ("50%", tuning.softnessPercentage.label.text);
		Assert.True (tuning.colorSetterParent.activeSelf && tuning.softnessSlider.activeSelf);
		// Through the stub's RGBToHSV, colour (0.8, 0.1, 0.1) has red as its maximum and g - b =
		// 0, so h = 0 / 0.7 = 0, then (0 / 6 + 1) % 1 = 0.
		Assert.Equal (0f, setter.hueSlider.value);
		Assert.Equal (160f, setter.saturationBrightnessThumb.transform.localPosition.y);
		Assert.Equal ("1,500", tuning.costLabel.text);
		Assert.Equal ("installing", tuning.currentOperationType);

		tuning.SelectButton ("HOOD INLET PAINT");
		Assert.Same (tuning.TheManager.hoodInletMat, setter.materialToSet);
		// Float values are compared to 5 decimal places, since they come out of float arithmetic.
		Assert.Equal (0.2f, tuning.softnessSlider.GetComponent<UISlider> ().value, 5);
	}

	[Fact]
	public void WindowTintStartsFromTheSavedAlpha () {
		Press ("Visual", "WINDOW TINT", "SIDE WINDOW TINT");
		TuningColorSetter setter = tuning.tuningColorSetter;
		Assert.Equal ("windowsSide", setter.paintingType);
		Assert.Same (tuning.TheManager.sideWindowMat, setter.materialToSet);
		Assert.Same (tuning.TheManager.sideBackWindowMat, setter.mattwo);
		Assert.Equal (0.66f, setter.transparency, 5);
		Assert.Equal (0.66f, setter.transparencySlider.value, 5);
		Assert.Equal ("66%", tuning.windowTintPercentage.label.text);
		Assert.True (tuning.windowTintSlider.activeSelf);
		Assert.Equal ("150", tuning.costLabel.text);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	[Fact]
	public void LedsShowTheLedsWithTheirColour () {
		Press ("Visual", "LEDS");
		Assert.Same (tuning.TheManager.carLedMat, tuning.tuningColorSetter.materialToSet);
		Assert.Equal (new Color (0, 0.5f, 1, 1), tuning.tuningColorSetter.colorToSet);
		Assert.True (tuning.carLedParent.activeSelf && tuning.carLedsEditing);
		// The shadow is hidden while the LEDs are shown for editing.
		Assert.False (tuning.carShadowParent.activeSelf);
		Assert.Equal ("750", tuning.costLabel.text);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	// Issue 7: metal plating.
	[Fact]
	public void MetalPlatingLoadsTheSavedSoftnessAndMetallic () {
		Press ("Visual", "METAL PLATING", "HOOD METAL");
		TuningColorSetter setter = tuning.tuningColorSetter;
		Assert.Equal ("metallicSingle", setter.paintingType);
		Assert.Same (tuning.TheManager.hoodMat, setter.materialToSet);
		Assert.Equal (0.95f, setter.softness);
		Assert.Equal (0.5f, setter.metallic);
		Assert.Equal (0.8f, tuning.softnessSlider.GetComponent<UISlider> ().value, 5);
		Assert.True (tuning.metallicParent.activeSelf);
		Assert.Equal (10, tuning.currentMetalPrice);
		Assert.Equal (-165f, tuning.tuningCameraPivot.transform.localEulerAngles.y);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	// Issue 8: vinyls.
	[Fact]
	public void InstalledVinylGroupSelectsAndRemembersTheSavedVinyl () {
		PlayerPrefs.SetString ("Car1CurrentVinylType", "Plain");
		PlayerPrefs.SetString ("Car1CurrentVinylID", "Plain03");
		Press ("Visual", "VINYLS", "PLAIN VINYLS");
		// The Resources stub lists files sorted ordinally by name, so Plain03 comes third, at
		// index 2, the same index as in the bumper test, with the same dot row at y 40.
		Assert.Equal (new[] { "Plain01", "Plain02", "Plain03" }, tuning.currentShowingTextures.Select (t => t.name));
		Assert.Equal (3, tuning.partSelectorDots.transform.childCount);
		Assert.Equal (2, tuning.currentArrayNumber);
		Assert.Equal (2, tuning.currentArrayNumberToRemember);
		Assert.Equal (40f, tuning.partSelectorDots.transform.localPosition.y);
		Assert.Equal ("vinyl", tuning.tuningColorSetter.paintingType);
		Assert.Equal (1f, tuning.tuningColorSetter.transparency);
		Assert.True (tuning.colorSetterParent.activeSelf);
		Assert.Equal ("1,200", tuning.costLabel.text);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	[Fact]
	public void OtherVinylGroupPreviewsItsFirstTextureOnTheCar () {
		Press ("Visual", "VINYLS", "CAMOUFLAGE VINYLS");
		Texture2D[] loaded = tuning.currentShowingTextures;
		Assert.Equal (0, tuning.currentArrayNumber);
		// -1000 here rather than an index, since no vinyl of this group is installed.
		Assert.Equal (-1000, tuning.currentArrayNumberToRemember);
		// The group's first texture is placed on the car's vinyl material as a preview.
		Assert.Equal ("Camouflage01", tuning.TheManager.vinylMat.mainTexture.name);
		Assert.False (tuning.colorSetterParent.activeSelf);
		// Pressing the same group again keeps the very same array instance (Assert.Same), so its
		// textures are not loaded a second time.
		tuning.SelectButton ("CAMOUFLAGE VINYLS");
		Assert.Same (loaded, tuning.currentShowingTextures);
	}

	// Issue 9: performance packages.
	[Fact]
	public void PerformancePackageShowsABoxForEachLevelFromTheInstalledOne () {
		Press ("Performance", "ENGINE");
		var boxes = Enumerable.Range (0, tuning.selectorPackagesParent.transform.childCount)
			.Select (box => tuning.selectorPackagesParent.transform.GetChild (box).GetComponent<PerformancePackageProperties> ()).ToArray ();
		// Box numbers run from 2 to 5 while the names run STAGE 1 to 4; the first box is the
		// installed STAGE 1, the only one that is unlocked.
		Assert.Equal (new[] { "2", "3", "4", "5" }, boxes.Select (box => box.packageNumberLabel.text));
		Assert.Equal (new[] { "STAGE 1", "STAGE 2", "STAGE 3", "STAGE 4" }, boxes.Select (box => box.packageNameLabel.text));
		Assert.Equal (-340f, boxes [2].transform.localPosition.y);
		Assert.Equal (1f, boxes [3].transform.localScale.x);
		Assert.Equal (new[] { true, false, false, false }, boxes.Select (box => box.installedParent.activeSelf));
		Assert.Equal (new[] { false, true, true, true }, boxes.Select (box => box.lockedParent.activeSelf));
		Assert.Equal ("STAGE 1", tuning.installedPackageNameLabel.text);
		Assert.Equal ("STAGE 1", tuning.selectedPackageNameLabel.text);
		// Installed and selected bars agree, because the selection starts on the installed
		// package.
		Assert.Equal (0.4f, tuning.installedPerformanceBar.value);
		Assert.Equal (0.4f, tuning.selectedPerformanceBar.value);
		Assert.True (tuning.performanceInfoParent.activeSelf && tuning.performanceUnlockedInfoParent.activeSelf && tuning.performanceSelectorParent.activeSelf);
		Assert.Equal (1f, tuning.performanceSelectorParent.GetComponent<UIPanel> ().alpha);
		// The selection starts on the first box, so only the down arrow is enabled.
		Assert.False (tuning.selectorUpArrow.isEnabled);
		Assert.True (tuning.selectorDownArrow.isEnabled);
		Assert.Equal ("installing", tuning.currentOperationType);
	}

	[Fact]
	public void PackageUnlocksByEventLevelOrSavedFlagAndTheInstalledBoxAlways () {
		// Brakes at level 1; league 1 reached event level 4: level 2 needs 4, level 3 needs 6.
		PlayerPrefs.SetString ("AlexLeague1EventLevel", "4");
		PlayerPrefs.SetInt ("AlexCar1BRAKES4Unlocked", 1);
		Press ("Performance", "BRAKES");
		var boxes = Enumerable.Range (0, tuning.packageObjects.Length)
			.Select (box => tuning.packageObjects [box].GetComponent<PerformancePackageProperties> ()).ToArray ();
		// Box i holds level 1 + i: level 1 is installed, level 2 needs 4 (reached), level 3 needs
		// 6 (locked), level 4 has its saved flag, and level 5 has neither, giving false, false,
		// true, false, true.
		Assert.Equal (new[] { false, false, true, false, true }, boxes.Select (box => box.lockedParent.activeSelf));
		Assert.Equal ("STOCK", boxes [0].packageNameLabel.text);

		// Nothing reached: the installed box is still unlocked.
		PlayerPrefs.SetString ("AlexLeague1EventLevel", "0");
		// The TIRES press runs on a fresh screen; the event level of 0 set just before is still
		// read, because saved values are shared.
		var fresh = new TuningScene ();
		fresh.OpenTab ("Performance");
		fresh.tuning.SelectButton ("TIRES");
		PerformancePackageProperties installed = fresh.tuning.packageObjects [0].GetComponent<PerformancePackageProperties> ();
		Assert.False (installed.lockedParent.activeSelf);
		Assert.True (installed.installedParent.activeSelf);
		// With nothing reached, the next level's box stays locked.
		Assert.True (fresh.tuning.packageObjects [1].GetComponent<PerformancePackageProperties> ().lockedParent.activeSelf);
	}
}
