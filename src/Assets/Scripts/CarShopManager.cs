using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AppAdvisory.Ads;

/// <summary>
/// This drives the car shop: it builds every stock car on the turntable, steps between them with
/// the arrows, shows stats, price and lock state, and writes the full default save for each bought
/// car.
/// </summary>
public class CarShopManager : MonoBehaviour {

	/// <summary>
	/// This is static, so other scripts reach the same instances. After Awake it holds scene
	/// objects, not prefabs.
	/// </summary>
	public static GameObject[] cars;
	int i;
	GameObject partsPosition;
	GameObject[] wheelPositions;
	string stockTireSizeIDtemp, stockTireTypetemp, stockRimIDtemp, carIDtemp;
	public GameObject carPositions, carPositions2, turnTable, turnTable2;
	StockCarProperties stockCarProperties;
	Vector3 pos;
	int currentCarNumber;
	public int currentDirection;
	public UIButton rightArrow, leftArrow;
	public Material[] carBodyMaterials;
	string currentCarID;
	public GameObject confirmationParent, yesButton, noButton;
	int currentCash, currentPrice;
	string currentCar;
	GameObject UpBarObject;
	public UpBarKeeper upBarKeeper;
	public GameObject uiRootObject;
	public UILabel priceLabel, purchaseButtonLabel;
	public UIButton purchaseButton;
	public Color purchasedColor, purchasableColor;
	public GameObject purchasedParent, driveNowButton, deliverButton;
	string enteredCarID;
	public GameObject accelerationBar, topSpeedBar, handlingBar, electricIcon;
	public UILabel electricLabel;
	public GameObject lockedParent;
	public UILabel requiredLevelLabel;
	public UIButton lookButton;
	public GameObject cameraPivot;
	float screenRatio;
	public Camera mainCamera;
	/// <summary>
	/// This one value is used both for the shop materials and for the defaults saved with every
	/// bought car.
	/// </summary>
	readonly float glossiness = .95f;
	float metallic;
	public GameObject startFader, vortex, deliverLockedSprite, notEnoughCashParent, notEnoughCashPivot;
	/// <summary>
	/// This counts car switches since the last interstitial.
	/// </summary>
	int clickCountWithoutAD;

	float passingTime;
	public GameObject cameraAroundButton , cameraRotatePivot , lookMenuParent , cameraCenter;
	public UIButton lookBackButton;
	public GameObject doubleStreetPointsParent;
	public TOD_Sky todSky;
	public AudioClip intro, loop;
	public AudioSource backgroundMusicSource;
	public GameObject secondaryLight;

