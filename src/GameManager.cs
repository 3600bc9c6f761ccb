using System;
using UnityEngine;

/// <summary>The game's manager: the current player and car, the car's installed parts, levels and
/// materials as saved, the prices for that car and the player's progress.</summary>
public class GameManager : MonoBehaviour {
	public string currentPlayerName;
	public string currentCar;

	public int currentBackBumperID;
	public int currentFrontBumperID;
	public int currentSidePanelID;
	public int currentWideBodyID;
	public int currentHoodID;
	public int currentRoofScoopID;
	public int currentSpoilerID;
	public int currentRimID;
	public int currentTireSizeID;
	public string currentRimType;
	public string currentVinylType;
	public string currentVinylID;

	public int currentEngineLevel;
	public int currentTransmissionLevel;
	public int currentGearLevel;
	public int currentNOSLevel;
	public int currentTurboLevel;
	public int currentSuperchargerLevel;
	public int currentSteeringLevel;
	public int currentTireLevel;
	public int currentSuspensionLevel;
	public int currentBrakeLevel;
	public int currentECULevel;
	public int stockEngineLevel;
	public int stockTransmissionLevel;
	public int stockGearLevel;
	public int stockNOSLevel;
	public int stockTurboLevel;
	public int stockSuperchargerLevel;
	public int stockSteeringLevel;
	public int stockTireLevel;
	public int stockSuspensionLevel;

	// The current car's materials.
	public Material wideBodyMat;
	public Material rimMat;
	public Material caliperMat;
	public Material spoilerMat;
	public Material roofScoopMat;
	public Material hoodMat;
	public Material roofMat;
	public Material bagMat;
	public Material backBumperMat;
	public Material frontBumperMat;
	public Material doorMat;
	public Material sidePanelMat;
	public Material hoodInletMat;
	public Material frontWindowMat;
	public Material backWindowMat;
	public Material sideWindowMat;
	public Material sideBackWindowMat;
	public Material carLedMat;
	public Material vinylMat;

	// The current car's price class: paintPrice and partPrice give the base amount times this.
	public float carPriceMultiplier = 1f;

