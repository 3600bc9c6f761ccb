/*
 * Builds the tuning screen's object tree in code, wires the TuningManager fields that the screen's
 * methods read, and reads a key=value save file into PlayerPrefs. The constructor creates the
 * manager and a GameManager with a price multiplier and one named material per car surface. It
 * then builds the camera rig, the car with its wheel positions and part alternatives, the rim
 * sets, the button lists, and the selector, colour and performance panels. Small helpers make each
 * object, part array, rim set and button list, and OpenTab then chooses which of the three tab
 * lists is shown. Order matters wherever a helper reads an earlier field; for example, Wheels
 * reads the car's wheel positions.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>Builds the tuning screen's objects and wires the TuningManager's fields as the scene in
/// the Unity editor holds them, and loads a saved game into PlayerPrefs.</summary>
public class TuningScene {
	/// <summary>
	/// Each label becomes both a button's object name and its UILabel text in that tab's list;
	/// these are the strings Main passes as labels to press.
	/// </summary>
	public static readonly string[] BodyPartsLabels = { "REAR BUMPERS", "FRONT BUMPERS", "SIDE SKIRTS", "WIDE BODIES", "HOODS", "ROOF SCOOPS", "SPOILERS", "RIMS" };
	public static readonly string[] VisualLabels = { "BASE PAINT", "VINYLS", "WINDOW TINT", "LEDS", "METAL PLATING" };
	public static readonly string[] PerformanceLabels = { "ENGINE", "TRANSMISSION", "GEARBOX", "NITROUS OXIDE", "TURBOCHARGER", "SUPERCHARGER", "STEERING SYSTEM", "TIRES", "SUSPENSIONS", "BRAKES", "ECU" };

	public TuningManager tuning;
	/// <summary>
	/// Keyed by tab name ("BodyParts", "Visual", "Performance"), filled by TabList and read by
	/// OpenTab.
	/// </summary>
	readonly Dictionary<string, GameObject> tabLists = new Dictionary<string, GameObject> ();
	readonly Dictionary<string, GameObject[]> tabButtons = new Dictionary<string, GameObject[]> ();

	public TuningScene () {
		GameObject screen = Make ("TuningScreen", null);
		// The manager sits on the screen root, so every object made with screen as its parent is a
		// child of it.
		tuning = screen.AddComponent<TuningManager> ();
		GameManager manager = Make ("GameManager", null).AddComponent<GameManager> ();
		tuning.TheManager = manager;
		// With 1.5, GameManager.partPrice turns a stored price of 300 into 450, and paintPrice
		// scales paint amounts the same way.
		manager.carPriceMultiplier = 1.5f;
		// Each material is named after the surface it covers, so Describe's colour setter line
		// names the material being painted.
		manager.wideBodyMat = new Material ("WideBody");
		manager.rimMat = new Material ("Rim");
		manager.caliperMat = new Material ("Caliper");
		manager.spoilerMat = new Material ("Spoiler");
		manager.roofScoopMat = new Material ("RoofScoop");
		manager.hoodMat = new Material ("Hood");
		manager.roofMat = new Material ("Roof");
		manager.bagMat = new Material ("TrunkLid");
		manager.backBumperMat = new Material ("RearBumper");
		manager.frontBumperMat = new Material ("FrontBumper");
		manager.doorMat = new Material ("Doors");
		manager.sidePanelMat = new Material ("SideSkirts");
		manager.hoodInletMat = new Material ("HoodInlet");
		manager.frontWindowMat = new Material ("FrontWindow");
		manager.backWindowMat = new Material ("RearWindow");
		manager.sideWindowMat = new Material ("SideWindow");
		manager.sideBackWindowMat = new Material ("SideBackWindow");
		manager.carLedMat = new Material ("CarLed");
		manager.vinylMat = new Material ("Vinyl");

		// The camera rig.
		tuning.tuningCameraPivot = Make ("TuningCameraPivot", null);
		// The camera is a child of the pivot, so turning the pivot orbits the camera around the
		// car, while the camera's own local position and tilt set its distance, height and angle.
		tuning.tuningCamera = Make ("TuningCamera", tuning.tuningCameraPivot);
		tuning.cameraRotatePivot = Make ("CameraRotatePivot", null);
		tuning.cameraRotatePivot.AddComponent<CameraRotateAroundObject> ();
		tuning.cameraRotateButtonObject = Make ("CameraRotateButton", screen);

		// The car: its wheel positions and the alternatives of each part. The hoods' part numbers
		// are not in array order.
		GameObject car = Make ("Car", null);
		tuning.currentPartKeeper = car.AddComponent<CarPartKeeper> ();
		// The order is FL, FR, RL, RR, front left first, as CarPartKeeper keeps them.
		string[] wheels = { "FL", "FR", "RL", "RR" };
		tuning.currentPartKeeper.wheelPositions = new GameObject[4];
		for (int wheel = 0; wheel < 4; wheel++) {
			tuning.currentPartKeeper.wheelPositions [wheel] = Make ("Wheel" + wheels [wheel], car);
			// Even indices are on the left (x -0.8) and odd ones on the right; the first two are
			// at the front (z 1.3). Wheel 3, RR, sits at (0.8, 0.3, -1.3).
			tuning.currentPartKeeper.wheelPositions [wheel].transform.localPosition = new Vector3 (wheel % 2 == 0 ? -0.8f : 0.8f, 0.3f, wheel < 2 ? 1.3f : -1.3f);
		}
		tuning.backBumpers = Parts ("RearBumper", car, new[] { 0, 1, 2 }, 300);
		tuning.frontBumpers = Parts ("FrontBumper", car, new[] { 0, 1, 2 }, 350);
		tuning.sidePanels = Parts ("SideSkirts", car, new[] { 0, 1, 2 }, 250);
		tuning.wideBodies = Parts ("WideBody", car, new[] { 0, 1, 2 }, 900);
		// hoods[0] is Hood2, with partNo 2 and price 400 + 200 = 600, so for hoods an array index
		// and a saved part number can differ.
		tuning.hoods = Parts ("Hood", car, new[] { 2, 0, 1 }, 400);
		tuning.roofScoops = Parts ("RoofScoop", car, new[] { 0, 1, 2 }, 150);
		tuning.spoilers = Parts ("Spoiler", car, new[] { 0, 1, 2 }, 500);

		// The rim sets; each rim's four wheels sit on the car's wheel positions.
		GameObject rims = Make ("Rims", screen);
		// Each rim set's wheels are made under the car's wheel positions, so these calls must come
		// after those positions exist; the three rims themselves go under Rims.
		tuning.standardRims = RimSet ("StreetRim", rims, 600, out tuning.standardRimsFL, out tuning.standardRimsFR, out tuning.standardRimsRL, out tuning.standardRimsRR);
		tuning.racingRims = RimSet ("RacingRim", rims, 800, out tuning.racingRimsFL, out tuning.racingRimsFR, out tuning.racingRimsRL, out tuning.racingRimsRR);
		tuning.classicRims = RimSet ("ClassicRim", rims, 700, out tuning.classicRimsFL, out tuning.classicRimsFR, out tuning.classicRimsRL, out tuning.classicRimsRR);
		tuning.deepRims = RimSet ("DeepDishRim", rims, 900, out tuning.deepRimsFL, out tuning.deepRimsFR, out tuning.deepRimsRL, out tuning.deepRimsRR);
		tuning.futuristicRims = RimSet ("FuturisticRim", rims, 1200, out tuning.futuristicRimsFL, out tuning.futuristicRimsFR, out tuning.futuristicRimsRL, out tuning.futuristicRimsRR);
		// The standard (street) rim wheels are the ones shown at the start.
		tuning.showingRimsFL = tuning.standardRimsFL;
		tuning.showingRimsFR = tuning.standardRimsFR;
		tuning.showingRimsRL = tuning.standardRimsRL;
		tuning.showingRimsRR = tuning.standardRimsRR;
		tuning.rimSizeSetterParent = Make ("RimSizeSetter", screen, false);
		// The two arrays are paired by index: tire size 18 is level 2 with scale 1, and the
		// smallest size, 16, has scale 0.9.
		tuning.tireSizeIDs = new[] { 16, 17, 18, 19, 20 };
		tuning.rimSizeScales = new[] { 0.9f, 0.95f, 1f, 1.05f, 1.1f };
		tuning.rimSizeSlider = Make ("RimSizeSlider", tuning.rimSizeSetterParent).AddComponent<UISlider> ();
		tuning.smallerRimSizeButton = Make ("SmallerRimSize", tuning.rimSizeSetterParent).AddComponent<UIButton> ();
		tuning.biggerRimSizeButton = Make ("BiggerRimSize", tuning.rimSizeSetterParent).AddComponent<UIButton> ();

		// The button lists: the three tabs' main lists and the five category lists.
		tuning.allButtonsScrollObject = Make ("AllButtonsScroll", screen);
		// Describe reads this panel's alpha, so the scroll object needs a UIPanel.
		tuning.allButtonsScrollObject.AddComponent<UIPanel> ();
		// The tab lists are made before the category lists; all of them start inactive, and
		// OpenTab shows one.
		TabList ("BodyParts", BodyPartsLabels);
		TabList ("Visual", VisualLabels);
		TabList ("Performance", PerformanceLabels);
		tuning.rimButtonsParent = ButtonList ("RimButtons", out tuning.rimButtons, "STREET RIMS", "RACING RIMS", "CLASSIC RIMS", "DEEP DISH RIMS", "FUTURISTIC RIMS");
		tuning.bodyPaintingButtonsParent = ButtonList ("BodyPaintingButtons", out tuning.bodyPaintingButtons, "FULL-BODY PAINT", "RIM PAINT", "CALIPER PAINT", "SPOILER PAINT", "ROOF SCOOP PAINT", "HOOD PAINT", "ROOF PAINT", "TRUNK LID PAINT", "WIDE BODY PAINT", "REAR BUMPER PAINT", "FRONT BUMPER PAINT", "DOORS PAINT", "SIDE SKIRTS PAINT", "HOOD INLET PAINT");
		tuning.vinylButtonsParent = ButtonList ("VinylButtons", out tuning.vinylButtons, "LEGENDARY VINYLS", "PLAIN VINYLS", "CAMOUFLAGE VINYLS");
		tuning.windowsButtonsParent = ButtonList ("WindowsButtons", out tuning.windowsButtons, "FULL WINDOW TINT", "FRONT WINDOW TINT", "REAR WINDOW TINT", "SIDE WINDOW TINT");
		tuning.metalPlatingButtonsParent = ButtonList ("MetalPlatingButtons", out tuning.metalPlatingButtons, "FULL-BODY METAL", "RIMS METAL", "SPOILER METAL", "ROOF SCOOP METAL", "HOOD METAL", "ROOF METAL", "TRUNK LID METAL", "WIDE BODY METAL", "REAR BUMPER METAL", "FRONT BUMPER METAL", "DOORS METAL", "SIDE SKIRTS METAL", "HOOD INLET METAL");
		tuning.partNameLabel = Make ("PartName", screen).AddComponent<UILabel> ();
		tuning.bodyPartsLeftArrow = Make ("LeftArrow", screen).AddComponent<UIButton> ();
		tuning.bodyPartsRightArrow = Make ("RightArrow", screen).AddComponent<UIButton> ();
		tuning.upperBackground = Make ("UpperBackground", screen).AddComponent<UIWidget> ();
		tuning.selectAdvisorArrow = Make ("SelectAdvisorArrow", screen);
		tuning.rewardedVideoTuningParent = Make ("RewardedVideo", screen);
		tuning.selectButton = Make ("SelectButton", screen);
		tuning.installRotateButton = Make ("InstallRotateButton", screen, false);
		tuning.installButton = Make ("InstallButton", screen, false);
		tuning.installedSprite = Make ("InstalledSprite", screen, false);
		tuning.costParent = Make ("Cost", screen, false);
		tuning.costLabel = Make ("CostLabel", tuning.costParent).AddComponent<UILabel> ();

		// The selector.
		tuning.selectorDot = Make ("SelectorDot", null);
		// The dot template is a root object; dots go into PartSelectorDots, whose parent starts
		// hidden.
		tuning.selectorDotsParent = Make ("SelectorDotsParent", screen, false);
		tuning.partSelectorDots = Make ("PartSelectorDots", tuning.selectorDotsParent);
		tuning.selectorUpArrow = Make ("SelectorUpArrow", screen).AddComponent<UIButton> ();
		tuning.selectorDownArrow = Make ("SelectorDownArrow", screen).AddComponent<UIButton> ();

		// The colour setter, its sliders and the LEDs.
		tuning.colorSetterParent = Make ("ColorSetter", screen, false);
		// The setter component sits on the colour setter parent itself, so showing that parent
		// shows the picker together with its three controls.
		tuning.tuningColorSetter = tuning.colorSetterParent.AddComponent<TuningColorSetter> ();
		tuning.tuningColorSetter.hueSlider = Make ("HueSlider", tuning.colorSetterParent).AddComponent<UISlider> ();
		tuning.tuningColorSetter.saturationBrightnessThumb = Make ("SaturationBrightnessThumb", tuning.colorSetterParent);
		tuning.tuningColorSetter.transparencySlider = Make ("TransparencySlider", tuning.colorSetterParent).AddComponent<UISlider> ();
		tuning.softnessSlider = Make ("SoftnessSlider", screen, false);
		tuning.softnessPercentage = PercentageLabel (tuning.softnessSlider);
		tuning.windowTintSlider = Make ("WindowTintSlider", screen, false);
		tuning.windowTintPercentage = PercentageLabel (tuning.windowTintSlider);
		tuning.metallicParent = Make ("MetallicSetter", screen, false);
		// The LEDs and the shadow are children of the car, not of the screen; the LEDs start
		// hidden.
		tuning.carLedParent = Make ("CarLeds", car, false);
		tuning.carShadowParent = Make ("CarShadow", car);

		// The performance panel and the package box prefab.
		tuning.performanceInfoParent = Make ("PerformanceInfo", screen, false);
		// PerformanceInfo and PerformanceSelector each get a UIPanel, which is the component
		// GameManager.AlphaTweener fades.
		tuning.performanceInfoParent.AddComponent<UIPanel> ();
		tuning.performanceUnlockedInfoParent = Make ("PerformanceUnlockedInfo", tuning.performanceInfoParent, false);
		tuning.installedPackageNameLabel = Make ("InstalledPackageName", tuning.performanceInfoParent).AddComponent<UILabel> ();
		tuning.selectedPackageNameLabel = Make ("SelectedPackageName", tuning.performanceInfoParent).AddComponent<UILabel> ();
		tuning.installedPerformanceBar = Make ("InstalledBar", tuning.performanceInfoParent).AddComponent<UISlider> ();
		tuning.selectedPerformanceBar = Make ("SelectedBar", tuning.performanceInfoParent).AddComponent<UISlider> ();
		tuning.performanceSelectorParent = Make ("PerformanceSelector", screen, false);
		tuning.performanceSelectorParent.AddComponent<UIPanel> ();
		tuning.performanceSelectorBoxesParent = Make ("PerformanceSelectorBoxes", tuning.performanceSelectorParent);
		// Both fields name the same object, so package boxes added under selectorPackagesParent
		// sit inside the boxes parent and move with it.
		tuning.selectorPackagesParent = tuning.performanceSelectorBoxesParent;
		// The box is built once as a root object and registered in Resources under
		// MenuObjects/PerformancePackage. Its locked marker is shown and its installed marker is
		// hidden.
		GameObject package = Make ("PerformancePackage", null);
		PerformancePackageProperties properties = package.AddComponent<PerformancePackageProperties> ();
		properties.packageNumberLabel = Make ("Number", package).AddComponent<UILabel> ();
		properties.packageNameLabel = Make ("Name", package).AddComponent<UILabel> ();
		properties.lockedParent = Make ("Locked", package);
		properties.installedParent = Make ("Installed", package, false);
		Resources.Add ("MenuObjects/PerformancePackage", package);
	}

	/// <summary>Opens a tab: its main list is the one shown, with its first button highlighted.</summary>
	public void OpenTab (string tab) {
		tuning.currentTuningType = tab;
		// A tab name with no list throws KeyNotFoundException here, before any field is changed
		// except currentTuningType.
		tuning.currentShowingButtonsParent = tabLists [tab];
		tuning.currentShowingButtons = tabButtons [tab];
		// Only the list object is activated; its buttons were created active.
		tabLists [tab].SetActive (true);
	}

	/// <summary>Loads a saved game: one key=value a line; blank lines and lines starting with # are
	/// skipped. Colours are written r,g,b,a.</summary>
	public static void LoadSave (string path) {
		// Clearing first means no keys from an earlier load survive into this one.
		PlayerPrefs.DeleteAll ();
		foreach (string line in File.ReadAllLines (path)) {
			int equals = line.IndexOf ('=');
			// A line is stored only if it is not blank, has no '#' in its first column and has a
			// key before its '='. For example, "CurrentCar = Coupe" stores "Coupe" under
			// "CurrentCar". A later line with the same key overwrites the earlier value.
			if (line.Trim ().Length > 0 && !line.StartsWith ("#") && equals > 0) {
				// The line is split at the first '=', so a value may itself contain '='; the key
				// and value are trimmed, and an empty value is kept.
				PlayerPrefs.SetString (line.Substring (0, equals).Trim (), line.Substring (equals + 1).Trim ());
			}
		}
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		var gameObject = new GameObject (name);
		// A null parent makes a root object.
		gameObject.transform.parent = parent == null ? null : parent.transform;
		gameObject.SetActive (active);
		return gameObject;
	}

	static GameObject[] Parts (string name, GameObject parent, int[] partNumbers, int basePrice) {
		var parts = new GameObject[partNumbers.Length];
		for (int part = 0; part < parts.Length; part++) {
			parts [part] = Make (name + partNumbers [part], parent, false);
			PartProperties properties = parts [part].AddComponent<PartProperties> ();
			properties.partNo = partNumbers [part];
			// Prices rise by 100 per part number: with base 300, partNo 2 costs 500.
			properties.price = basePrice + 100 * partNumbers [part];
		}
		return parts;
	}

	/// <summary>A rim type's three rims and, on each wheel position, the wheels of each rim.</summary>
	GameObject[] RimSet (string name, GameObject parent, int basePrice, out GameObject[] frontLeft, out GameObject[] frontRight, out GameObject[] rearLeft, out GameObject[] rearRight) {
		frontLeft = Wheels (name, 0);
		frontRight = Wheels (name, 1);
		rearLeft = Wheels (name, 2);
		rearRight = Wheels (name, 3);
		return Parts (name, parent, new[] { 0, 1, 2 }, basePrice);
	}

	GameObject[] Wheels (string name, int wheel) {
		var rims = new GameObject[3];
		for (int rim = 0; rim < rims.Length; rim++) {
			// Wheel positions are named "Wheel" plus the position, so Substring(5) yields "FL",
			// and rim 0 of StreetRim on the front left becomes StreetRim0FL.
			rims [rim] = Make (name + rim + tuning.currentPartKeeper.wheelPositions [wheel].name.Substring (5), tuning.currentPartKeeper.wheelPositions [wheel], false);
		}
		return rims;
	}

	void TabList (string tab, string[] labels) {
		GameObject[] buttons;
		tabLists [tab] = ButtonList (tab + "Buttons", out buttons, labels);
		tabButtons [tab] = buttons;
	}

	/// <summary>A list of buttons 200 apart, laid out around the list's centre.</summary>
	GameObject ButtonList (string name, out GameObject[] buttons, params string[] labels) {
		// Every list starts hidden under the scroll object.
		GameObject list = Make (name, tuning.allButtonsScrollObject, false);
		buttons = new GameObject[labels.Length];
		for (int button = 0; button < labels.Length; button++) {
			buttons [button] = Make (labels [button], list);
			// Buttons are spaced symmetrically around zero: five labels sit at -400, -200, 0, 200
			// and 400, while eight start at -700.
			buttons [button].transform.localPosition = new Vector3 ((button - (labels.Length - 1) / 2f) * 200f, 0, 0);
			buttons [button].AddComponent<UIButton> ();
			buttons [button].AddComponent<UILabel> ().text = labels [button];
		}
		return list;
	}

	static SliderPercentageLabel PercentageLabel (GameObject slider) {
		SliderPercentageLabel percentage = slider.AddComponent<SliderPercentageLabel> ();
		// The slider is on the same object as the label updater, and the percentage text is in a
		// child.
		percentage.slider = slider.AddComponent<UISlider> ();
		percentage.label = Make ("Percentage", slider).AddComponent<UILabel> ();
		return percentage;
	}
}