	void Awake ()
	{
		startFader.SetActive (true);
		// Aspects at or below 1.5, such as 3:2 or 4:3 (1.33), shift the camera pivot by -0.75 on
		// local z. Wider screens such as 16:9 (1.78) keep the scene position.
		if (mainCamera.aspect <= 1.5f)
		{
			cameraPivot.transform.localPosition += new Vector3 (0,0,-0.75f);
		}
		// This is called before the loop below, which overwrites TheManager's performance fields
		// with stock values.
		TheManager.GetCurrentCarValues (true);
		cars = Resources.LoadAll<GameObject>("CarStocks/");
		currentCarID = PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarID");
		// Past the first career step, the shop opens on the player's own car. At step 1 it opens
		// on "010", and delivery stays locked until the first purchase.
		if (PlayerPrefs.GetInt (TheManager.currentPlayerName + "CareerStatus") > 1) {
			enteredCarID = currentCarID;
			purchaseButtonLabel.text = "BUY MORE";
		}
		if (PlayerPrefs.GetInt (TheManager.currentPlayerName + "CareerStatus") == 1) {
			enteredCarID = "010";
			purchaseButtonLabel.text = "BUY";
			deliverButton.GetComponent <UIButton> ().isEnabled = false;
			deliverLockedSprite.SetActive (true);
		}
		todSky.Cycle.Hour = TheManager.theGameHour;
		UpdateCashLabel ();
		
		for (i = 0; i < cars.Length; i++) {
			// Each prefab slot in the static array is replaced by its scene instance. From here
			// on, cars[] holds live objects, and their order (the LoadAll order) is the order the
			// arrows step through.
			cars[i] = Instantiate (cars[i] , carPositions.transform.position , Quaternion.identity , carPositions.transform);
			stockCarProperties = cars [i].GetComponent<StockCarProperties> ();
			partsPosition = cars [i].GetComponent<PartKeeperSimple> ().partsParentPosition;
			wheelPositions = cars [i].GetComponent<PartKeeperSimple> ().wheelPositions;
			carIDtemp = stockCarProperties.carID;
			stockTireSizeIDtemp = stockCarProperties.stockTireSizeID;
			stockTireTypetemp = stockCarProperties.stockTireType;
			stockRimIDtemp = stockCarProperties.stockRimID;
			pos = partsPosition.transform.position;
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/BackBumpers/000_bbp"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/FrontBumpers/000_fbp"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/Hoods/000_hp"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/Misc/Misc"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/SidePanels/000_spp"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/Windows/WindowsParent"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/WideBodies/000_wbp"), pos, Quaternion.identity, partsPosition.transform);
			Instantiate (Resources.Load <GameObject> ("CarParts/" + carIDtemp + "/Spoilers/000_spoilerp"), pos, Quaternion.identity, partsPosition.transform);
			// Wheel slots 1 and 3 get rims and tires rotated 180 degrees about Y, unlike slots 0
			// and 2. Every stock car needs at least four wheelPositions.
			Instantiate (Resources.Load <GameObject>("Wheels/Rims/Stock/" + stockRimIDtemp) , wheelPositions[0].transform.position , Quaternion.Euler (0,0,0) , wheelPositions[0].transform);
			Instantiate (Resources.Load <GameObject>("Wheels/Rims/Stock/" + stockRimIDtemp) , wheelPositions[1].transform.position , Quaternion.Euler (0,180,0) , wheelPositions[1].transform);
			Instantiate (Resources.Load <GameObject>("Wheels/Rims/Stock/" + stockRimIDtemp) , wheelPositions[2].transform.position , Quaternion.Euler (0,0,0) , wheelPositions[2].transform);
			Instantiate (Resources.Load <GameObject>("Wheels/Rims/Stock/" + stockRimIDtemp) , wheelPositions[3].transform.position , Quaternion.Euler (0,180,0) , wheelPositions[3].transform);
			Instantiate (Resources.Load <GameObject> ("Wheels/Tires/" + stockTireTypetemp + "/" + stockTireSizeIDtemp + "_Tire"), wheelPositions[0].transform.position, Quaternion.Euler (0,0,0), wheelPositions[0].transform);
			Instantiate (Resources.Load <GameObject> ("Wheels/Tires/" + stockTireTypetemp + "/" + stockTireSizeIDtemp + "_Tire"), wheelPositions[1].transform.position, Quaternion.Euler (0,180,0) , wheelPositions[1].transform);
			Instantiate (Resources.Load <GameObject> ("Wheels/Tires/" + stockTireTypetemp + "/" + stockTireSizeIDtemp + "_Tire"), wheelPositions[2].transform.position, Quaternion.Euler (0,0,0), wheelPositions[2].transform);
			Instantiate (Resources.Load <GameObject> ("Wheels/Tires/" + stockTireTypetemp + "/" + stockTireSizeIDtemp + "_Tire"), wheelPositions[3].transform.position, Quaternion.Euler (0,180,0) , wheelPositions[3].transform);
			Instantiate (Resources.Load <GameObject> ("CarShadows/" + carIDtemp) , cars[i].transform.position , Quaternion.identity , cars[i].transform);
			// The stock values go into TheManager's shared fields so
			// GetNormalizedPerformanceValues can compute this car's bars. This overwrites what
			// GetCurrentCarValues loaded above, once per car; the last car in the array wins.
			TheManager.engineTorqueToSet = stockCarProperties.stockTorque;
			TheManager.maxSpeedToSet = stockCarProperties.stockTopSpeed;
			TheManager.steerHelperToSet = stockCarProperties.stockHandling;
			TheManager.gearDelayToSet = stockCarProperties.stockGearDelay;
			TheManager.currentEngineLevel = stockCarProperties.stockEngineLevel;
			TheManager.currentTransmissionLevel = stockCarProperties.stockTransmissionLevel;
			TheManager.currentGearLevel = stockCarProperties.stockGearboxLevel;
			TheManager.currentNOSLevel = stockCarProperties.stockNosLevel;
			TheManager.currentTurboLevel = stockCarProperties.stockTurbochargerLevel;
			TheManager.currentSuperchargerLevel = stockCarProperties.stockSuperchargerLevel;
			TheManager.currentSteeringLevel = stockCarProperties.stockSteeringLevel;
			TheManager.currentTireLevel = stockCarProperties.stockTireLevel;
			TheManager.currentSuspensionLevel = stockCarProperties.stockSuspensionLevel;
			TheManager.electricLevel = stockCarProperties.electricLevel;
			
			TheManager.GetNormalizedPerformanceValues (false);


			// The normalized results are cached on each car so that DisableCar can rescale the
			// bars on a switch without recomputing them.
			stockCarProperties.stockAccelerationMenu = TheManager.normalizedAcceleration;
			stockCarProperties.stockTopSpeedMenu = TheManager.normalizedTopSpeed;
			stockCarProperties.stockHandlingMenu = TheManager.normalizedHandling;
			// Only the car matching enteredCarID stays visible. If no car matches, every car stays
			// hidden and currentCarNumber keeps its default of 0.
			if (stockCarProperties.carID != enteredCarID) {
				cars [i].gameObject.SetActive (false);
			}
			else {
				// The stock color and plain vinyl are written only for the car shown on entry.
				// ChangeColor rewrites them on every switch.
				for (int j = 0; j < carBodyMaterials.Length; j++) {
					carBodyMaterials [j].color = stockCarProperties.stockColor;
					carBodyMaterials [j].SetTexture ("_OverlayMainTex", Resources.Load <Texture2D> ("Vinyls/Plain/000"));
				}
				currentCarNumber = i;
				accelerationBar.transform.localScale = new Vector3 (stockCarProperties.stockAccelerationMenu, 1, 1);
				topSpeedBar.transform.localScale = new Vector3 (stockCarProperties.stockTopSpeedMenu, 1, 1);
				handlingBar.transform.localScale = new Vector3 (stockCarProperties.stockHandlingMenu, 1, 1);
				TheManager.rimMat.color = stockCarProperties.stockRimColor;
				TheManager.rimMat.SetFloat ("_Metallic", stockCarProperties.stockRimMetallic);
				TheManager.rimMat.SetFloat ("_Glossiness", stockCarProperties.stockRimSoftness);
				TheManager.backWindowMat.color = stockCarProperties.stockWindowColor;
				TheManager.frontWindowMat.color = stockCarProperties.stockWindowColor;
				TheManager.sideWindowMat.color = stockCarProperties.stockWindowColor;
				TheManager.sideBackWindowMat.color = stockCarProperties.stockWindowColor;
				TheManager.frontWindowMat.SetTexture ("_OverlayMainTex", Resources.Load <Texture2D> ("WindowStickers/Texts/000"));
				TheManager.sideWindowMat.SetTexture ("_OverlayMainTex", Resources.Load <Texture2D> ("WindowStickers/Texts/000"));
				TheManager.backWindowMat.SetTexture ("_OverlayMainTex", Resources.Load <Texture2D> ("WindowStickers/Texts/000"));
				TheManager.caliperMat.color = stockCarProperties.stockCaliperColor;
				requiredLevelLabel.text = "" + TheManager.leagues [stockCarProperties.requiredLevel];
				if (stockCarProperties.electricLevel == 1) {
					electricIcon.SetActive (true);
					electricLabel.text = "HYBRID ENGINE";
				}
				if (stockCarProperties.electricLevel == 2) {
					electricIcon.SetActive (true);
					electricLabel.text = "FULL ELECTRIC";
				}
				if (stockCarProperties.stockLevelPointMultiplier == 1) {
					doubleStreetPointsParent.SetActive (false);
				}
				if (stockCarProperties.stockLevelPointMultiplier == 2) {
					doubleStreetPointsParent.SetActive (true);
				}
				// A car is locked while its requiredLevel is above the player's current event
				// level. The activeInHierarchy guard sets up the locked state only once.
				if (stockCarProperties.requiredLevel > TheManager.currentEventLevel (TheManager.currentLeague (TheManager.currentCup ()))) {
					if (!lockedParent.activeInHierarchy) {
						lockedParent.SetActive (true);
						purchaseButton.isEnabled = false;
						lookButton.isEnabled = false;
						requiredLevelLabel.text = TheManager.leagues [stockCarProperties.requiredLevel];
						priceLabel.text = "LOCKED";
					}
				}
				else {
					lockedParent.SetActive (false);
					purchaseButton.isEnabled = true;
					lookButton.isEnabled = true;
					priceLabel.text = "" + stockCarProperties.price.ToString("n0");
				}
			}
		}
		SetActiveArrows ();
		TheManager.tireSideMat.SetTexture ("_DecalTex", Resources.Load <Texture2D> ("TireSides/000"));
		TheManager.backBumperMat.SetFloat ("_Glossiness", glossiness);
		TheManager.frontBumperMat.SetFloat ("_Glossiness", glossiness);
		TheManager.sidePanelMat.SetFloat ("_Glossiness", glossiness);
		TheManager.wideBodyMat.SetFloat ("_Glossiness", glossiness);
		TheManager.doorMat.SetFloat ("_Glossiness", glossiness);
		TheManager.hoodMat.SetFloat ("_Glossiness", glossiness);
		TheManager.roofMat.SetFloat ("_Glossiness", glossiness);
		TheManager.bagMat.SetFloat ("_Glossiness", glossiness);
		TheManager.spoilerMat.SetFloat ("_Glossiness", glossiness);
		TheManager.hoodInletMat.SetFloat ("_Glossiness", glossiness);
		TheManager.roofScoopMat.SetFloat ("_Glossiness", glossiness);
		TheManager.caliperMat.SetFloat ("_Glossiness", glossiness);
		
		TheManager.backBumperMat.SetFloat ("_Metallic", metallic);
		TheManager.frontBumperMat.SetFloat ("_Metallic", metallic);
		TheManager.sidePanelMat.SetFloat ("_Metallic", metallic);		
		TheManager.wideBodyMat.SetFloat ("_Metallic", metallic);
		TheManager.doorMat.SetFloat ("_Metallic", metallic);
		TheManager.hoodMat.SetFloat ("_Metallic", metallic);
		TheManager.roofMat.SetFloat ("_Metallic", metallic);
		TheManager.bagMat.SetFloat ("_Metallic", metallic);
		TheManager.spoilerMat.SetFloat ("_Metallic", metallic);
		TheManager.hoodInletMat.SetFloat ("_Metallic", metallic);
		TheManager.roofScoopMat.SetFloat ("_Metallic", metallic);
		TheManager.caliperMat.SetFloat ("_Metallic", metallic);
		// The second turntable stays hidden until the first car switch.
		turnTable2.GetComponent <MeshRenderer>().enabled = false;
	}
	