	/// <summary>Loads the current player's current car and that car's saved values. With setColors
	/// the saved colours are also put on the car's materials.</summary>
	public void GetCurrentCarValues (bool setColors) {
		currentPlayerName = PlayerPrefs.GetString ("CurrentPlayerName");
		currentCar = PlayerPrefs.GetString ("CurrentCar");

		currentBackBumperID = PlayerPrefs.GetInt (currentCar + "CurrentRearBumperID");
		currentFrontBumperID = PlayerPrefs.GetInt (currentCar + "CurrentFrontBumperID");
		currentSidePanelID = PlayerPrefs.GetInt (currentCar + "CurrentSideSkirtsID");
		currentWideBodyID = PlayerPrefs.GetInt (currentCar + "CurrentWideBodyID");
		currentHoodID = PlayerPrefs.GetInt (currentCar + "CurrentHoodID");
		currentRoofScoopID = PlayerPrefs.GetInt (currentCar + "CurrentRoofScoopID");
		currentSpoilerID = PlayerPrefs.GetInt (currentCar + "CurrentSpoilerID");
		currentRimID = PlayerPrefs.GetInt (currentCar + "CurrentRimID");
		currentTireSizeID = PlayerPrefs.GetInt (currentCar + "CurrentTireSizeID");
		currentRimType = PlayerPrefs.GetString (currentCar + "CurrentRimType");
		currentVinylType = PlayerPrefs.GetString (currentCar + "CurrentVinylType");
		currentVinylID = PlayerPrefs.GetString (currentCar + "CurrentVinylID");

		currentEngineLevel = PlayerPrefs.GetInt (currentCar + "CurrentEngineLevel");
		currentTransmissionLevel = PlayerPrefs.GetInt (currentCar + "CurrentTransmissionLevel");
		currentGearLevel = PlayerPrefs.GetInt (currentCar + "CurrentGearLevel");
		currentNOSLevel = PlayerPrefs.GetInt (currentCar + "CurrentNOSLevel");
		currentTurboLevel = PlayerPrefs.GetInt (currentCar + "CurrentTurboLevel");
		currentSuperchargerLevel = PlayerPrefs.GetInt (currentCar + "CurrentSuperchargerLevel");
		currentSteeringLevel = PlayerPrefs.GetInt (currentCar + "CurrentSteeringLevel");
		currentTireLevel = PlayerPrefs.GetInt (currentCar + "CurrentTireLevel");
		currentSuspensionLevel = PlayerPrefs.GetInt (currentCar + "CurrentSuspensionLevel");
		currentBrakeLevel = PlayerPrefs.GetInt (currentCar + "CurrentBrakeLevel");
		currentECULevel = PlayerPrefs.GetInt (currentCar + "CurrentECULevel");
		stockEngineLevel = PlayerPrefs.GetInt (currentCar + "StockEngineLevel");
		stockTransmissionLevel = PlayerPrefs.GetInt (currentCar + "StockTransmissionLevel");
		stockGearLevel = PlayerPrefs.GetInt (currentCar + "StockGearLevel");
		stockNOSLevel = PlayerPrefs.GetInt (currentCar + "StockNOSLevel");
		stockTurboLevel = PlayerPrefs.GetInt (currentCar + "StockTurboLevel");
		stockSuperchargerLevel = PlayerPrefs.GetInt (currentCar + "StockSuperchargerLevel");
		stockSteeringLevel = PlayerPrefs.GetInt (currentCar + "StockSteeringLevel");
		stockTireLevel = PlayerPrefs.GetInt (currentCar + "StockTireLevel");
		stockSuspensionLevel = PlayerPrefs.GetInt (currentCar + "StockSuspensionLevel");

		if (setColors) {
			wideBodyMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentWideBodyColor");
			rimMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentRimColor");
			caliperMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentCaliperColor");
			spoilerMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentSpoilerColor");
			roofScoopMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentRoofScoopColor");
			hoodMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentHoodColor");
			roofMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentRoofColor");
			bagMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentTrunkLidColor");
			backBumperMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentRearBumperColor");
			frontBumperMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentFrontBumperColor");
			doorMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentDoorsColor");
			sidePanelMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentSideSkirtsColor");
			hoodInletMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentHoodInletColor");
			frontWindowMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentFrontWindowColor");
			backWindowMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentRearWindowColor");
			sideWindowMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentSideWindowColor");
			// The side-back windows are tinted with the side windows.
			sideBackWindowMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentSideWindowColor");
			carLedMat.color = PlayerPrefsX.GetColor (currentCar + "CurrentLedColor");
		}
	}

	/// <summary>The price of a paint job whose base amount is amount, for the current car.</summary>
	public int paintPrice (int amount) {
		return (int)Math.Round (amount * carPriceMultiplier);
	}

	/// <summary>The price of a part whose stored price is price, for the current car.</summary>
	public int partPrice (int price) {
		return (int)Math.Round (price * carPriceMultiplier);
	}

	/// <summary>The event level that a performance package level needs: two event levels a package
	/// level.</summary>
	public int performancePackRequiredLevel (int level) {
		return level * 2;
	}

	/// <summary>The player's saved progress in a league: the event level reached there.</summary>
	public int currentEventLevel (int league) {
		return PlayerPrefs.GetInt (currentPlayerName + "League" + league + "EventLevel");
	}

	/// <summary>The league of a cup: three cups to a league, cup 0 first.</summary>
	public int currentLeague (int cup) {
		return cup / 3;
	}

	/// <summary>The player's saved current cup.</summary>
	public int currentCup () {
		return PlayerPrefs.GetInt (currentPlayerName + "CurrentCup");
	}

	/// <summary>Scales a box in from nothing to its full size.</summary>
	public void ScaleTweener (GameObject box) {
		box.transform.localScale = new Vector3 (0, 0, 0);
		iTween.ScaleTo (box, iTween.Hash ("scale", new Vector3 (1, 1, 1), "time", 0.3f, "easeType", "easeOutBack"));
	}

	/// <summary>Fades a panel in from clear to full alpha.</summary>
	public void AlphaTweener (GameObject panelObject) {
		UIPanel panel = panelObject.GetComponent<UIPanel> ();
		panel.alpha = 0;
		iTween.ValueTo (panelObject, iTween.Hash ("from", 0f, "to", 1f, "time", 0.5f, "onupdate", (Action<object>)(value => panel.alpha = (float)value)));
	}
}
