/*
 * Drives the tuning screen from the command line and prints its state as text. Main loads the save
 * file into PlayerPrefs, builds a TuningScene, opens the requested tab, then passes each remaining
 * argument to TuningManager.SelectButton in order and prints Describe's report after every press.
 * Describe only reads the manager and the objects wired to it, so calling it between presses does
 * not change what the next press sees.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>The start: dotnet run --project example -- SAVEFILE TAB LABEL... builds the tuning
/// screen, loads the saved game, opens the tab, presses each label in turn and prints what the
/// screen shows after each press.</summary>
public static class Program {
	public static int Main (string[] args) {
		// Fewer than three arguments leaves no label to press; exit code 2 marks a usage error and
		// 0 a completed run.
		if (args.Length < 3) {
			Console.Error.WriteLine ("usage: dotnet run --project example -- SAVEFILE TAB LABEL...   (TAB: BodyParts, Visual or Performance)");
			return 2;
		}
		// F formats with the current culture, so this keeps decimal points as dots on machines
		// whose locale uses commas.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The save file goes into PlayerPrefs before the scene is built and before any label is
		// pressed.
		TuningScene.LoadSave (args [0]);
		var scene = new TuningScene ();
		// The tab name must be one of the three keys TuningScene registers; any other name makes
		// the dictionary lookup throw before any label is pressed.
		scene.OpenTab (args [1]);
		// Every argument after the tab is a button label, pressed in the order given, so the
		// report after a press includes the effects of all earlier presses.
		foreach (string label in args.Skip (2)) {
			scene.tuning.SelectButton (label);
			Console.WriteLine ("== pressed \"" + label + "\"");
			Console.WriteLine (Describe (scene.tuning));
		}
		return 0;
	}

	/// <summary>What the screen shows: each part of the screen that is active, with its values.</summary>
	public static string Describe (TuningManager t) {
		var lines = new List<string> ();
		Transform pivot = t.tuningCameraPivot.transform, camera = t.tuningCamera.transform;
		lines.Add ("state: " + t.currentOperationType + "   tab: " + t.currentTuningType);
		// Angles are local Euler angles: the pivot's y is the orbit angle around the car, and the
		// camera's x is its downward tilt.
		lines.Add ("camera: angle " + F (pivot.localEulerAngles.y) + ", position " + camera.localPosition + ", tilt " + F (camera.localEulerAngles.x)
			+ "; rotate pivot " + t.cameraRotatePivot.transform.localEulerAngles + (t.cameraRotatePivot.GetComponent<CameraRotateAroundObject> ().reset ? " (reset)" : ""));
		// "enabled" is printed only when every button in the current list is enabled; an empty
		// list also counts as enabled, because All is true for no elements.
		lines.Add ("button list: " + t.currentShowingButtonsParent.name + " (alpha " + F (t.allButtonsScrollObject.GetComponent<UIPanel> ().alpha) + ", at " + t.currentShowingButtonsParent.transform.localPosition
			+ "), buttons " + (t.currentShowingButtons.All (b => b.GetComponent<UIButton> ().isEnabled) ? "enabled" : "disabled") + ", part name \"" + t.partNameLabel.text
			+ "\", arrows " + OnOff (t.bodyPartsLeftArrow) + "/" + OnOff (t.bodyPartsRightArrow) + ", previous button " + t.previousButtonNumber);
		// Maps display names to screen parts whose own active flag is checked; activeSelf ignores
		// whether a parent is inactive.
		var shown = new Dictionary<string, GameObject> {
			{ "SelectAdvisorArrow", t.selectAdvisorArrow }, { "RewardedVideo", t.rewardedVideoTuningParent }, { "SelectButton", t.selectButton }, { "CameraRotateButton", t.cameraRotateButtonObject },
			{ "InstallRotateButton", t.installRotateButton }, { "InstallButton", t.installButton }, { "InstalledSprite", t.installedSprite }, { "Cost", t.costParent },
			{ "RimSizeSetter", t.rimSizeSetterParent }, { "ColorSetter", t.colorSetterParent }, { "SoftnessSlider", t.softnessSlider }, { "WindowTintSlider", t.windowTintSlider },
			{ "MetallicSetter", t.metallicParent }, { "CarLeds", t.carLedParent }, { "CarShadow", t.carShadowParent }, { "PerformanceInfo", t.performanceInfoParent }, { "PerformanceSelector", t.performanceSelectorParent } };
		lines.Add ("shown: " + string.Join (", ", shown.Where (entry => entry.Value.activeSelf).Select (entry => entry.Key)) + "; upper background alpha " + F (t.upperBackground.alpha));
		// The cost line is skipped while the label is empty and the price is zero.
		if (t.costLabel.text != "" || t.currentPrice != 0) {
			lines.Add ("cost label: \"" + t.costLabel.text + "\"   current price: " + t.currentPrice + "   metal price: " + t.currentMetalPrice);
		}
		if (t.currentShowingArray != null) {
			// DefaultIfEmpty puts a single null in place of an empty result, which prints as
			// "none" when no alternative is active; each active alternative is read through its
			// PartProperties component.
			lines.Add ("alternatives shown: " + string.Join (", ", t.currentShowingArray.Where (part => part.activeSelf).DefaultIfEmpty ().Select (part => part == null ? "none" : part.name + " (partNo " + part.GetComponent<PartProperties> ().partNo + ", price " + part.GetComponent<PartProperties> ().price + ")"))
				+ (t.currentPartsName == "WIDE BODIES" ? "; installed wheel x " + F (t.installedWheelWidthX) : ""));
		}
		if (t.selectorDotsParent.activeSelf) {
			lines.Add ("selector: " + t.partSelectorDots.transform.childCount + " dots, parent at " + t.partSelectorDots.transform.localPosition + ", index " + t.currentArrayNumber
				+ ", remembered " + t.currentArrayNumberToRemember + ", arrows " + OnOff (t.selectorUpArrow) + "/" + OnOff (t.selectorDownArrow));
		}
		if (t.rimSizeSetterParent.activeSelf) {
			// Lists the active wheels under all four wheel positions; the scale is read from the
			// first position, the front left one.
			lines.Add ("rim type: " + t.selectedRimType + ", wheels shown: " + string.Join (", ", t.currentPartKeeper.wheelPositions.SelectMany (w => Enumerable.Range (0, w.transform.childCount).Select (w.transform.GetChild)).Where (w => w.gameObject.activeSelf).Select (w => w.name))
				+ "; size level " + t.currentRimSizeLevel + ", slider " + F (t.rimSizeSlider.value) + ", smaller/bigger " + OnOff (t.smallerRimSizeButton) + "/" + OnOff (t.biggerRimSizeButton) + ", wheel scale " + F (t.currentPartKeeper.wheelPositions [0].transform.localScale.x));
		}
		if (t.colorSetterParent.activeSelf || t.metallicParent.activeSelf) {
			TuningColorSetter c = t.tuningColorSetter;
			lines.Add ("colour setter: " + c.paintingType + ", colour " + c.colorToSet + ", material " + (c.materialToSet == null ? "-" : c.materialToSet.name) + (c.mattwo == null ? "" : " and " + c.mattwo.name)
				+ ", softness " + F (c.softness) + ", metallic " + F (c.metallic) + ", transparency " + F (c.transparency) + "; thumbs: hue " + F (c.hueSlider.value) + ", square " + c.saturationBrightnessThumb.transform.localPosition + ", transparency " + F (c.transparencySlider.value));
		}
		lines.Add ("sliders: softness " + F (t.softnessSlider.GetComponent<UISlider> ().value) + " \"" + t.softnessPercentage.label.text + "\", window tint " + F (t.windowTintSlider.GetComponent<UISlider> ().value) + " \"" + t.windowTintPercentage.label.text + "\"");
		// A vinyl is reported only after a texture has been put on the vinyl material.
		if (t.TheManager.vinylMat.mainTexture != null) {
			lines.Add ("vinyl on the car: " + t.TheManager.vinylMat.mainTexture.name);
		}
		if (t.performanceSelectorParent.activeSelf) {
			// Each child of the packages parent is read as a package box, giving its number, its
			// name and its installed or locked markers.
			lines.Add ("packages (" + t.currentPartsName + "): " + string.Join (", ", Enumerable.Range (0, t.selectorPackagesParent.transform.childCount).Select (t.selectorPackagesParent.transform.GetChild).Select (box => {
				PerformancePackageProperties p = box.GetComponent<PerformancePackageProperties> ();
				return "[" + p.packageNumberLabel.text + " " + p.packageNameLabel.text + (p.installedParent.activeSelf ? " installed" : "") + (p.lockedParent.activeSelf ? " locked" : "") + "]";
			})));
			lines.Add ("performance panel: installed " + t.installedPackageNameLabel.text + " (bar " + F (t.installedPerformanceBar.value) + "), selected " + t.selectedPackageNameLabel.text + " (bar " + F (t.selectedPerformanceBar.value)
				+ "), boxes at " + t.performanceSelectorBoxesParent.transform.localPosition + ", arrows " + OnOff (t.selectorUpArrow) + "/" + OnOff (t.selectorDownArrow));
		}
		return string.Join (Environment.NewLine, lines.Select (line => "  " + line));
	}

	static string F (float value) {
		// Prints at most three decimals and drops trailing zeros: 0.5 becomes "0.5", 1 becomes "1"
		// and 2/3 becomes "0.667".
		return value.ToString ("0.###");
	}

	static string OnOff (UIButton button) {
		return button.isEnabled ? "on" : "off";
	}
}