	void Start ()
	{
		// The banner is hidden while the shop is open.
		AdsManager.instance.HideBanner();
		TheManager.rimMat.DisableKeyword ("_SPECULARHIGHLIGHTS_OFF");
		StartCoroutine (PlayLoop ());
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The hour is written back every frame, so the sky time carried in TheManager resumes
		// where it stopped the next time Awake reads it.
		TheManager.theGameHour = todSky.Cycle.Hour;
		
		// The secondary light is on from hour 15 through to 5.7 the next morning, and off between
		// 5.7 and 15 inclusive.
		if (todSky.Cycle.Hour < 5.7f || todSky.Cycle.Hour > 15) {
			secondaryLight.SetActive(true);
		}
		else {
			secondaryLight.SetActive(false);
		}
	}

	IEnumerator PlayLoop () {
		yield return new WaitForSeconds (0.1f);
		backgroundMusicSource.clip = intro;
		backgroundMusicSource.Play ();
		
		// The clip switches 0.02 s before the intro ends. For example, with an 8 s intro the loop
		// starts 8.08 s after Start.
		yield return new WaitForSeconds (intro.length - 0.02f);
		backgroundMusicSource.clip = loop;
		
		backgroundMusicSource.Play ();
		backgroundMusicSource.loop = true;
	}
	
