using System;
using System.Collections;
using UnityEngine;

/// <summary>The tuning screen's objects and state, set up in the scene, and the helpers that
/// SelectButton calls.</summary>
public partial class TuningManager : MonoBehaviour {
	public GameManager TheManager;
	// The tab being shown: "BodyParts", "Visual" or "Performance".
	public string currentTuningType;
	public string currentOperationType = "selectingMain";
	public string currentPartsName;
	public int i;

	// The tuning camera: the pivot turns around the car, the camera sits on it.
	public GameObject tuningCameraPivot;
	public GameObject tuningCamera;
	public GameObject cameraRotatePivot;
	public GameObject cameraRotateButtonObject;

	// The button lists.
	public GameObject allButtonsScrollObject;
	public GameObject currentShowingButtonsParent;
	public GameObject[] currentShowingButtons;
	public GameObject previousShowingParent;
	public GameObject[] previousShowingButtons;
	public GameObject rimButtonsParent;
	public GameObject[] rimButtons;
	public GameObject bodyPaintingButtonsParent;
	public GameObject[] bodyPaintingButtons;
	public GameObject vinylButtonsParent;
	public GameObject[] vinylButtons;
	public GameObject windowsButtonsParent;
	public GameObject[] windowsButtons;
	public GameObject metalPlatingButtonsParent;
	public GameObject[] metalPlatingButtons;
	public int currentBodyButtonNumber;
	public int previousButtonNumber;
	public UILabel partNameLabel;
	public UIButton bodyPartsLeftArrow;
	public UIButton bodyPartsRightArrow;
	public UIWidget upperBackground;
	public GameObject selectAdvisorArrow;
	public GameObject rewardedVideoTuningParent;
	public GameObject selectButton;
	public GameObject installRotateButton;
	public GameObject installButton;
	public GameObject installedSprite;
	public GameObject costParent;
	public UILabel costLabel;
	public int currentPrice;
	public int currentMetalPrice;

	// The alternatives of each body part, on the car.
	public GameObject[] backBumpers;
	public GameObject[] frontBumpers;
	public GameObject[] sidePanels;
	public GameObject[] wideBodies;
	public GameObject[] hoods;
	public GameObject[] roofScoops;
	public GameObject[] spoilers;
	public GameObject[] currentShowingArray;
	public int currentArrayNumber;
	public int currentArrayNumberToRemember;
	public CarPartKeeper currentPartKeeper;
	public float installedWheelWidthX;

	// The selector: one dot for each alternative, or one box for each performance package.
	public GameObject selectorDot;
	public GameObject selectorDotsParent;
	public GameObject partSelectorDots;
	public float dotDistance = 20f;
	public GameObject[] selectorDots = new GameObject[0];
	public UIButton selectorUpArrow;
	public UIButton selectorDownArrow;

	// The rim sets, each with its four wheel sets, and the rim size setter.
	public GameObject[] standardRims;
	public GameObject[] standardRimsFL;
	public GameObject[] standardRimsFR;
	public GameObject[] standardRimsRL;
	public GameObject[] standardRimsRR;
	public GameObject[] racingRims;
	public GameObject[] racingRimsFL;
	public GameObject[] racingRimsFR;
	public GameObject[] racingRimsRL;
	public GameObject[] racingRimsRR;
	public GameObject[] classicRims;
	public GameObject[] classicRimsFL;
	public GameObject[] classicRimsFR;
	public GameObject[] classicRimsRL;
	public GameObject[] classicRimsRR;
	public GameObject[] deepRims;
	public GameObject[] deepRimsFL;
	public GameObject[] deepRimsFR;
	public GameObject[] deepRimsRL;
	public GameObject[] deepRimsRR;
	public GameObject[] futuristicRims;
	public GameObject[] futuristicRimsFL;
	public GameObject[] futuristicRimsFR;
	public GameObject[] futuristicRimsRL;
	public GameObject[] futuristicRimsRR;
	public GameObject[] showingRimsFL;
	public GameObject[] showingRimsFR;
	public GameObject[] showingRimsRL;
	public GameObject[] showingRimsRR;
	public int currentRimArrayNumber;
	public string selectedRimType;
	public bool rimEditing;
	public GameObject rimSizeSetterParent;
	// The tire size IDs from the smallest size up, and the wheels' scale at each of those sizes.
	public int[] tireSizeIDs;
	public float[] rimSizeScales;
	public int currentRimSizeLevel;
	public UISlider rimSizeSlider;
	public UIButton smallerRimSizeButton;
	public UIButton biggerRimSizeButton;

	// The colour setter and its sliders.
	public TuningColorSetter tuningColorSetter;
	public GameObject colorSetterParent;
	public GameObject softnessSlider;
	public SliderPercentageLabel softnessPercentage;
	public GameObject windowTintSlider;
	public SliderPercentageLabel windowTintPercentage;
	public GameObject metallicParent;
	public GameObject carLedParent;
	public GameObject carShadowParent;
	public bool carLedsEditing;

	// The vinyls, loaded from Resources when first shown (not serialized, so they start null).
	Texture2D[] legendaryVinyls;
	Texture2D[] paintableVinyls;
	Texture2D[] camouflageVinyls;
	public Texture2D[] currentShowingTextures;
	public string currentTextureSelectingType;

