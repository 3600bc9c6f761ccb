/*
 * Handles a tap on a tuning menu entry by testing the entry's text against a long chain of
 * separate if blocks, each of which sets up one kind of edit. An entry may swap in a submenu of
 * buttons, preview alternative body parts or rims, open the color, metallic or window-tint editor,
 * or build a ladder of performance packages. The branches share state held on the class, chiefly
 * currentShowingArray, currentArrayNumber, currentArrayNumberToRemember, selectorDots,
 * packageObjects and the string currentOperationType. After the matching branch, the shared tail
 * sets up the UI for the current state. It then advances that state one step, from selectingMain
 * to selectingAlt or from selectingAlt to installing.
 */
using UnityEngine;

public partial class TuningManager : MonoBehaviour {
	/// <summary>
	/// partsName must equal one of the exact upper-case literals tested below, and all of those
	/// literals differ, so at most one branch runs per call. An unmatched string runs no branch but
	/// still reaches the shared tail, which then acts on whatever currentOperationType and
	/// currentTuningType already hold.
	/// </summary>
	public void SelectButton(string partsName){
		// Called before any TheManager.current... value is read below, so every installed-ID,
		// level and rim-type comparison in the branches uses values read after this call.
		TheManager.GetCurrentCarValues(true);

		// Stored before the branches run because the performance branches build their PlayerPrefs
		// unlock keys from currentPartsName, not from the parameter; moving this line below them
		// would make those keys use the previous entry's name.
		currentPartsName = partsName;

		// The advisor arrow is hidden on the first pick. Because activeInHierarchy also reads
		// false when a parent is inactive, the call is skipped in that case as well as when the
		// arrow is already hidden.
		if (selectAdvisorArrow.activeInHierarchy) {
			selectAdvisorArrow.SetActive (false);
		}

		// While choosing from the main Visual list, the scrolling button panel is faded to alpha 0
		// for every entry except LEDS. LEDS opens its editor straight from this list without
		// swapping in a submenu, so the list stays visible for it.
		if (currentTuningType == "Visual" && (currentOperationType == "selectingMain") && partsName != "LEDS") {
			allButtonsScrollObject.GetComponent<UIPanel> ().alpha = 0;
		}

		// Opening the RIMS submenu under BodyParts also fades the main list, because the rim-type
		// buttons take its place.
		if (currentTuningType == "BodyParts" && partsName == "RIMS") {
			allButtonsScrollObject.GetComponent<UIPanel> ().alpha = 0;
		}

		// Dots left from the previous pick are destroyed before any branch allocates a new
		// selectorDots array, so repeated taps do not stack dots under partSelectorDots. Unity's
		// Destroy removes the objects at the end of the frame, not at once.
		if (selectorDots.Length != 0) {
			// i is a class member rather than a local, so each loop in this method leaves it equal
			// to the length it counted up to.
			for (i = 0; i < selectorDots.Length; i++) {
				Destroy (selectorDots [i]);
			}
		}


		// Performance package rows from the last performance pick are cleared in the same way
		// before a performance branch rebuilds packageObjects.
		if (packageObjects.Length != 0) {
			for (i = 0; i < packageObjects.Length; i++) {
				Destroy (packageObjects [i]);
			}
		}

			// BODY PARTS
			if (partsName == "REAR BUMPERS") {
				// Each body-part branch follows one pattern: move the camera, point
				// currentShowingArray at that part's alternatives, lay out one dot per
				// alternative, and activate only the alternative whose PartProperties.partNo
				// equals the installed ID, deactivating the rest. The camera arguments differ per
				// part and go straight to TweenCamera.
				TweenCamera (20, -4.5f, 0, 0, 5);
				currentShowingArray = backBumpers;
				selectorDots = new GameObject[backBumpers.Length];
				// Setting selectingAlt here makes the tail run its alternative-selection setup and
				// then move the state on to installing in the same call.
				currentOperationType = "selectingAlt";
				for (i = 0; i < backBumpers.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					// Dot i sits i*dotDistance below its parent. With a dotDistance of 20, the
					// dots land at y 0, -20, -40 and so on. The tail later moves the parent up by
					// currentArrayNumber*dotDistance, so the installed alternative's dot ends up
					// at the parent's origin: index 2 sits at -40 plus 40, which is 0.
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					// Local scale is forced to 1,1,1 after Instantiate, whatever scale the prefab
					// itself carries.
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					// If no alternative matches the installed ID, every alternative ends up hidden
					// and currentArrayNumber keeps the value it had before this call. If several
					// alternatives share an ID, each of them is activated and the last one sets
					// the index.
					if (backBumpers [i].GetComponent<PartProperties> ().partNo == TheManager.currentBackBumperID) {
						backBumpers [i].SetActive (true);
					// Both indexes start at the installed alternative; the body-part branches
					// always set them together.
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
					} else {
						backBumpers [i].SetActive (false);
					}
				}
			}
		// Front bumpers repeat the rear-bumper pattern, using frontBumpers and
		// TheManager.currentFrontBumperID with their own camera arguments.
		if (partsName == "FRONT BUMPERS") {
			TweenCamera (-160f, -4.5f, 0f, 0f, 5f);
			currentShowingArray = frontBumpers;
			selectorDots = new GameObject[frontBumpers.Length];
			currentOperationType = "selectingAlt";
			for (i = 0; i < frontBumpers.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);

				// The match tests partNo, not the array position, so the order of frontBumpers in
				// the array does not have to follow the numbering of the part IDs.
				if (frontBumpers [i].GetComponent<PartProperties> ().partNo == TheManager.currentFrontBumperID) {
					frontBumpers [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					frontBumpers [i].SetActive (false);
				}
			}
		}
		// The SIDE SKIRTS label maps onto the sidePanels array and TheManager.currentSidePanelID.
		if (partsName == "SIDE SKIRTS") {
			TweenCamera (-110f, -4.5f, 0.1f, 0f, 5f);
			currentShowingArray = sidePanels;
			selectorDots = new GameObject[sidePanels.Length];
			currentOperationType = "selectingAlt";
			for (i = 0; i < sidePanels.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
				if (sidePanels [i].GetComponent<PartProperties> ().partNo ==  TheManager.currentSidePanelID) {
					sidePanels [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					sidePanels [i].SetActive (false);
				}
			}
		}
		// WIDE BODIES follows the same pattern but first records installedWheelWidthX.
		if (partsName == "WIDE BODIES") {
			TweenCamera (-140f, -4.5f, 0.2f, 0f, 5f);
			currentShowingArray = wideBodies;
			selectorDots = new GameObject[wideBodies.Length];
			currentOperationType = "selectingAlt";
			// The x position of the first wheel is read from currentPartKeeper before this branch
			// toggles any wide body, so it reflects the wheel placement as the car stands when the
			// entry is picked. wheelPositions must hold at least one entry, or the index throws.
			installedWheelWidthX = currentPartKeeper.wheelPositions[0].transform.localPosition.x;
			for (i = 0; i < wideBodies.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
				if (wideBodies [i].GetComponent<PartProperties> ().partNo == TheManager.currentWideBodyID) {
					wideBodies [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					wideBodies [i].SetActive (false);
				}
			}
		}
		// Hoods follow the same pattern, using hoods and TheManager.currentHoodID.
		if (partsName == "HOODS") {
			TweenCamera (-165, -4f, 0.5f, 0f, 5f);
			currentShowingArray = hoods;
			selectorDots = new GameObject[hoods.Length];
			currentOperationType = "selectingAlt";
			for (i = 0; i < hoods.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
				if (hoods [i].GetComponent<PartProperties> ().partNo == TheManager.currentHoodID) {
					hoods [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					hoods [i].SetActive (false);
				}
			}
		}
		// Roof scoops use roofScoops and TheManager.currentRoofScoopID, with a camera call that
		// differs from the lower body parts in all five arguments.
		if (partsName == "ROOF SCOOPS") {
			TweenCamera (-160, -2f, 1.1f, -0.2f, 5f);
			currentShowingArray = roofScoops;
			selectorDots = new GameObject[roofScoops.Length];
			currentOperationType = "selectingAlt";
			for (i = 0; i < roofScoops.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
				if (roofScoops [i].GetComponent<PartProperties> ().partNo == TheManager.currentRoofScoopID) {
					roofScoops [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					roofScoops [i].SetActive (false);
				}
			}
		}
		// Spoilers close the body-part group, using spoilers and TheManager.currentSpoilerID. Like
		// every body-part branch, this one sets selectingAlt itself, because these entries are
		// picked straight from the main BodyParts list.
		if (partsName == "SPOILERS") {
			TweenCamera (20, -4.5f, 0.75f, 0.2f, 5f);
			currentShowingArray = spoilers;
			selectorDots = new GameObject[spoilers.Length];
			currentOperationType = "selectingAlt";
			for (i = 0; i < spoilers.Length; i++) {
				selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
				selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
				selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
				if (spoilers [i].GetComponent<PartProperties> ().partNo == TheManager.currentSpoilerID) {
					spoilers [i].SetActive (true);
					currentArrayNumber = i;
					currentArrayNumberToRemember = i;
				} else {
					spoilers [i].SetActive (false);
				}
			}
		}


			// RIMS
			if (partsName == "RIMS") {
			// RIMS previews nothing itself. It swaps the visible button set to the rim-type
			// buttons and leaves currentOperationType unchanged. When picked from selectingMain,
			// the tail therefore keeps main-list behaviour for this call and then turns the state
			// into selectingAlt, and the rim-type branches below depend on that state.
			TweenCamera (-130, -4.5f, 0.2f, 0, 5);
				currentShowingButtonsParent.SetActive (false);
				rimButtonsParent.SetActive (true);
				// The outgoing parent and buttons are saved in the previous... fields before the
				// current... fields are overwritten. In the reverse order the rim buttons would be
				// saved as their own predecessor.
				previousShowingParent = currentShowingButtonsParent;
				previousShowingButtons = currentShowingButtons;
				currentShowingButtonsParent = rimButtonsParent;
				currentShowingButtons = rimButtons;
			}
			// Each rim-type branch changes which rim family the four wheels display. It does not
			// set currentOperationType; the state comes from the earlier RIMS step.
			if (partsName == "STREET RIMS") {
			TweenCamera (-50, -3.7f, -0.13f, 0, 5);
				// rimEditing changes how the tail decides between the installed sprite and the
				// install button and price.
				rimEditing = true;
				rimSizeSetterParent.SetActive (true);
				// The size level comes from the installed tire size ID. The size buttons and the
				// slider are set from it before the rim family changes.
				currentRimSizeLevel = getRimSizeLevel (TheManager.currentTireSizeID);
				SetActiveRimSizeButtons ();
				SetRimSizeSlider ();
				// The four wheel objects at currentRimArrayNumber in the family still held by the
				// showingRims arrays are hidden before those arrays are repointed. After the swap,
				// that index would address the new family and the old rims would stay on screen.
				showingRimsFL [currentRimArrayNumber].SetActive (false);
				showingRimsFR [currentRimArrayNumber].SetActive (false);
				showingRimsRL [currentRimArrayNumber].SetActive (false);
				showingRimsRR [currentRimArrayNumber].SetActive (false);
				// From here on, showingRimsFL, FR, RL and RR refer to the street family, so every
				// later index lookup reads these arrays.
				showingRimsFL = standardRimsFL;
				showingRimsFR = standardRimsFR;
				showingRimsRL = standardRimsRL;
				showingRimsRR = standardRimsRR;
				// standardRims sets the dot count and currentShowingArray, while the per-wheel
				// arrays decide what is shown. An index found in standardRims is used on all four
				// wheel arrays, so each of them needs at least as many entries.
				selectorDots = new GameObject[standardRims.Length];
				selectedRimType = "Street";
				currentShowingArray = standardRims;
				// SetRimSize receives the installed tire size ID after the family switch, so it
				// applies to the arrays just assigned.
				SetRimSize (TheManager.currentTireSizeID);
				for (i = 0; i < standardRims.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					// A match needs both the partNo and the rim family to agree, so a rim with the
					// same number in another family is not treated as installed. Unlike the
					// body-part loops, this loop activates or deactivates nothing.
					if (standardRims [i].GetComponent<PartProperties> ().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType) {
					currentArrayNumber = i;
					currentRimArrayNumber = i;
						currentArrayNumberToRemember = currentRimArrayNumber;
					} 
				}
				// When the installed rim belongs to another family, the preview falls back to
				// index 0, while currentArrayNumberToRemember takes currentRimArrayNumber, which
				// the loop left unchanged. Example: with a Racing rim installed and
				// currentRimArrayNumber at 3, picking STREET RIMS shows street rim 0 and the
				// remembered index stays 3.
				if (selectedRimType != TheManager.currentRimType) {
					standardRims [0].SetActive (true);
					currentArrayNumber = 0;
					currentArrayNumberToRemember = currentRimArrayNumber;
				}
				// The chosen index, either the installed match or the fallback 0, is shown on all
				// four wheels of the new family.
				showingRimsFL [currentArrayNumber].SetActive (true);
				showingRimsFR [currentArrayNumber].SetActive (true);
				showingRimsRL [currentArrayNumber].SetActive (true);
				showingRimsRR [currentArrayNumber].SetActive (true);
			}
			// RACING RIMS differs from the street branch only in its family arrays, the type
			// string Racing, and the order of the slider and size-button calls.
			if (partsName == "RACING RIMS") {
			TweenCamera (-50, -3.7f, -0.13f, 0, 5);
				rimEditing = true;
				rimSizeSetterParent.SetActive (true);
				currentRimSizeLevel = getRimSizeLevel (TheManager.currentTireSizeID);
				SetRimSizeSlider ();
				SetActiveRimSizeButtons ();
				// Hiding is keyed to currentRimArrayNumber, not to currentArrayNumber. In the
				// fallback case the two differ, because currentArrayNumber is set to 0 while
				// currentRimArrayNumber keeps its earlier value.
				showingRimsFL [currentRimArrayNumber].SetActive (false);
				showingRimsFR [currentRimArrayNumber].SetActive (false);
				showingRimsRL [currentRimArrayNumber].SetActive (false);
				showingRimsRR [currentRimArrayNumber].SetActive (false);
				showingRimsFL = racingRimsFL;
				showingRimsFR = racingRimsFR;
				showingRimsRL = racingRimsRL;
				showingRimsRR = racingRimsRR;
				selectorDots = new GameObject[racingRims.Length];
				// selectedRimType is compared with TheManager.currentRimType in the loop, in the
				// fallback and in the tail, so this literal has to match the type string stored
				// for installed rims exactly.
				selectedRimType = "Racing";
				currentShowingArray = racingRims;
				SetRimSize (TheManager.currentTireSizeID);
				for (i = 0; i < racingRims.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					if (racingRims [i].GetComponent<PartProperties> ().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType) {
					currentArrayNumber = i;
					currentRimArrayNumber = i;
						currentArrayNumberToRemember = currentRimArrayNumber;
					}
				}
				// Example: with a Racing rim installed, the loop above has already set
				// currentArrayNumber to the match and this block is skipped. With a Classic rim
				// installed, racing rim 0 is activated and previewed instead.
				if (selectedRimType != TheManager.currentRimType) {
					racingRims [0].SetActive (true);
					currentArrayNumber = 0;
					currentArrayNumberToRemember = currentRimArrayNumber;
				}

				showingRimsFL [currentArrayNumber].SetActive (true);
				showingRimsFR [currentArrayNumber].SetActive (true);
				showingRimsRL [currentArrayNumber].SetActive (true);
				showingRimsRR [currentArrayNumber].SetActive (true);
			}
			// Classic rims set the size level and the slider before activating
			// rimSizeSetterParent. The street, racing, deep-dish and futuristic branches activate
			// it first.
			if (partsName == "CLASSIC RIMS") {
			TweenCamera (-50, -3.7f, -0.13f, 0, 5);
				rimEditing = true;
				currentRimSizeLevel = getRimSizeLevel (TheManager.currentTireSizeID);
				SetRimSizeSlider ();
				rimSizeSetterParent.SetActive (true);
				SetActiveRimSizeButtons ();
				showingRimsFL [currentRimArrayNumber].SetActive (false);
				showingRimsFR [currentRimArrayNumber].SetActive (false);
				showingRimsRL [currentRimArrayNumber].SetActive (false);
				showingRimsRR [currentRimArrayNumber].SetActive (false);
				showingRimsFL = classicRimsFL;
				showingRimsFR = classicRimsFR;
				showingRimsRL = classicRimsRL;
				showingRimsRR = classicRimsRR;
				selectorDots = new GameObject[classicRims.Length];
				// The string Classic is what the tail compares with TheManager.currentRimType to
				// choose between the installed sprite and the install button.
				selectedRimType = "Classic";
				currentShowingArray = classicRims;
				SetRimSize (TheManager.currentTireSizeID);
				for (i = 0; i < classicRims.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					if (classicRims [i].GetComponent<PartProperties> ().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType) {
					currentArrayNumber = i;
					currentRimArrayNumber = i;
						currentArrayNumberToRemember = currentRimArrayNumber;
					} 
				}
				if (selectedRimType != TheManager.currentRimType) {
					classicRims [0].SetActive (true);
					currentArrayNumber = 0;
					currentArrayNumberToRemember = currentRimArrayNumber;
				}

				showingRimsFL [currentArrayNumber].SetActive (true);
				showingRimsFR [currentArrayNumber].SetActive (true);
				showingRimsRL [currentArrayNumber].SetActive (true);
				showingRimsRR [currentArrayNumber].SetActive (true);
			}
			// Deep-dish rims use the deepRims arrays and the type string Deep, with the same
			// camera call as the street, racing and classic families.
			if (partsName == "DEEP DISH RIMS") {
			TweenCamera (-50, -3.7f, -0.13f, 0, 5);
				rimEditing = true;
				rimSizeSetterParent.SetActive (true);
				currentRimSizeLevel = getRimSizeLevel (TheManager.currentTireSizeID);
				SetRimSizeSlider ();
				SetActiveRimSizeButtons ();
				showingRimsFL [currentRimArrayNumber].SetActive (false);
				showingRimsFR [currentRimArrayNumber].SetActive (false);
				showingRimsRL [currentRimArrayNumber].SetActive (false);
				showingRimsRR [currentRimArrayNumber].SetActive (false);
				showingRimsFL = deepRimsFL;
				showingRimsFR = deepRimsFR;
				showingRimsRL = deepRimsRL;
				showingRimsRR = deepRimsRR;
				selectorDots = new GameObject[deepRims.Length];
				selectedRimType = "Deep";
				currentShowingArray = deepRims;
				SetRimSize (TheManager.currentTireSizeID);
				for (i = 0; i < deepRims.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					if (deepRims [i].GetComponent<PartProperties> ().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType) {
					currentArrayNumber = i;
					currentRimArrayNumber = i;
						currentArrayNumberToRemember = currentRimArrayNumber;
					} 
				}
				if (selectedRimType != TheManager.currentRimType) {
					deepRims [0].SetActive (true);
					currentArrayNumber = 0;
					currentArrayNumberToRemember = currentRimArrayNumber;
				}

				showingRimsFL [currentArrayNumber].SetActive (true);
				showingRimsFR [currentArrayNumber].SetActive (true);
				showingRimsRL [currentArrayNumber].SetActive (true);
				showingRimsRR [currentArrayNumber].SetActive (true);
			}
			// Futuristic rims use the futuristicRims arrays and the type string Futuristic. Their
			// camera call differs from the other rim families in its second argument only.
			if (partsName == "FUTURISTIC RIMS") {
			TweenCamera (-50, -3.5f, -0.13f, 0, 5);
				rimEditing = true;
				rimSizeSetterParent.SetActive (true);
				currentRimSizeLevel = getRimSizeLevel (TheManager.currentTireSizeID);
				SetRimSizeSlider ();
				SetActiveRimSizeButtons ();
				showingRimsFL [currentRimArrayNumber].SetActive (false);
				showingRimsFR [currentRimArrayNumber].SetActive (false);
				showingRimsRL [currentRimArrayNumber].SetActive (false);
				showingRimsRR [currentRimArrayNumber].SetActive (false);
				showingRimsFL = futuristicRimsFL;
				showingRimsFR = futuristicRimsFR;
				showingRimsRL = futuristicRimsRL;
				showingRimsRR = futuristicRimsRR;
				selectorDots = new GameObject[futuristicRims.Length];
				selectedRimType = "Futuristic";
				currentShowingArray = futuristicRims;
				SetRimSize (TheManager.currentTireSizeID);
				for (i = 0; i < futuristicRims.Length; i++) {
					selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
					selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
					selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
					if (futuristicRims [i].GetComponent<PartProperties> ().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType) {
					currentArrayNumber = i;
					currentRimArrayNumber = i;
						currentArrayNumberToRemember = currentRimArrayNumber;
					} 
				}
				if (selectedRimType != TheManager.currentRimType) {
					futuristicRims [0].SetActive (true);
					currentArrayNumber = 0;
					currentArrayNumberToRemember = currentRimArrayNumber;
				}

				showingRimsFL [currentArrayNumber].SetActive (true);
				showingRimsFR [currentArrayNumber].SetActive (true);
				showingRimsRL [currentArrayNumber].SetActive (true);
				showingRimsRR [currentArrayNumber].SetActive (true);
			}
		// PAINTS
				if (partsName == "BASE PAINT") {
				// Like RIMS, BASE PAINT only swaps in the body-painting buttons and leaves the
				// state alone. The paint entries below it are therefore reached in selectingAlt
				// and fall through the tail to installing.
				TweenCamera (-140, -4.5f, 0.2f, 0, 5);
					currentShowingButtonsParent.SetActive (false);
					bodyPaintingButtonsParent.SetActive (true);
					previousShowingParent = currentShowingButtonsParent;
					previousShowingButtons = currentShowingButtons;
					currentShowingButtonsParent = bodyPaintingButtonsParent;
					currentShowingButtons = bodyPaintingButtons;
				}

				// Each paint entry loads the part's color into tuningColorSetter, restores the
				// part's saved softness from PlayerPrefs, opens the color editor and softness
				// slider, and sets currentPrice from a base amount passed to
				// TheManager.paintPrice. Full-body paint passes 1000, the highest base among the
				// paint entries.
				if (partsName == "FULL-BODY PAINT") {
				TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);
					// fullBody mode sets no materialToSet. It takes its starting color from
					// wideBodyMat and its softness from the wide-body key.
					tuningColorSetter.paintingType = "fullBody";
					tuningColorSetter.colorToSet = TheManager.wideBodyMat.color;
					// The slider shows softness rescaled as (softness - 0.75) * 4: a saved 0.95
					// gives 0.8, 1.0 gives 1.0, and 0.75 gives 0. Each key is the current car name
					// plus a part suffix, so every car keeps its own values. A missing key reads
					// as 0 from PlayerPrefs.GetFloat, which gives -3.
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness");
					// Metallic is set to 0 for plain paint. Only the metal-plating branches load a
					// saved metallic value.
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					// Thumb positions are set only after colorToSet, softness and metallic are
					// assigned, so they reflect this part's values and not those of the part
					// edited before.
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice (1000);
				}

				// Single-part paints pass the target material in materialToSet and take that
				// material's current color as the starting color.
				if (partsName == "RIM PAINT") {
				TweenCamera(-120, -4.5f, 0.2f, 0.8f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.rimMat;
					tuningColorSetter.colorToSet = TheManager.rimMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRimSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRimSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					// The base amounts differ per part: rims 300, calipers 50, wide body 150, and
					// the other single parts 100.
					currentPrice = TheManager.paintPrice (300);
				}
				// Calipers use caliperMat and the CurrentCaliperSoftness key.
				if (partsName == "CALIPER PAINT") {
				TweenCamera(-100, -4.5f, 0.2f, 0.8f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.caliperMat;
					tuningColorSetter.colorToSet = TheManager.caliperMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentCaliperSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentCaliperSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(50);
				}
				// The spoiler uses spoilerMat and the CurrentSpoilerSoftness key.
				if (partsName == "SPOILER PAINT") {
				TweenCamera(-20, -4.5f, 0.5f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.spoilerMat;
					tuningColorSetter.colorToSet = TheManager.spoilerMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSpoilerSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSpoilerSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The roof scoop uses roofScoopMat and the CurrentRoofScoopSoftness key.
				if (partsName == "ROOF SCOOP PAINT") {
				TweenCamera(-140, -2.3f, 0.9f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.roofScoopMat;
					tuningColorSetter.colorToSet = TheManager.roofScoopMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofScoopSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofScoopSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The hood uses hoodMat and the CurrentHoodSoftness key. HOOD INLET PAINT below
				// uses the same camera call.
				if (partsName == "HOOD PAINT") {
				TweenCamera(-165, -4f, 0.45f, 0.5f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.hoodMat;
					tuningColorSetter.colorToSet = TheManager.hoodMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The roof uses roofMat and the CurrentRoofSoftness key.
				if (partsName == "ROOF PAINT") {
				TweenCamera(-140, -2.5f, 1f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.roofMat;
					tuningColorSetter.colorToSet = TheManager.roofMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The trunk lid uses bagMat and the CurrentTrunkLidSoftness key.
				if (partsName == "TRUNK LID PAINT") {
				TweenCamera(-20, -4.5f, 0.4f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.bagMat;
					tuningColorSetter.colorToSet = TheManager.bagMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentTrunkLidSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentTrunkLidSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// WIDE BODY PAINT shares wideBodyMat and the CurrentWideBodySoftness key with
				// FULL-BODY PAINT, but paints in singlePart mode with the material set.
				if (partsName == "WIDE BODY PAINT") {
				TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.wideBodyMat;
					tuningColorSetter.colorToSet = TheManager.wideBodyMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(150);
				}
				// The rear bumper uses backBumperMat and the CurrentRearBumperSoftness key.
				if (partsName == "REAR BUMPER PAINT") {
				TweenCamera(-20, -4.5f, 0.1f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.backBumperMat;
					tuningColorSetter.colorToSet = TheManager.backBumperMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRearBumperSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRearBumperSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The front bumper uses frontBumperMat and the CurrentFrontBumperSoftness key.
				if (partsName == "FRONT BUMPER PAINT") {
				TweenCamera(-160, -4.5f, 0, 1f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.frontBumperMat;
					tuningColorSetter.colorToSet = TheManager.frontBumperMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentFrontBumperSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentFrontBumperSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// Doors use doorMat and the CurrentDoorsSoftness key.
				if (partsName == "DOORS PAINT") {
				TweenCamera(-120, -4.5f, 0.2f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.doorMat;
					tuningColorSetter.colorToSet = TheManager.doorMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentDoorsSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentDoorsSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// Side skirts use sidePanelMat, the same material the SIDE SKIRTS part label works
				// with, and the CurrentSideSkirtsSoftness key.
				if (partsName == "SIDE SKIRTS PAINT") {
				TweenCamera(-110, -4.5f, 0.1f, 0, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.sidePanelMat;
					tuningColorSetter.colorToSet = TheManager.sidePanelMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSideSkirtsSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSideSkirtsSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}
				// The hood inlet uses hoodInletMat and the CurrentHoodInletSoftness key, with the
				// hood's camera call.
				if (partsName == "HOOD INLET PAINT") {
				TweenCamera(-165, -4f, 0.45f, 0.5f, 5);
					tuningColorSetter.paintingType = "singlePart";
					tuningColorSetter.materialToSet = TheManager.hoodInletMat;
					tuningColorSetter.colorToSet = TheManager.hoodInletMat.color;
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodInletSoftness") - 0.75f) * 4f;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodInletSoftness");
					tuningColorSetter.metallic = 0f;
					colorSetterParent.SetActive (true);
					softnessSlider.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					softnessPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice(100);
				}

			// VINYLS
			if (partsName == "VINYLS") {
					// VINYLS swaps in the vinyl buttons without moving the camera and leaves the
					// state alone, so the vinyl entries below are reached in selectingAlt.
					currentShowingButtonsParent.SetActive (false);
					vinylButtonsParent.SetActive (true);
					previousShowingParent = currentShowingButtonsParent;
					previousShowingButtons = currentShowingButtons;
					currentShowingButtonsParent = vinylButtonsParent;
					currentShowingButtons = vinylButtons;
				}
				if (partsName == "LEGENDARY VINYLS") {
				// Vinyls are textures, not part objects, so these branches fill
				// currentShowingTextures and build one dot per texture. They use the shared dot
				// layout but track the selection by texture name.
				TweenCamera(-130, -5f, 0.2f, 1.1f, 9);
					// The folder is loaded on first use and kept in the field. Later picks find
					// the field set and reuse the array without calling Resources.LoadAll again.
					if (legendaryVinyls == null) {
						legendaryVinyls = Resources.LoadAll<Texture2D> ("Vinyls/Legendary/");
					}
					currentShowingTextures = legendaryVinyls;
					selectorDots = new GameObject[currentShowingTextures.Length];
					currentTextureSelectingType = "Vinyls";
					// Vinyl mode starts from a transparency of 1 and white, whatever color the
					// car's parts carry.
					tuningColorSetter.transparency = 1f;
					tuningColorSetter.paintingType = "vinyl";

					tuningColorSetter.colorToSet = Color.white;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions();
					currentPrice = TheManager.paintPrice (1000);
					// -1000 can never be an array index. It stays in place unless a texture's name
					// equals the installed vinyl ID, so it marks that nothing from this set is
					// installed.
					currentArrayNumberToRemember = -1000;
					for (i = 0; i < currentShowingTextures.Length; i++) {
						selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
						selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
						selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);

						// The installed vinyl only counts when its type string is exactly
						// LegendaryVinyls. Otherwise index 0 is previewed through
						// UpdateShowingTexture and the color editor is hidden again. That else
						// path sits inside the loop, so it runs once per texture.
						if (TheManager.currentVinylType == "LegendaryVinyls") {
							if (currentShowingTextures [i].name == TheManager.currentVinylID) {
								currentArrayNumber = i;
								currentArrayNumberToRemember = i;
							}
						} else {
							currentArrayNumber = 0;
							UpdateShowingTexture ();
							colorSetterParent.SetActive (false);
						}
					}
					selectorDotsParent.SetActive(true);
					// The dots parent is moved up by currentArrayNumber*dotDistance so the
					// selected texture's dot sits at the origin. This has to happen here because
					// the tail only repositions dots when currentTuningType is BodyParts.
					partSelectorDots.transform.localPosition = new Vector3 (0, currentArrayNumber * dotDistance, 0);
				}
				// Plain vinyls compare the installed type with the string Plain and pass 800 to
				// paintPrice. The legendary and camouflage sets pass 1000.
				if (partsName == "PLAIN VINYLS") {
				TweenCamera(-130, -5f, 0.2f, 1.1f, 9);
					if (paintableVinyls == null) {
						paintableVinyls = Resources.LoadAll<Texture2D> ("Vinyls/Plain/");
					}
					currentShowingTextures = paintableVinyls;
					selectorDots = new GameObject[currentShowingTextures.Length];
					currentTextureSelectingType = "Vinyls";
					tuningColorSetter.transparency = 1f;
					tuningColorSetter.paintingType = "vinyl";
					tuningColorSetter.colorToSet = Color.white;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions();
					currentPrice = TheManager.paintPrice (800);
					currentArrayNumberToRemember = -1000;
					for (i = 0; i < currentShowingTextures.Length; i++) {
						selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
						selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
						selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
						if (TheManager.currentVinylType == "Plain") {
							if (currentShowingTextures [i].name == TheManager.currentVinylID) {
								currentArrayNumber = i;
								currentArrayNumberToRemember = i;
							}
						} else {
							currentArrayNumber = 0;
							UpdateShowingTexture ();
							colorSetterParent.SetActive (false);
						}
					}
					selectorDotsParent.SetActive(true);
					partSelectorDots.transform.localPosition = new Vector3 (0, currentArrayNumber * dotDistance, 0);
				}
				// Camouflage vinyls compare the installed type with CamouflageVinyls and load from
				// their own folder on first use.
				if (partsName == "CAMOUFLAGE VINYLS") {
				TweenCamera(-130, -5f, 0.2f, 1.1f, 9);
					if (camouflageVinyls == null) {
						camouflageVinyls = Resources.LoadAll<Texture2D> ("Vinyls/Camouflage/");
					}
					currentShowingTextures = camouflageVinyls;
					selectorDots = new GameObject[currentShowingTextures.Length];
					currentTextureSelectingType = "Vinyls";
					tuningColorSetter.transparency = 1f;
					tuningColorSetter.paintingType = "vinyl";
					tuningColorSetter.colorToSet = Color.white;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions();
					currentPrice = TheManager.paintPrice (1000);
					currentArrayNumberToRemember = -1000;
					for (i = 0; i < currentShowingTextures.Length; i++) {
						selectorDots [i] = Instantiate<GameObject> (selectorDot, partSelectorDots.transform);
						selectorDots [i].transform.localPosition = new Vector3 (0, i * -dotDistance, 0);
						selectorDots [i].transform.localScale = new Vector3 (1, 1, 1);
						if (TheManager.currentVinylType == "CamouflageVinyls") {
							if (currentShowingTextures [i].name == TheManager.currentVinylID) {
								currentArrayNumber = i;
								currentArrayNumberToRemember = i;
							}
						} else {
							currentArrayNumber = 0;
							UpdateShowingTexture ();
							colorSetterParent.SetActive (false);
						}
					}
					selectorDotsParent.SetActive(true);
					partSelectorDots.transform.localPosition = new Vector3 (0, currentArrayNumber * dotDistance, 0);
				}
				// WINDOW TINT swaps in the window buttons and leaves the state alone, like the
				// other submenu entries.
				if(partsName == "WINDOW TINT"){
					currentShowingButtonsParent.SetActive (false);
					windowsButtonsParent.SetActive (true);
					previousShowingParent = currentShowingButtonsParent;
					previousShowingButtons = currentShowingButtons;
					currentShowingButtonsParent = windowsButtonsParent;
					currentShowingButtons = windowsButtons;
				}
				// FULL WINDOW TINT reads its starting tint from the front window's saved color.
				// The alpha is scaled by 1.1 for both the slider and transparency, so an alpha of
				// 0.5 gives 0.55. It sets no material and paints in windows mode.
				if (partsName == "FULL WINDOW TINT") {
				TweenCamera(-130, -4f, 0.5f, 0.6f, 9);
					tuningColorSetter.paintingType = "windows";
					windowTintSlider.GetComponent<UISlider> ().value = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
					tuningColorSetter.transparency = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					windowTintSlider.SetActive (true);
					windowTintPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice (200);
				}
				// Front tint works on frontWindowMat in windowsSingle mode and reads the same
				// front-window key as the full tint.
				if (partsName == "FRONT WINDOW TINT") {
				TweenCamera(-140, -4f, 0.5f, 0.75f, 9);
					tuningColorSetter.paintingType = "windowsSingle";
					tuningColorSetter.materialToSet = TheManager.frontWindowMat;
					windowTintSlider.GetComponent<UISlider> ().value = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
					tuningColorSetter.transparency = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					windowTintSlider.SetActive (true);
					windowTintPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice (100);
				}
				// Rear tint works on backWindowMat and reads the CurrentRearWindowColor key, with
				// its own camera call.
				if (partsName == "REAR WINDOW TINT") {
				TweenCamera(-20, -4.5f, 0.5f, -0.15f, 14);
					tuningColorSetter.paintingType = "windowsSingle";
					tuningColorSetter.materialToSet = TheManager.backWindowMat;
					windowTintSlider.GetComponent<UISlider> ().value = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentRearWindowColor").a * 1.1f;
					tuningColorSetter.transparency = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentRearWindowColor").a * 1.1f;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					windowTintSlider.SetActive (true);
					windowTintPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice (100);
				}
				if (partsName == "SIDE WINDOW TINT") {
				TweenCamera(-120, -4f, 0.5f, 0.2f, 8);
					// Side tint passes two materials, sideWindowMat as materialToSet and
					// sideBackWindowMat as mattwo, in windowsSide mode, and reads the
					// CurrentSideWindowColor key.
					tuningColorSetter.paintingType = "windowsSide";
					tuningColorSetter.materialToSet = TheManager.sideWindowMat;
					tuningColorSetter.mattwo = TheManager.sideBackWindowMat;
					windowTintSlider.GetComponent<UISlider> ().value = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentSideWindowColor").a * 1.1f;
					tuningColorSetter.transparency = PlayerPrefsX.GetColor (TheManager.currentCar + "CurrentSideWindowColor").a * 1.1f;
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					windowTintSlider.SetActive (true);
					windowTintPercentage.UpdateLabel ();
					currentPrice = TheManager.paintPrice (100);
				}

			// LEDS
				if (partsName == "LEDS") {
				// LEDS opens straight from the main Visual list and sets selectingAlt itself,
				// because no submenu step comes before it.
				TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);
					tuningColorSetter.paintingType = "carLed";
					tuningColorSetter.materialToSet = TheManager.carLedMat;
					tuningColorSetter.colorToSet = TheManager.carLedMat.color;
					currentOperationType = "selectingAlt";
					colorSetterParent.SetActive (true);
					tuningColorSetter.SetThumpPositions ();
					currentPrice = TheManager.paintPrice (500);

					// The LED parent is shown and the car shadow hidden while carLedsEditing is
					// true.
					carLedParent.SetActive (true);
					carShadowParent.SetActive (false);
					carLedsEditing = true;
				}

			// METAL PLATING
			if (partsName == "METAL PLATING") {
					// METAL PLATING swaps in the metal-plating buttons and leaves the state alone,
					// so its entries are reached in selectingAlt.
					currentShowingButtonsParent.SetActive (false);
					metalPlatingButtonsParent.SetActive (true);
					previousShowingParent = currentShowingButtonsParent;
					previousShowingButtons = currentShowingButtons;
					currentShowingButtonsParent = metalPlatingButtonsParent;
					currentShowingButtons = metalPlatingButtons;
				}

				if (partsName == "FULL-BODY METAL") {
				// Metal entries open metallicParent instead of the color editor. They load both
				// softness and metallic from PlayerPrefs and set currentMetalPrice directly,
				// without calling paintPrice.
				TweenCamera(-140, -4.5f, 0.2f, 0.7f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4f;
					// metallicFull mode sets no material and reads the wide-body softness and
					// metallic keys. The single-part metal entries use metallicSingle with a
					// material.
					tuningColorSetter.paintingType = "metallicFull";
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodyMetallic");
					metallicParent.SetActive (true);
					// Full-body metal is 50. Spoiler and roof scoop metal are 5, and every other
					// single part is 10.
					currentMetalPrice = 50;
				}
				// Rim metal works on rimMat and reads the rim softness and metallic keys.
				if (partsName == "RIMS METAL") {
				TweenCamera(-120, -4.5f, 0.2f, 0.6f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRimSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.rimMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRimSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRimMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "SPOILER METAL") {
				TweenCamera(-20, -4.5f, 0.5f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSpoilerSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.spoilerMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSpoilerSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSpoilerMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 5;
				}
				if (partsName == "ROOF SCOOP METAL") {
				TweenCamera(-140, -2.3f, 0.9f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofScoopSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.roofScoopMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofScoopSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofScoopMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 5;
				}
				if (partsName == "HOOD METAL") {
				TweenCamera(-165, -4f, 0.45f, 0.5f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.hoodMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "ROOF METAL") {
				TweenCamera(-140, -2.5f, 1f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.roofMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRoofMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				// The trunk lid metal works on bagMat, as the trunk lid paint does.
				if (partsName == "TRUNK LID METAL") {
				TweenCamera(-20, -4.5f, 0.4f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentTrunkLidSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.bagMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentTrunkLidSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentTrunkLidMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "WIDE BODY METAL") {
				TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.wideBodyMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodySoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentWideBodyMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "REAR BUMPER METAL") {
				TweenCamera(-20, -4.5f, 0.1f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRearBumperSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.backBumperMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRearBumperSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentRearBumperMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "FRONT BUMPER METAL") {
				TweenCamera(-160, -4.5f, 0, 1f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentFrontBumperSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.frontBumperMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentFrontBumperSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentFrontBumperMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "DOORS METAL") {
				TweenCamera(-120, -4.5f, 0.2f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentDoorsSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.doorMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentDoorsSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentDoorsMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "SIDE SKIRTS METAL") {
				TweenCamera(-110, -4.5f, 0.1f, 0, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSideSkirtsSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.sidePanelMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSideSkirtsSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentSideSkirtsMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
				if (partsName == "HOOD INLET METAL") {
				TweenCamera(-165, -4f, 0.45f, 0.5f, 5);
					softnessSlider.GetComponent<UISlider> ().value = (PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodInletSoftness") - 0.75f) * 4f;
					tuningColorSetter.paintingType = "metallicSingle";
					tuningColorSetter.materialToSet = TheManager.hoodInletMat;
					tuningColorSetter.softness = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodInletSoftness");
					tuningColorSetter.metallic = PlayerPrefs.GetFloat (TheManager.currentCar + "CurrentHoodInletMetallic");
					metallicParent.SetActive (true);
					currentMetalPrice = 10;
				}
			// PERFORMANCE SELECTORS
		if (partsName == "ENGINE") {
			// Each performance branch builds one package row for every level from the installed
			// level up to packageCount - 1. With packageCount 6 and currentEngineLevel 2, four
			// rows are built, numbered 2, 3, 4 and 5.
			TweenCamera (-150, -5f, 0.2f, 1, 10);
				// If the installed level equals packageCount, the array is empty and no rows are
				// built. A level above packageCount gives a negative size, which C# rejects with
				// an OverflowException.
				packageObjects = new GameObject [packageCount - TheManager.currentEngineLevel];
				currentOperationType = "selectingAlt";
				selectedPerformanceLevel = TheManager.currentEngineLevel;
				selectedStockLevel = TheManager.stockEngineLevel;
				for (i = 0; i < packageCount - TheManager.currentEngineLevel; i++) {
					// The row prefab is loaded from Resources on every iteration, placed
					// packageDistance below the row before it, and handed to
					// TheManager.ScaleTweener.
					packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
					packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
				TheManager.ScaleTweener (packageObjects [i]);
					perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
					// Both indexes are set to 0 on every iteration, so the selection starts on the
					// first row, which is the installed level.
					currentArrayNumber = 0;
					currentArrayNumberToRemember = 0;


					// The row shows the absolute level, selectedPerformanceLevel + i, and not i.
					perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
					// PackageSelectorName receives the row's level and the gap between the stock
					// level and the installed level.
					perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
					// A row is unlocked when the level required for its package is at or below the
					// current event level, or when a PlayerPrefs flag equals 1. The flag's key
					// joins player name, car, currentPartsName, level and Unlocked with no
					// separator, so ENGINE at level 3 ends in ENGINE3Unlocked.
					if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
						|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
						perfPackageProperties.lockedParent.SetActive (false);
					}
					// The first row is the installed package, so it is marked installed and forced
					// unlocked whatever the test above gave.
					if (i == 0) {
						perfPackageProperties.installedParent.SetActive (true);
						perfPackageProperties.lockedParent.SetActive (false);
					}
				}
				// Called once after all rows exist, with the same installed level and stock gap
				// each row received.
				SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		// The transmission ladder starts at currentTransmissionLevel and measures the gap from
		// stockTransmissionLevel.
		if (partsName == "TRANSMISSION") {
			TweenCamera (-140, -5.5f, 0.2f, 1, 15);
				packageObjects = new GameObject [packageCount - TheManager.currentTransmissionLevel];
				currentOperationType = "selectingAlt";
			selectedPerformanceLevel = TheManager.currentTransmissionLevel;
			selectedStockLevel = TheManager.stockTransmissionLevel;


			for (i = 0; i < packageCount - TheManager.currentTransmissionLevel; i++) {
					packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
					packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
					perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
					currentArrayNumber = 0;
					currentArrayNumberToRemember = 0;

					perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
					perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
					if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
						|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
						perfPackageProperties.lockedParent.SetActive (false);
					}
				if (i == 0) {
						perfPackageProperties.installedParent.SetActive (true);
						perfPackageProperties.lockedParent.SetActive (false);
					}
				}
				SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		// The gearbox ladder uses currentGearLevel and stockGearLevel, with the same camera call
		// as ENGINE.
		if (partsName == "GEARBOX") {
			TweenCamera (-150, -5f, 0.2f, 1, 10);
				packageObjects = new GameObject [packageCount - TheManager.currentGearLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentGearLevel;
					selectedStockLevel = TheManager.stockGearLevel;

					for (i = 0; i < packageCount - TheManager.currentGearLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;


						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}
		// The nitrous ladder uses currentNOSLevel and stockNOSLevel. Its unlock keys contain the
		// literal NITROUS OXIDE, spaces included.
		if (partsName == "NITROUS OXIDE") {
			TweenCamera (-160, -5f, 0.3f, 1, 10);
				packageObjects = new GameObject [packageCount - TheManager.currentNOSLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentNOSLevel;
					selectedStockLevel = TheManager.stockNOSLevel;

					for (i = 0; i < packageCount - TheManager.currentNOSLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;

						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}
		// The turbocharger ladder uses currentTurboLevel and stockTurboLevel.
		if (partsName == "TURBOCHARGER") {
			TweenCamera (-160, -5.5f, 0.3f, 1, 10);
				packageObjects = new GameObject [packageCount - TheManager.currentTurboLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentTurboLevel;
					selectedStockLevel = TheManager.stockTurboLevel;

					for (i = 0; i < packageCount - TheManager.currentTurboLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;


						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}
		// The supercharger ladder uses currentSuperchargerLevel and stockSuperchargerLevel, with
		// the same camera call as the turbocharger.
		if (partsName == "SUPERCHARGER") {
			TweenCamera (-160, -5.5f, 0.3f, 1, 10);
				packageObjects = new GameObject [packageCount - TheManager.currentSuperchargerLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentSuperchargerLevel;
					selectedStockLevel = TheManager.stockSuperchargerLevel;

					for (i = 0; i < packageCount - TheManager.currentSuperchargerLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;
			
						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		// The steering ladder uses currentSteeringLevel and stockSteeringLevel.
		if (partsName == "STEERING SYSTEM") {
			TweenCamera (-140, -5.5f, 0.2f, 1,15);
				packageObjects = new GameObject [packageCount - TheManager.currentSteeringLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentSteeringLevel;
					selectedStockLevel = TheManager.stockSteeringLevel;

					for (i = 0; i < packageCount - TheManager.currentSteeringLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;


						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}
		// The tire ladder uses currentTireLevel and stockTireLevel.
		if (partsName == "TIRES") {
			TweenCamera (-140, -5.5f, 0.2f, 1, 10);
				packageObjects = new GameObject [packageCount - TheManager.currentTireLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentTireLevel;
					selectedStockLevel = TheManager.stockTireLevel;

					for (i = 0; i < packageCount - TheManager.currentTireLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;

						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		// The suspension ladder uses currentSuspensionLevel and stockSuspensionLevel.
		if (partsName == "SUSPENSIONS") {
			TweenCamera (-140, -5.5f, 0.2f, 1, 5);
				packageObjects = new GameObject [packageCount - TheManager.currentSuspensionLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentSuspensionLevel;
					selectedStockLevel = TheManager.stockSuspensionLevel;

					for (i = 0; i < packageCount - TheManager.currentSuspensionLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;

						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		if (partsName == "BRAKES") {
			TweenCamera (-140, -5.5f, 0.2f, 1, 5);
				packageObjects = new GameObject [packageCount - TheManager.currentBrakeLevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentBrakeLevel;
				// Here selectedStockLevel is taken from currentBrakeLevel, the same value as
				// selectedPerformanceLevel, so the gap passed to PackageSelectorName and
				// SetPerformancePackageNames is 0.
				selectedStockLevel = TheManager.currentBrakeLevel;

					for (i = 0; i < packageCount - TheManager.currentBrakeLevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;


						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}

		if (partsName == "ECU") {
			TweenCamera (-140, -5.5f, 0.2f, 1, 5);
				packageObjects = new GameObject [packageCount - TheManager.currentECULevel];
				currentOperationType = "selectingAlt";
					selectedPerformanceLevel = TheManager.currentECULevel;
				// As with brakes, the stock level equals the installed ECU level, so the gap
				// passed on is 0.
				selectedStockLevel = TheManager.currentECULevel;

					for (i = 0; i < packageCount - TheManager.currentECULevel; i++) {
						packageObjects [i] = Instantiate<GameObject> (Resources.Load<GameObject> ("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
						packageObjects [i].transform.localPosition = new Vector3 (0, i * -packageDistance, 0);
					TheManager.ScaleTweener (packageObjects [i]);
						perfPackageProperties = packageObjects [i].GetComponent<PerformancePackageProperties> ();
						currentArrayNumber = 0;
						currentArrayNumberToRemember = 0;


						perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
						perfPackageProperties.packageNameLabel.text = PackageSelectorName (selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
						if (TheManager.performancePackRequiredLevel (selectedPerformanceLevel + i) <= TheManager.currentEventLevel (TheManager.currentLeague(TheManager.currentCup()))
							|| PlayerPrefs.GetInt (TheManager.currentPlayerName + TheManager.currentCar + currentPartsName + (selectedPerformanceLevel + i) + "Unlocked", 0) == 1) {
							perfPackageProperties.lockedParent.SetActive (false);
						}
					if (i == 0) {
							perfPackageProperties.installedParent.SetActive (true);
							perfPackageProperties.lockedParent.SetActive (false);
						}
					}
					SetPerformancePackageNames(selectedPerformanceLevel, (selectedStockLevel - selectedPerformanceLevel));
		}


		// Main-list state, reached by the submenu entries or by an unmatched name. The selected
		// main button is remembered and reset to 0, the list is re-centred and faded in, and the
		// camera pivot is rotated back to zero.
		if (currentOperationType == "selectingMain") {
			// previousButtonNumber keeps the main-list position before it is reset to 0.
			previousButtonNumber = currentBodyButtonNumber;
			currentBodyButtonNumber = 0;

			StartCoroutine (CenterOnFirstButton ());
			TheManager.AlphaTweener (allButtonsScrollObject);
				SetPartName ();
				DisableUpperArrows ();
				// The pivot turns to a local rotation of zero over one second with easeInOutCubic,
				// and the reset flag is raised on the orbit component. The selectingAlt block runs
				// the same pair.
				iTween.RotateTo (cameraRotatePivot, iTween.Hash ("x", 0f, "y", 0f, "z", 0f, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
				cameraRotatePivot.GetComponent<CameraRotateAroundObject> ().reset = true;
			}
			// Alternative-selection state. Navigation arrows, the select button, the
			// rewarded-video panel and the camera rotate button are hidden, the install-and-rotate
			// button is shown, and the price display is set according to the tuning type.
			if (currentOperationType == "selectingAlt") {
				rewardedVideoTuningParent.SetActive (false);
			bodyPartsRightArrow.isEnabled = false;
			bodyPartsLeftArrow.isEnabled = false;
				selectButton.SetActive (false);
				cameraRotateButtonObject.SetActive (false);
				iTween.RotateTo (cameraRotatePivot, iTween.Hash ("x", 0f, "y", 0f, "z", 0f, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
				cameraRotatePivot.GetComponent<CameraRotateAroundObject> ().reset = true;
				installRotateButton.SetActive (true);
				// Outside rim editing, the installed sprite is shown on entry, because every other
				// branch opens on the installed choice.
				if (!rimEditing) {
					installedSprite.SetActive (true);
				}
				if (rimEditing) {
					// For rims, the installed sprite is shown and the price hidden only when the
					// previewed family is the installed one. Otherwise the install button appears
					// with the price of the family's first rim, which matches the index 0 fallback
					// above.
					if (TheManager.currentRimType == selectedRimType) {
						installedSprite.SetActive (true);
						costParent.SetActive (false);
					} else {
						installButton.SetActive (true);
					costParent.SetActive (true);
					currentPrice = TheManager.partPrice(currentShowingArray [0].GetComponent<PartProperties> ().price);
					// ToString with n0 adds group separators and drops decimals, so 12500 becomes
					// 12,500 under a culture that groups with commas.
					costLabel.text = "" + currentPrice.ToString("n0");
					}
				}
				// upperBackground is dimmed to 0.4 alpha, and SetActiveButtons(false) runs before
				// PartButtonSprite(true).
				upperBackground.alpha = 0.4f;
				SetActiveButtons (false);
				PartButtonSprite (true);

				// For BodyParts the dot stack is shown and shifted so the previewed dot sits at
				// the origin.
				if (currentTuningType == "BodyParts") {
					selectorDotsParent.SetActive (true);
					DisableSelectorArrow ();
					partSelectorDots.transform.localPosition = new Vector3 (0, currentArrayNumber * dotDistance, 0);

					// The label shows the raw price of the alternative at currentArrayNumber,
					// without partPrice or n0 formatting. In rim editing under BodyParts this line
					// runs after the rim block above and replaces its label text.
					costLabel.text = "" + currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().price;
				}
				// Visual entries show currentPrice as set by their branch, formatted with group
				// separators.
				if (currentTuningType == "Visual") {
					DisableSelectorArrow ();
					costLabel.text = "" + currentPrice.ToString("n0");
				}
				// Performance shows the info and selector panels and the unlocked info, then
				// refreshes the performance bars and their deltas.
				if (currentTuningType == "Performance") {
					TheManager.AlphaTweener (performanceInfoParent);
					performanceInfoParent.SetActive (true);
					performanceUnlockedInfoParent.SetActive (true);
					TheManager.AlphaTweener (performanceSelectorParent);
					performanceSelectorParent.SetActive (true);
					// The selector boxes move 170 units per index, so with currentArrayNumber at 0
					// they sit at the origin.
					performanceSelectorBoxesParent.transform.localPosition = new Vector3 (0, currentArrayNumber * 170f, 0);
					DisableSelectorArrow ();
					SetPerformanceBars ();
					SetDeltaPerformanceBars ();
				}
			}

			// Ordered so that one call moves the state only one step: selectingAlt becomes
			// installing first, and only then can selectingMain become selectingAlt. With the two
			// blocks swapped, a main-list pick would pass through selectingAlt to installing in a
			// single call.
			if (currentOperationType == "selectingAlt") {
				currentOperationType = "installing";
			}

			// A submenu step such as RIMS, BASE PAINT, VINYLS, WINDOW TINT or METAL PLATING ends
			// here, so the next pick from that submenu arrives in selectingAlt.
			if (currentOperationType == "selectingMain") {
				currentOperationType = "selectingAlt";
			}
		
	}
}