	/// <summary>
	/// This steps to the neighboring car in currentDirection, sliding the old car out on turnTable2
	/// and the new one in on turnTable.
	/// </summary>
	public void UpdateShowingCar ()
	{
		turnTable2.GetComponent <MeshRenderer>().enabled = true;
		int carIndex;
		// The outgoing index is captured before the step so DisableCar hides the car that is
		// leaving, not the one arriving.
		carIndex = currentCarNumber;
		turnTable2.transform.localPosition = new Vector3 (0,0,0);
		// With direction +1, the new table starts at x = -10 and slides to 0 while the old table
		// slides from 0 to 10. Both tweens take passingTime, so the cars move together.
		turnTable.transform.localPosition = new Vector3 (-10 * currentDirection , 0 , 0);
		cars [currentCarNumber].transform.parent = carPositions2.transform;
		cars [currentCarNumber].transform.localPosition = Vector3.zero;
		// currentDirection must be +1 or -1. SetActiveArrows disables the arrow at each end, so
		// the index stays inside cars[].
		currentCarNumber += currentDirection;
		cars [currentCarNumber].transform.parent = carPositions.transform;
		cars [currentCarNumber].transform.localPosition = Vector3.zero;
		cars [currentCarNumber].SetActive (true);
		stockCarProperties = cars [currentCarNumber].GetComponent <StockCarProperties> ();
		// Every delay below is tied to this 1 s slide. Colors and stats change at 0.5 s, the price
		// at 0.7 s, and the arrows and second table at 1.0 s.
		passingTime = 1.0f;
		iTween.MoveTo (turnTable, iTween.Hash ("x" , 0 , "time" , passingTime , "isLocal" , true , "easeType" , "easeInOutCubic"));
		iTween.MoveTo (turnTable2, iTween.Hash ("x" , 10 * currentDirection , "time" , passingTime , "isLocal" , true , "easeType" , "easeInOutCubic"));
		SetActiveArrows ();
		StartCoroutine (ChangeColor ());
		StartCoroutine (KeepArrowsDisabled (passingTime));
		StartCoroutine (DisableCar (carIndex));
		StartCoroutine (UpdatePrice ());
		StartCoroutine (DisableTurnTable ());
		clickCountWithoutAD ++;
		// After more than 10 switches, each further switch has a 3 in 100 chance of an
		// interstitial, since the int Range gives 0 to 99 and only 97, 98 and 99 pass. The counter
		// resets only when an ad is shown.
		if (clickCountWithoutAD > 10 && Random.Range (0,100) > 96) {
			AdsManager.instance.ShowInterstitial ();
			clickCountWithoutAD = 0;
		}
	}
	
	/// <summary>
	/// Input is blocked for the whole slide so no second switch or purchase can start
	/// mid-animation.
	/// </summary>
	IEnumerator KeepArrowsDisabled (float waitTime)
	{
		rightArrow.isEnabled = false;
		leftArrow.isEnabled = false;
		purchaseButton.isEnabled = false;
		lookButton.isEnabled = false;
		yield return new WaitForSeconds (waitTime);
		rightArrow.isEnabled = true;
		leftArrow.isEnabled = true;
		purchaseButton.defaultColor = purchasableColor;
		// Both arrows are re-enabled above, then clamped again at the ends of the list.
		SetActiveArrows ();
		// A car already bought at least once shows BUY MORE instead of BUY.
		if (PlayerPrefs.GetInt ("" + TheManager.currentPlayerName + stockCarProperties.carID + "Purchased") > 0) {
			purchaseButtonLabel.text = "BUY MORE";
		} else {
			purchaseButtonLabel.text = "BUY";
		}
		if (stockCarProperties.requiredLevel > TheManager.currentEventLevel (TheManager.currentLeague (TheManager.currentCup ()))) {
			purchaseButton.isEnabled = false;
			lookButton.isEnabled = false;
		} else {
			purchaseButton.isEnabled = true;
			lookButton.isEnabled = true;
		}
	}
	
	/// <summary>
	/// This runs at the midpoint of the slide.
	/// </summary>
	IEnumerator ChangeColor ()
	{
		yield return new WaitForSeconds (0.5f);
		for (i = 0; i < carBodyMaterials.Length; i++) {
			carBodyMaterials[i].color = cars [currentCarNumber].GetComponent <StockCarProperties> ().stockColor;
		}
		TheManager.rimMat.color = cars [currentCarNumber].GetComponent <StockCarProperties> ().stockRimColor;
		TheManager.rimMat.SetFloat ("_Glossiness", stockCarProperties.stockRimSoftness);
		TheManager.rimMat.SetFloat ("_Metallic", stockCarProperties.stockRimMetallic);
		TheManager.backWindowMat.color = stockCarProperties.stockWindowColor;
		TheManager.frontWindowMat.color = stockCarProperties.stockWindowColor;
		TheManager.sideWindowMat.color = stockCarProperties.stockWindowColor;
		TheManager.sideBackWindowMat.color = stockCarProperties.stockWindowColor;
	}
	