	// The performance packages.
	public int packageCount = 6;
	public float packageDistance = 170f;
	public GameObject[] packageObjects = new GameObject[0];
	public GameObject selectorPackagesParent;
	public PerformancePackageProperties perfPackageProperties;
	public int selectedPerformanceLevel;
	public int selectedStockLevel;
	public GameObject performanceInfoParent;
	public GameObject performanceUnlockedInfoParent;
	public GameObject performanceSelectorParent;
	public GameObject performanceSelectorBoxesParent;
	public UILabel installedPackageNameLabel;
	public UILabel selectedPackageNameLabel;
	public UISlider installedPerformanceBar;
	public UISlider selectedPerformanceBar;

	/// <summary>Moves the tuning camera to view a part: angle around the car (rear 20, front -160),
	/// distance (negative), height, sideways offset and downward angle.</summary>
	void TweenCamera (float angle, float distance, float height, float sideOffset, float downAngle) {
		iTween.RotateTo (tuningCameraPivot, iTween.Hash ("y", angle, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
		iTween.MoveTo (tuningCamera, iTween.Hash ("x", sideOffset, "y", height, "z", distance, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
		iTween.RotateTo (tuningCamera, iTween.Hash ("x", downAngle, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
	}

	/// <summary>The level of a tire size: its place in tireSizeIDs.</summary>
	int getRimSizeLevel (int tireSizeID) {
		return Array.IndexOf (tireSizeIDs, tireSizeID);
	}

	/// <summary>Sizes the car's wheels for a tire size.</summary>
	void SetRimSize (int tireSizeID) {
		float scale = rimSizeScales [getRimSizeLevel (tireSizeID)];
		for (int wheel = 0; wheel < currentPartKeeper.wheelPositions.Length; wheel++) {
			currentPartKeeper.wheelPositions [wheel].transform.localScale = new Vector3 (scale, scale, scale);
		}
	}

	void SetRimSizeSlider () {
		rimSizeSlider.value = (float)currentRimSizeLevel / (tireSizeIDs.Length - 1);
	}

	/// <summary>The smaller and bigger size buttons work unless the size is at that end.</summary>
	void SetActiveRimSizeButtons () {
		smallerRimSizeButton.isEnabled = currentRimSizeLevel > 0;
		biggerRimSizeButton.isEnabled = currentRimSizeLevel < tireSizeIDs.Length - 1;
	}

	/// <summary>Shows the current texture on the car's vinyl material.</summary>
	void UpdateShowingTexture () {
		TheManager.vinylMat.mainTexture = currentShowingTextures [currentArrayNumber];
	}

	/// <summary>The name of a package level. stockDifference is the stock level less the installed
	/// one, so the stock level is selectedPerformanceLevel + stockDifference: levels up to it are
	/// stock, the levels above are stages counted from it.</summary>
	string PackageSelectorName (int level, int stockDifference) {
		int stage = level - (selectedPerformanceLevel + stockDifference);
		return stage <= 0 ? "STOCK" : "STAGE " + stage;
	}

	/// <summary>Names the installed level and the selected box's level on the performance panel.</summary>
	void SetPerformancePackageNames (int level, int stockDifference) {
		installedPackageNameLabel.text = PackageSelectorName (level, stockDifference);
		selectedPackageNameLabel.text = PackageSelectorName (level + currentArrayNumber, stockDifference);
	}

	/// <summary>The installed level's bar, full at the top level.</summary>
	void SetPerformanceBars () {
		installedPerformanceBar.value = (float)selectedPerformanceLevel / (packageCount - 1);
	}

	/// <summary>The selected box's level's bar, beside the installed one.</summary>
	void SetDeltaPerformanceBars () {
		selectedPerformanceBar.value = (float)(selectedPerformanceLevel + currentArrayNumber) / (packageCount - 1);
	}

	/// <summary>Moves the shown list so that its first button sits at the centre, once the list has
	/// been laid out.</summary>
	IEnumerator CenterOnFirstButton () {
		yield return null;
		Vector3 first = currentShowingButtons [0].transform.localPosition;
		currentShowingButtonsParent.transform.localPosition = new Vector3 (-first.x, -first.y, 0);
	}

	/// <summary>Shows the highlighted button's label as the part name.</summary>
	void SetPartName () {
		partNameLabel.text = currentShowingButtons [currentBodyButtonNumber].GetComponent<UILabel> ().text;
	}

	/// <summary>The left and right arrows work unless the highlight is at that end of the list.</summary>
	void DisableUpperArrows () {
		bodyPartsLeftArrow.isEnabled = currentBodyButtonNumber > 0;
		bodyPartsRightArrow.isEnabled = currentBodyButtonNumber < currentShowingButtons.Length - 1;
	}

	void SetActiveButtons (bool active) {
		for (int button = 0; button < currentShowingButtons.Length; button++) {
			currentShowingButtons [button].GetComponent<UIButton> ().isEnabled = active;
		}
	}

	/// <summary>Marks the highlighted button as the one being tuned, or unmarks it.</summary>
	void PartButtonSprite (bool marked) {
		currentShowingButtons [currentBodyButtonNumber].GetComponent<UIButton> ().normalSprite = marked ? "PartButtonSelected" : "PartButton";
	}

	/// <summary>The up and down arrows work unless the selection is at that end of the dots, or of
	/// the package boxes on the Performance tab.</summary>
	void DisableSelectorArrow () {
		int count = currentTuningType == "Performance" ? packageObjects.Length : selectorDots.Length;
		selectorUpArrow.isEnabled = currentArrayNumber > 0;
		selectorDownArrow.isEnabled = currentArrayNumber < count - 1;
	}
}