	IEnumerator DisableCar (int carNumber)
	{
		yield return new WaitForSeconds (0.5f);
		cars [carNumber].SetActive (false);
		cars [carNumber].transform.parent = carPositions.transform;
		cars [carNumber].transform.localPosition = Vector3.zero;
		// stockCarProperties already points at the incoming car, because UpdateShowingCar set it.
		// The bars and labels here therefore describe the new car, even though the old one is the
		// one being disabled.
		accelerationBar.transform.localScale = new Vector3 (stockCarProperties.stockAccelerationMenu, 1, 1);
		topSpeedBar.transform.localScale = new Vector3 (stockCarProperties.stockTopSpeedMenu, 1, 1);
		handlingBar.transform.localScale = new Vector3 (stockCarProperties.stockHandlingMenu, 1, 1);
		// The icon is cleared first so that a car with electricLevel 0 shows no icon left over
		// from the previous car.
		electricIcon.SetActive (false);
		if (stockCarProperties.electricLevel == 1) {
			electricIcon.SetActive (true);
			electricLabel.text = "HYBRID ENGINE";
		}
		if (stockCarProperties.electricLevel == 2) {
			electricIcon.SetActive (true);
			electricLabel.text = "FULL ELECTRIC";
		}
		if (stockCarProperties.stockLevelPointMultiplier == 1) {
			doubleStreetPointsParent.SetActive (false);
		}
		if (stockCarProperties.stockLevelPointMultiplier == 2) {
			doubleStreetPointsParent.SetActive (true);
		}
		TheManager.AlphaTweener (electricIcon);
		if (stockCarProperties.requiredLevel > TheManager.currentEventLevel (TheManager.currentLeague (TheManager.currentCup ()))) {
			requiredLevelLabel.text = "" + TheManager.leagues [stockCarProperties.requiredLevel];
			if (!lockedParent.activeInHierarchy) {
				// The alpha is zeroed before activation so AlphaTweener fades the locked panel in
				// instead of popping it.
				lockedParent.GetComponent <UIPanel> ().alpha = 0;
				lockedParent.SetActive (true);
				TheManager.AlphaTweener (lockedParent);
			}
		}
		else {
			lockedParent.SetActive (false);
		}
	}
	
	IEnumerator UpdatePrice ()
	{
		// The label shows "?" while the cars are moving.
		priceLabel.text = "?";
		yield return new WaitForSeconds (0.7f);
		if (stockCarProperties.requiredLevel <= TheManager.currentEventLevel (TheManager.currentLeague (TheManager.currentCup ()))) {
			priceLabel.text = "" + cars [currentCarNumber].GetComponent <StockCarProperties> ().price.ToString("n0");
		} else {
			priceLabel.text = "LOCKED";
		}
	}

	/// <summary>
	/// The second table is only needed during the slide, so its renderer is hidden once the 1 s
	/// move ends.
	/// </summary>
	IEnumerator DisableTurnTable ()
	{
		yield return new WaitForSeconds (1.0f);
		turnTable2.GetComponent <MeshRenderer>().enabled = false;
	}
	
	/// <summary>
	/// With a single car, both arrows end up disabled.
	/// </summary>
	public void SetActiveArrows ()
	{
		rightArrow.isEnabled = true;
		leftArrow.isEnabled = true;
		if (currentCarNumber == cars.Length - 1) {
			rightArrow.isEnabled = false;
		}
		if (currentCarNumber == 0) {
			leftArrow.isEnabled = false;
		}
	}
	
	public void PurchaseCar ()
	{
		// The check is repeated because this is the confirm path. currentCash and currentPrice are
		// the snapshot taken in AskConfirmation, so that method must run first.
		if (currentCash >= currentPrice) {	
			PlayerPrefs.SetInt (TheManager.currentPlayerName + "Cash" , currentCash - currentPrice);
			// Level points are 1/20 of the price. For example, a 50,000 car gives 2,500 points.
			TheManager.AddLevelPoints (currentPrice / 20f);
			PlayerPrefs.SetString (TheManager.currentPlayerName + "CurrentCarID" , stockCarProperties.carID);
			currentCarID = PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarID");
			// The per-car purchase counter goes up by one. The new count becomes CurrentCarNo, so
			// each copy of the same model gets its own number.
			PlayerPrefs.SetInt ("" + TheManager.currentPlayerName + currentCarID + "Purchased" , PlayerPrefs.GetInt ("" + TheManager.currentPlayerName + currentCarID + "Purchased") + 1);
			PlayerPrefs.SetString (TheManager.currentPlayerName + "CurrentCarNo" , "" + PlayerPrefs.GetInt ("" + TheManager.currentPlayerName + currentCarID + "Purchased"));
			// currentCar is the key prefix for this copy: the car ID followed by its copy number.
			// Every per-car setting below is stored under it.
			currentCar = PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarID") + PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarNo");
			// The game status only advances from 2 to 3; any other value is left unchanged.
			if (PlayerPrefs.GetInt ("GameStatus") == 2) {
				PlayerPrefs.SetInt ("GameStatus" , 3);
			}
			// A first purchase in career status 1 moves the career to status 2 and flags the first
			// car for GamePlayManager.
			if (PlayerPrefs.GetInt (TheManager.currentPlayerName + "CareerStatus") == 1) {
				PlayerPrefs.SetInt (TheManager.currentPlayerName + "CareerStatus" , 2);
				PlayerPrefs.SetInt (TheManager.currentPlayerName + "PreviousLevel" , 1);
				GamePlayManager.firstTimeCar = true;
			}
			
			// MyCarsID and MyCarsNo are parallel arrays, and both are appended in the same call.
			// Entry k of one pairs with entry k of the other, so they must always grow together.
			List<string> myNewCars = new List<string> (PlayerPrefsX.GetStringArray (TheManager.currentPlayerName + "MyCarsID"));
			myNewCars.Add (PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarID"));
			string[] newCar = myNewCars.ToArray ();
			PlayerPrefsX.SetStringArray (TheManager.currentPlayerName + "MyCarsID", newCar);
			// Player Car ID REGISTERED
			
			List<string> myNewCarNumbers = new List<string> (PlayerPrefsX.GetStringArray (TheManager.currentPlayerName + "MyCarsNo"));
			myNewCarNumbers.Add (PlayerPrefs.GetString (TheManager.currentPlayerName + "CurrentCarNo"));
			string[] newCarNumber = myNewCarNumbers.ToArray ();
			PlayerPrefsX.SetStringArray (TheManager.currentPlayerName + "MyCarsNo", newCarNumber);
			// Car Number is REGISTERED
			
			#region //Set Default Datas
			PlayerPrefs.SetString (currentCar + "CurrentBackBumperID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentFrontBumperID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentHoodID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentSidePanelID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentWideBodyID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentSpoilerID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentRoofScoopID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentLedID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentBarID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentTireSizeID" , stockCarProperties.stockTireSizeID);
			PlayerPrefs.SetString (currentCar + "CurrentTireType" , stockCarProperties.stockTireType);
			PlayerPrefs.SetString (currentCar + "CurrentRimID" , stockCarProperties.stockRimID);
			PlayerPrefs.SetString (currentCar + "CurrentRimType" , "Stock");
			PlayerPrefs.SetInt (currentCar + "ElectricLevel" , stockCarProperties.electricLevel);
			PlayerPrefs.SetFloat (currentCar + "StockTorque" , stockCarProperties.stockTorque);
			PlayerPrefs.SetFloat (currentCar + "StockTopSpeed" , stockCarProperties.stockTopSpeed);
			PlayerPrefs.SetFloat (currentCar + "StockHandling" , stockCarProperties.stockHandling);
			PlayerPrefs.SetFloat (currentCar + "StockGearDelay" , stockCarProperties.stockGearDelay);
			PlayerPrefs.SetInt (currentCar + "CurrentEngineLevel" , stockCarProperties.stockEngineLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentTransmissionLevel" , stockCarProperties.stockTransmissionLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentGearLevel" , stockCarProperties.stockGearboxLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentNOSLevel" , stockCarProperties.stockNosLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentTurboLevel" , stockCarProperties.stockTurbochargerLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentSuperchargerLevel" , stockCarProperties.stockSuperchargerLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentSteeringLevel" , stockCarProperties.stockSteeringLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentTireLevel" , stockCarProperties.stockTireLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentSuspensionLevel" , stockCarProperties.stockSuspensionLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentBrakeLevel" , stockCarProperties.stockBrakeLevel);
			PlayerPrefs.SetInt (currentCar + "CurrentECULevel" , stockCarProperties.stockECULevel);
			PlayerPrefs.SetInt (currentCar + "CurrentFuelTankLevel" , stockCarProperties.stockFuelTankLevel);
			
			PlayerPrefs.SetInt (currentCar + "StockEngineLevel" , stockCarProperties.stockEngineLevel);
			PlayerPrefs.SetInt (currentCar + "StockTransmissionLevel" , stockCarProperties.stockTransmissionLevel);
			PlayerPrefs.SetInt (currentCar + "StockGearLevel" , stockCarProperties.stockGearboxLevel);
			PlayerPrefs.SetInt (currentCar + "StockNOSLevel" , stockCarProperties.stockNosLevel);
			PlayerPrefs.SetInt (currentCar + "StockTurboLevel" , stockCarProperties.stockTurbochargerLevel);
			PlayerPrefs.SetInt (currentCar + "StockSuperchargerLevel" , stockCarProperties.stockSuperchargerLevel);
			PlayerPrefs.SetInt (currentCar + "StockSteeringLevel" , stockCarProperties.stockSteeringLevel);
			PlayerPrefs.SetInt (currentCar + "StockTireLevel" , stockCarProperties.stockTireLevel);
			PlayerPrefs.SetInt (currentCar + "StockSuspensionLevel" , stockCarProperties.stockSuspensionLevel);
			PlayerPrefs.SetInt (currentCar + "StockBrakeLevel" , stockCarProperties.stockBrakeLevel);
			PlayerPrefs.SetInt (currentCar + "StockECULevel" , stockCarProperties.stockECULevel);
			PlayerPrefs.SetInt (currentCar + "StockFuelTankLevel" , stockCarProperties.stockFuelTankLevel);
			
			PlayerPrefsX.SetColor (currentCar + "CurrentRearBumperColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentFrontBumperColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentSideSkirtsColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentWideBodyColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentDoorsColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentHoodColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentRoofColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentTrunkLidColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentSpoilerColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentHoodInletColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentRoofScoopColor" , stockCarProperties.stockColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentCaliperColor" , stockCarProperties.stockCaliperColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentLedColor" , Color.white);
			PlayerPrefsX.SetColor (currentCar + "CurrentBarColor" , Color.white);
			PlayerPrefsX.SetColor (currentCar + "CurrentRimColor" , stockCarProperties.stockRimColor);
			
			PlayerPrefs.SetString (currentCar + "CurrentTireSideID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentVinylType" , "Plain");
			PlayerPrefs.SetString (currentCar + "CurrentVinylName" , "000");
			
			PlayerPrefsX.SetColor (currentCar + "CurrentVinylColor" , Color.clear);
			
			// The body parts start at the same glossiness the shop applies to its materials, with
			// metallic at 0.
			PlayerPrefs.SetFloat (currentCar + "CurrentVinylSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentVinylMetallic" , 0);

			PlayerPrefs.SetFloat (currentCar + "CurrentSpoilerSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentHoodSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentRoofSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentRoofScoopSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentTrunkLidSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentWideBodySoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentRearBumperSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentFrontBumperSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentDoorsSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentSideSkirtsSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentHoodInletSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentCaliperSoftness" , glossiness);
			PlayerPrefs.SetFloat (currentCar + "CurrentBarSoftness" , glossiness);

			PlayerPrefs.SetFloat (currentCar + "CurrentSpoilerMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentHoodMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentRoofMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentRoofScoopMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentTrunkLidMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentWideBodyMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentRearBumperMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentFrontBumperMetallic",0);
			PlayerPrefs.SetFloat (currentCar + "CurrentDoorsMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentSideSkirtsMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentHoodInletMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentCaliperMetallic" , 0);
			PlayerPrefs.SetFloat (currentCar + "CurrentBarMetallic" , 0);
			
			PlayerPrefs.SetFloat (currentCar + "CurrentRimSoftness" , stockCarProperties.stockRimSoftness);
			PlayerPrefs.SetFloat (currentCar + "CurrentRimMetallic" , stockCarProperties.stockRimMetallic);
			
			PlayerPrefsX.SetColor (currentCar + "CurrentFrontWindowColor" , stockCarProperties.stockWindowColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentRearWindowColor" , stockCarProperties.stockWindowColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentSideWindowColor" , stockCarProperties.stockWindowColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentFrontLightColor" , stockCarProperties.stockFrontLightColor);
			PlayerPrefsX.SetColor (currentCar + "CurrentRearLightColor" , stockCarProperties.stockRearLightColor);
			PlayerPrefs.SetString (currentCar + "CurrentBuildType" , stockCarProperties.stockBuildType);
			
			PlayerPrefs.SetFloat (currentCar + "CurrentWeight" , stockCarProperties.stockWeight);
			PlayerPrefs.SetFloat (currentCar + "CurrentSuspensionHeight" , stockCarProperties.stockSuspensionHeight);
			PlayerPrefs.SetFloat (currentCar + "CurrentCamber" , stockCarProperties.stockCamber);			
			PlayerPrefs.SetFloat (currentCar + "CurrentCarAttraction" , stockCarProperties.stockCarAttraction);
			PlayerPrefs.SetFloat (currentCar + "CurrentCarPointMultiplier" , stockCarProperties.stockLevelPointMultiplier);
			
			PlayerPrefs.SetString (currentCar + "CurrentFrontWindowStickerID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentBackWindowStickerID" , "000");
			PlayerPrefs.SetString (currentCar + "CurrentSideWindowStickerID" , "000");
			
			PlayerPrefs.SetString (currentCar + "CurrentFrontWindowStickerType" , "Texts");
			PlayerPrefs.SetString (currentCar + "CurrentBackWindowStickerType" , "Texts");
			PlayerPrefs.SetString (currentCar + "CurrentSideWindowStickerType" , "Texts");
			
			PlayerPrefs.SetFloat (currentCar + "StockCarViewDistance" , stockCarProperties.stockCarViewDistance);
			PlayerPrefsX.SetColor (currentCar + "CurrentCaliperColor" , stockCarProperties.stockCaliperColor);
			
			#endregion
			priceLabel.text = "PURCHASED!";
			purchaseButtonLabel.text = "PURCHASED";
			purchaseButton.defaultColor = purchasedColor;
		}
		// Everything from here on runs whether or not the cash check passed.
		UpdateCashLabel ();
		DisableConfirmationAfterPurchase ();
		purchasedParent.SetActive (true);
		purchasedParent.GetComponent <TweenAlpha> ().enabled = true;
		purchasedParent.GetComponent <TweenAlpha> ().ResetToBeginning ();
		// These slide the post-purchase buttons in to x = 160 and x = -160.
		iTween.MoveTo (driveNowButton, iTween.Hash ("x" , 160 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
		iTween.MoveTo (deliverButton, iTween.Hash ("x" , -160 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
		TheManager.AlphaTweener (vortex);
		TheManager.ScaleTweener (vortex);
		TheManager.RotationTweener (vortex);
		purchaseButton.isEnabled = false;
	}
	
	public void SendCarToGarage ()
	{
		// The current car is pointed back at enteredCarID and TheManager.currentCarNo. The bought
		// copy is recorded only in the owned lists.
		PlayerPrefs.SetString (TheManager.currentPlayerName + "CurrentCarID" , enteredCarID);
		PlayerPrefs.SetString (TheManager.currentPlayerName + "CurrentCarNo" , TheManager.currentCarNo);
		purchasedParent.SetActive (false);
		iTween.MoveTo (driveNowButton, iTween.Hash ("x" , 160 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
		iTween.MoveTo (deliverButton, iTween.Hash ("x" , -160 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
		purchaseButton.isEnabled = false;
		lookButton.isEnabled = true;
		lookBackButton.isEnabled = true;
		SetActiveArrows ();
	}
	
	void DisableConfirmationAfterPurchase ()
	{
		confirmationParent.SetActive (false);
		yesButton.transform.localPosition = new Vector3 (1500 , yesButton.transform.localPosition.y , yesButton.transform.localPosition.z);
		noButton.transform.localPosition = new Vector3 (-1500 , noButton.transform.localPosition.y , noButton.transform.localPosition.z);
	}
	
	public void UpdateCashLabel ()
	{
		upBarKeeper.cashLabel.text = "" + PlayerPrefs.GetInt (TheManager.currentPlayerName + "Cash").ToString("n0");
	}
	
	/// <summary>
	/// The snapshot of cash and price taken here is what PurchaseCar uses. All navigation is
	/// disabled until the dialog is closed.
	/// </summary>
	public void AskConfirmation ()
	{
		currentCash = PlayerPrefs.GetInt (TheManager.currentPlayerName + "Cash");
		stockCarProperties = cars[currentCarNumber].GetComponent <StockCarProperties> ();
		currentPrice = stockCarProperties.price;
		purchaseButton.isEnabled = false;
		rightArrow.isEnabled = false;
		leftArrow.isEnabled = false;
		lookButton.isEnabled = false;
		lookBackButton.isEnabled = false;
		if (currentCash >= currentPrice) {
			confirmationParent.SetActive (true);
			// The yes and no buttons slide in from their parked positions at ±1500 to ±100.
			iTween.MoveTo (yesButton, iTween.Hash ("x" , 100 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
			iTween.MoveTo (noButton, iTween.Hash ("x" , -100 , "time" , 0.2 , "isLocal" , true , "easeType" , "easeOutExpo"));
		}
		else
		{    
			notEnoughCashParent.SetActive (true);
			TheManager.AlphaTweener (notEnoughCashParent);
			TheManager.ScaleTweener (notEnoughCashPivot); 
		}
	}
	
	public void DisableConfirmation ()
	{
		confirmationParent.SetActive (false);
		purchaseButton.isEnabled = true;
		SetActiveArrows ();
		// The buttons are parked back at ±1500 so the next AskConfirmation slides them in again.
		yesButton.transform.localPosition = new Vector3 (1500 , yesButton.transform.localPosition.y , yesButton.transform.localPosition.z);
		noButton.transform.localPosition = new Vector3 (-1500 , noButton.transform.localPosition.y , noButton.transform.localPosition.z);
		lookButton.isEnabled = true;
		lookBackButton.isEnabled = true;
	}

		public void DestroyFader ()
	{
		Destroy (startFader);
	}
	
	public void DisableFadePanel ()
	{
		startFader.SetActive (false);
	}
	
	public void LookButton ()
	{
		cameraAroundButton.SetActive (true);
		rightArrow.gameObject.SetActive (false);
		leftArrow.gameObject.SetActive (false);
		lookMenuParent.SetActive (true);
		iTween.MoveTo (cameraCenter , iTween.Hash ("z" , -0.25f , "time" , 1 , "easeType" , "easeOutCubic" , "islocal" , true ));
		lookButton.isEnabled = false;
		lookButton.gameObject.SetActive (false);
	}
	
	public void BackFromLook ()
	{
		StartCoroutine (BackFromLookYield ());
		cameraAroundButton.SetActive (false);
		lookMenuParent.SetActive (false);
		iTween.MoveTo (cameraCenter, iTween.Hash ("z" , 0f , "time" , 1 , "easeType" , "easeInOutCubic" , "islocal" , true ));
		iTween.RotateTo (cameraRotatePivot , iTween.Hash ("x" , 0f , "y" , 0f , "z" , 0f , "time" , 1 , "easeType" , "easeInOutCubic" , "islocal" , true ));
		cameraRotatePivot.GetComponent <CameraRotateAroundObject> ().reset = true;
	}
	
	IEnumerator BackFromLookYield ()
	{
		// The wait matches the 1 s camera tweens in BackFromLook, so the arrows and look button
		// only return once the camera has settled.
		yield return new WaitForSeconds (1.0f);
		rightArrow.gameObject.SetActive (true);
		leftArrow.gameObject.SetActive (true);
		SetActiveArrows ();
		lookButton.gameObject.SetActive (true);
		lookButton.isEnabled = true;
	}
}
