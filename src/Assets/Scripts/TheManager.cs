/*
 * Keeps the progression math and the selected car's state in one static class, reading nearly
 * everything from PlayerPrefs keys prefixed with the player name or with the car key. The car key
 * is the car ID followed by the car number. For gameplay the car is built in this order: load
 * values, camera, full car prefab, body parts, then performance. The menu path uses a lighter
 * parts model and skips the controller wiring. Performance works on shared working fields: stock
 * figures are loaded first, then each upgrade level moves them toward fixed caps, and the same
 * numbers feed both the vehicle controller and the normalized stat bars. Later calls rely on
 * static references set by the instantiate methods, so the call order matters.
 */
using UnityEngine;

public static class TheManager
{

    /// <summary>
    /// League names, kept index-aligned with requiredCups. The index is the "event level" that
    /// scales prices, bets, bonuses and the event prefab path.
    /// </summary>
    public static string[] leagues = new string[] { "UNRANKED", "NOVICE", "ROOKIE", "COMPETITOR", "CHALLENGER", "RACER", "PRO", "SUPERIOR", "MASTER", "CHAMPION", "LEGEND" };
    /// <summary>
    /// Minimum cup count for the league at the same index. The values must stay ascending, because
    /// currentLeague keeps the last index whose threshold is met. For example, 600 cups meets 0, 5,
    /// 50, 200 and 500 but not 1200, giving index 4.
    /// </summary>
    public static int[] requiredCups = new int[] { 0, 5, 50, 200, 500, 1200, 2000, 3100, 4500, 6000, 7900 };
    /// <summary>
    /// Assigned by InstantiateCarPrefab. SetCarPerformance, SetActiveLensFlares, RefillNOSTank and
    /// RepairCarBody all dereference it, so they need a gameplay car to exist first.
    /// </summary>
    public static RCC_CarControllerV3 rcc_controller;
    public static GameObject carObject;
    public static RCC_Camera rcc_camera;
    public static CarCollision carCollision;
    public static CarKeeper carKeeper;
    /// <summary>
    /// Car ID and car number are joined into currentCar, which prefixes every per-car PlayerPrefs
    /// key. For example, ID "x" and number "2" give keys like "x2CurrentRimID".
    /// </summary>
    public static string currentCarID;
    public static string currentCarNo;
    public static string currentCar;
    public static string currentPlayerName;
    /// <summary>
    /// Game clock in hours, kept in [0, 24) by UpdateGameHour for ordinary forward steps.
    /// </summary>
    public static float theGameHour = 0f;

    /// <summary>
    /// Part and cosmetic IDs loaded by GetCurrentCarValues. They are spliced into Resources paths
    /// in InstantiateBodyParts and SetPartColors, so an ID with no matching asset makes
    /// Resources.Load return null.
    /// </summary>
    public static string currentRimType;
    public static string currentRimID;
    public static string currentTireSizeID;
    public static string currentTireType;
    public static string currentHoodID;
    public static string currentBackBumperID;
    public static string currentFrontBumperID;
    public static string currentSidePanelID;
    public static string currentWideBodyID;
    public static string currentRoofScoopID;
    public static string currentSpoilerID;
    public static string currentVinylID;
    public static string currentVinylType;
    public static string currentFrontWindowStickerID;
    public static string currentBackWindowStickerID;
    public static string currentSideWindowStickerID;
    public static string currentFrontWindowStickerType;
    public static string currentBackWindowStickerType;
    public static string currentSideWindowStickerType;
    public static string currentTireSideID;

    /// <summary>
    /// Installed upgrade levels. GetPerformanceValues and SetCarPerformance switch on values 0 to
    /// 5; any other value matches no case and leaves the affected working values as they were.
    /// </summary>
    public static int currentEngineLevel;
    public static int currentTransmissionLevel;
    public static int currentGearLevel;
    public static int currentNOSLevel;
    public static int currentTurboLevel;
    public static int currentSuperchargerLevel;
    public static int currentSteeringLevel;
    public static int currentTireLevel;
    public static int currentSuspensionLevel;

    /// <summary>
    /// The car's factory upgrade levels, read from per-car keys alongside the current ones.
    /// </summary>
    public static int stockEngineLevel;
    public static int stockTransmissionLevel;
    public static int stockGearLevel;
    public static int stockNOSLevel;
    public static int stockTurboLevel;
    public static int stockSuperchargerLevel;
    public static int stockSteeringLevel;
    public static int stockTireLevel;
    public static int stockSuspensionLevel;

    /// <summary>
    /// Current level minus stock level for each system, computed in GetCurrentCarValues. The result
    /// goes negative if a stored current level is below stock.
    /// </summary>
    public static int adjustedEngineLevel;
    public static int adjustedTransmissionLevel;
    public static int adjustedGearLevel;
    public static int adjustedNOSLevel;
    public static int adjustedTurboLevel;
    public static int adjustedSuperchargerLevel;
    public static int adjustedSteeringLevel;
    public static int adjustedTireLevel;
    public static int adjustedSuspensionLevel;

    /// <summary>
    /// Scales the stored wide body width into a sideways wheel offset. For example, a width of 2
    /// gives 2 × 0.05 = 0.1 units, applied outward on each side.
    /// </summary>
    public static float widthFactorForWideBodies = 0.05f;

    /// <summary>
    /// Material assets shared by the body part prefabs. Changing their color or textures here
    /// changes every renderer that uses the same asset.
    /// </summary>
    public static Material backBumperMat;
    public static Material frontBumperMat;
    public static Material sidePanelMat;
    public static Material wideBodyMat;
    public static Material doorMat;
    public static Material hoodMat;
    public static Material roofMat;
    public static Material bagMat;
    public static Material hoodInletMat;
    public static Material roofScoopMat;
    public static Material spoilerMat;
    public static Material frontWindowMat;
    public static Material backWindowMat;
    public static Material sideWindowMat;
    public static Material sideBackWindowMat;
    public static Material frontLightsMat;
    public static Material backLightsMat;
    public static Material rimMat;
    public static Material tireSideMat;
    public static Material caliperMat;
    public static Material diskMat;
    /// <summary>
    /// Diffuse disk material, swapped onto objects tagged "diskRim" on the gameplay path.
    /// </summary>
    public static Material diskMatDiffuse;

    /// <summary>
    /// Scratch reference reused for each instantiated part. Only the most recently spawned part is
    /// reachable through it.
    /// </summary>
    private static GameObject part;
    private static GameObject currentPartsPosition;
    /// <summary>
    /// Four wheel anchors taken from PartKeeperSimple. Even indices are treated as one side and odd
    /// as the other: odd anchors get the 180° rims and tires, and the opposite sign of the wide
    /// body offset.
    /// </summary>
    private static GameObject[] currentWheelPositions;
    /// <summary>
    /// Set either by InstantiateCarPrefab (gameplay) or InstantiateCarPartsSimple (menu).
    /// InstantiateBodyParts reads its anchor transforms, so one of those two must run first.
    /// </summary>
    private static PartKeeperSimple currentPartKeeperSimple;
    private static UpBarKeeper upBarKeeper;

    /// <summary>
    /// One rim and one tire per wheel anchor, using the same index order as currentWheelPositions.
    /// </summary>
    private static GameObject[] rims = new GameObject[4];
    private static GameObject[] tires = new GameObject[4];

    /// <summary>
    /// Per-car brake light material, loaded from "BrakeLightMaterials/" plus the car ID and driven
    /// by SetBrakeMaterial.
    /// </summary>
    private static Material brakeLightMat;

    /// <summary>
    /// Lens flare groups taken from the car's LensFlaresArray. InstantiateCarPrefab turns all of
    /// them off at spawn; SetActiveLensFlares later toggles the brake and reverse groups.
    /// </summary>
    private static GameObject brakeLensFlares;
    private static GameObject backLensFlares;
    private static GameObject reverseLensFlares;
    private static GameObject headLensFlares;
    private static GameObject indicatorLensFlares;

    private static GameObject controllerArrowsParent;
    private static GameObject controllerSteeringParent;
    private static GameObject controllerTiltParent;

    /// <summary>
    /// Menu parts model root, created by InstantiateCarPartsSimple.
    /// </summary>
    public static GameObject carPartsSimple;
    public static GameObject currentEventParent;

    /// <summary>
    /// Spawn transform passed to InstantiateCarPrefab. CreateCarForGamePlay copies its rotation
    /// onto the car after setup, because the prefab is spawned with identity rotation.
    /// </summary>
    private static Transform carStartTransform;

    /// <summary>
    /// Torque cap used by GetPerformanceValues and as the divisor in normalized acceleration.
    /// GetPerformanceValues assigns 5000 at the start of every run, so that is the value the
    /// formulas see after the first run.
    /// </summary>
    private static float maxEngineTorque = 5050f;
    /// <summary>
    /// Top speed cap. GetPerformanceValues reassigns it to 600 on every run.
    /// </summary>
    private static float maxSpeed = 600f;
    /// <summary>
    /// Tank capacity chosen by SetCarPerformance from the NOS level; RefillNOSTank writes it into
    /// the controller.
    /// </summary>
    public static float maxNosTank = 100f;

    /// <summary>
    /// Stat bar values produced by GetNormalizedPerformanceValues from the working performance
    /// fields.
    /// </summary>
    public static float normalizedAcceleration;
    public static float normalizedTopSpeed;
    public static float normalizedHandling;

    /// <summary>
    /// Working values: stock figures are loaded into them, then upgrades modify them in place.
    /// Running GetPerformanceValues again without reloading stock applies the upgrades a second
    /// time on top of the first.
    /// </summary>
    public static float engineTorqueToSet;
    public static float maxSpeedToSet;
    public static float steerHelperToSet;
    public static float gearDelayToSet;
    public static float turboToSet;
    public static float extraNosToSet;
    public static string drivetrainTypeToSet;

    /// <summary>
    /// Read in GetCurrentCarValues. A value of 2 raises normalized acceleration by 20%.
    /// SetCarPerformance doubles the controller's max speed from the same per-car key.
    /// </summary>
    public static int electricLevel;

    /// <summary>
    /// Extra acceleration-bar term set by the transmission level. A level outside 0 to 5 keeps
    /// whatever value an earlier call left.
    /// </summary>
    static float transmissionBarMultiplier;

    public static int mainGarageOpenedCount;
    public static int freeroamOpenedCount;

    public static GameObject mapChallengeInfoParent;
    public static UILabel mapChallengeBetLabel;
    public static UILabel mapChallengeNameLabel;
    public static UITexture mapChallengeIcon;

    public static bool driftMode;

    public static Color directionalLightColor;

    public static bool carInstantiated = false;

    /// <summary>
    /// Every object tagged "caliper" in the scene. The gameplay path reads indices 0 to 3 as front
    /// left, front right, rear left and rear right, so it needs at least four.
    /// </summary>
    public static GameObject[] calipers;

    public static bool driftExtremeMode;

    #region LEVEL AND CUP

    /// <summary>
    /// Level is floor(sqrt(points) / 20). For example, 10000 points gives sqrt 100, then 100 / 20 =
    /// level 5; 14399 points is still level 5.
    /// </summary>
    public static int currentLevel()
    {
        return Mathf.FloorToInt(Mathf.Pow(currentLevelPoint(), 0.5f) / 20f);
    }

    /// <summary>
    /// Inverse of currentLevel: the points where a level starts are (level × 20)². Level 5 starts
    /// at 10000 and level 6 at 14400.
    /// </summary>
    public static int requiredLevelPointForLevel(int level)
    {
        return Mathf.RoundToInt(Mathf.Pow(level * 20f, 2));
    }

    /// <summary>
    /// Width of the current level band in points. At level 5 this is 14400 - 10000 = 4400.
    /// </summary>
    public static int LevelPointDifference()
    {
        return requiredLevelPointForLevel(currentLevel() + 1) - requiredLevelPointForLevel(currentLevel());
    }

    /// <summary>
    /// Progress inside the current band. For example, 12000 points at level 5 gives 12000 - 10000 =
    /// 2000.
    /// </summary>
    public static int LevelPointTowardsNextLevel()
    {
        return currentLevelPoint() - requiredLevelPointForLevel(currentLevel());
    }

    /// <summary>
    /// Linear search for the league name. An unknown name returns 0, the same result as "UNRANKED".
    /// </summary>
    public static int currentEventLevel(string league)
    {
        for (int i = 0; i < leagues.Length; i++)
        {
            if (league == leagues[i])
            {
                return i;
            }
        }

        return 0;
    }

    /// <summary>
    /// Looks up the player name key on every call instead of using the cached currentPlayerName
    /// field. A missing key reads as 0 points.
    /// </summary>
    public static int currentLevelPoint()
    {
        return PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentPlayerName") + "LevelPoint");
    }

    public static int currentCup()
    {
        return PlayerPrefs.GetInt(PlayerPrefs.GetString("CurrentPlayerName") + "Cup");
    }

    /// <summary>
    /// Cups spanning the current league. The next index is clamped to the last entry, so at the top
    /// league both lookups hit the same threshold and the result is 0. For example, 600 cups gives
    /// index 4, and 1200 - 500 = 700.
    /// </summary>
    public static int cupDifference()
    {
        return requiredCups[Mathf.Min(currentEventLevel(currentLeague(currentCup())) + 1, requiredCups.Length - 1)] - requiredCups[currentEventLevel(currentLeague(currentCup()))];
    }

    /// <summary>
    /// Cups earned past the current league's threshold. For example, 600 cups gives 600 - 500 =
    /// 100.
    /// </summary>
    public static int cupTowardsNextLeague()
    {
        return currentCup() - requiredCups[currentEventLevel(currentLeague(currentCup()))];
    }

    /// <summary>
    /// Keeps the highest index whose threshold the cup count reaches. Negative counts reach none of
    /// the thresholds, so they stay at index 0.
    /// </summary>
    public static string currentLeague(int cup)
    {
        int eventLevel = 0;

        for (int i = 0; i < leagues.Length; i++)
        {
            if (cup >= requiredCups[i])
            {
                eventLevel = i;
            }
        }

        return leagues[eventLevel];
    }

    /// <summary>
    /// Per-car attraction value; AddLevelPoints turns it into a percentage bonus through
    /// currentLevelPointMultiplier.
    /// </summary>
    public static float currentCarAttraction()
    {
        return PlayerPrefs.GetFloat(currentCar + "CurrentCarAttraction");
    }

    public static float currentCarPointMultiplier()
    {
        return PlayerPrefs.GetFloat(currentCar + "CurrentCarPointMultiplier");
    }

    /// <summary>
    /// Scales the base price by league index to the power 1.5. For example, index 4 and price 100
    /// give 8 × 100 = 800; in the first league (index 0) every part costs 0.
    /// </summary>
    public static int partPrice(int price)
    {
        return Mathf.RoundToInt(Mathf.Pow(currentEventLevel(currentLeague(currentCup())), 1.5f) * price);
    }

    /// <summary>
    /// Linear version of partPrice. For example, index 3 and price 50 give 150; index 0 again costs
    /// 0.
    /// </summary>
    public static int paintPrice(int price)
    {
        return Mathf.RoundToInt(currentEventLevel(currentLeague(currentCup())) * price);
    }

    /// <summary>
    /// Player level required for a pack is 2 × pack − 1. For example, pack 3 needs level 5 and pack
    /// 0 gives −1.
    /// </summary>
    public static int performancePackRequiredLevel(int packLevel)
    {
        return Mathf.RoundToInt(packLevel * 2 - 1);
    }

    /// <summary>
    /// Base camera distance for the current car; InstantiateCarPrefab multiplies it by the player's
    /// view-distance multiplier.
    /// </summary>
    public static float stockCarViewDistance()
    {
        return PlayerPrefs.GetFloat(currentCar + "StockCarViewDistance");
    }
    #endregion


    #region INSTANTIATES
    /// <summary>
    /// The order here is required. The camera must exist before InstantiateCarPrefab calls
    /// SetPlayerCar on it. The prefab must exist before InstantiateBodyParts reads
    /// currentPartKeeperSimple and rcc_controller. SetCarPerformance needs the controller. The
    /// rotation comes last because the prefab is spawned with identity rotation.
    /// </summary>
    public static void CreateCarForGamePlay(Transform carPrefabPosition)
    {
        GetCurrentCarValues(true);
        SetPartColors();
        InstantiateRccCamera();
        InstantiateCarPrefab(carPrefabPosition);
        InstantiateBodyParts(false);
        SetCarPerformance();

        rcc_controller.gameObject.transform.rotation = carStartTransform.rotation;
    }

    /// <summary>
    /// When getCar is false, the car ID and number already held in the static fields are used
    /// instead of the saved selection. The menu path never touches rcc_controller, so no gameplay
    /// controller is needed.
    /// </summary>
    public static void CreateCarForMenu(Transform carPartsPosition, bool getCar)
    {
        GetCurrentCarValues(getCar);
        SetPartColors();
        InstantiateCarPartsSimple(carPartsPosition);
        InstantiateBodyParts(true);
    }

    /// <summary>
    /// Loads every per-car value, derives the adjusted levels and loads the shared material assets.
    /// The materials must be loaded before SetPartColors runs, because SetPartColors writes to
    /// them.
    /// </summary>
    public static void GetCurrentCarValues(bool getCarValues)
    {
        currentPlayerName = PlayerPrefs.GetString("CurrentPlayerName");

        if (getCarValues)
        {
            currentCarID = PlayerPrefs.GetString(currentPlayerName + "CurrentCarID");
            currentCarNo = PlayerPrefs.GetString(currentPlayerName + "CurrentCarNo");
        }

        // Rebuilt on every call, so keys below follow whichever ID and number the fields currently
        // hold.
        currentCar = currentCarID + currentCarNo;

        currentRimType = PlayerPrefs.GetString(currentCar + "CurrentRimType");
        currentRimID = PlayerPrefs.GetString(currentCar + "CurrentRimID");
        currentTireSizeID = PlayerPrefs.GetString(currentCar + "CurrentTireSizeID");
        currentTireType = PlayerPrefs.GetString(currentCar + "CurrentTireType");
        currentHoodID = PlayerPrefs.GetString(currentCar + "CurrentHoodID");
        currentBackBumperID = PlayerPrefs.GetString(currentCar + "CurrentBackBumperID");
        currentFrontBumperID = PlayerPrefs.GetString(currentCar + "CurrentFrontBumperID");
        currentSidePanelID = PlayerPrefs.GetString(currentCar + "CurrentSidePanelID");
        currentWideBodyID = PlayerPrefs.GetString(currentCar + "CurrentWideBodyID");
        currentRoofScoopID = PlayerPrefs.GetString(currentCar + "CurrentRoofScoopID");
        currentSpoilerID = PlayerPrefs.GetString(currentCar + "CurrentSpoilerID");
        currentVinylID = PlayerPrefs.GetString(currentCar + "CurrentVinylName");
        currentVinylType = PlayerPrefs.GetString(currentCar + "CurrentVinylType");
        currentFrontWindowStickerID = PlayerPrefs.GetString(currentCar + "CurrentFrontWindowStickerID");
        currentBackWindowStickerID = PlayerPrefs.GetString(currentCar + "CurrentBackWindowStickerID");
        currentSideWindowStickerID = PlayerPrefs.GetString(currentCar + "CurrentSideWindowStickerID");
        currentFrontWindowStickerType = PlayerPrefs.GetString(currentCar + "CurrentFrontWindowStickerType");
        currentBackWindowStickerType = PlayerPrefs.GetString(currentCar + "CurrentBackWindowStickerType");
        currentSideWindowStickerType = PlayerPrefs.GetString(currentCar + "CurrentSideWindowStickerType");
        currentTireSideID = PlayerPrefs.GetString(currentCar + "CurrentTireSideID");

        currentEngineLevel = PlayerPrefs.GetInt(currentCar + "CurrentEngineLevel");
        currentTransmissionLevel = PlayerPrefs.GetInt(currentCar + "CurrentTransmissionLevel");
        currentGearLevel = PlayerPrefs.GetInt(currentCar + "CurrentGearLevel");
        currentNOSLevel = PlayerPrefs.GetInt(currentCar + "CurrentNOSLevel");
        currentTurboLevel = PlayerPrefs.GetInt(currentCar + "CurrentTurboLevel");
        currentSuperchargerLevel = PlayerPrefs.GetInt(currentCar + "CurrentSuperchargerLevel");
        currentSteeringLevel = PlayerPrefs.GetInt(currentCar + "CurrentSteeringLevel");
        currentTireLevel = PlayerPrefs.GetInt(currentCar + "CurrentTireLevel");
        currentSuspensionLevel = PlayerPrefs.GetInt(currentCar + "CurrentSuspensionLevel");

        stockEngineLevel = PlayerPrefs.GetInt(currentCar + "StockEngineLevel");
        stockTransmissionLevel = PlayerPrefs.GetInt(currentCar + "StockTransmissionLevel");
        stockGearLevel = PlayerPrefs.GetInt(currentCar + "StockGearLevel");
        stockNOSLevel = PlayerPrefs.GetInt(currentCar + "StockNOSLevel");
        stockTurboLevel = PlayerPrefs.GetInt(currentCar + "StockTurboLevel");
        stockSuperchargerLevel = PlayerPrefs.GetInt(currentCar + "StockSuperchargerLevel");
        stockSteeringLevel = PlayerPrefs.GetInt(currentCar + "StockSteeringLevel");
        stockTireLevel = PlayerPrefs.GetInt(currentCar + "StockTireLevel");
        stockSuspensionLevel = PlayerPrefs.GetInt(currentCar + "StockSuspensionLevel");

        electricLevel = PlayerPrefs.GetInt(currentCar + "ElectricLevel");

        // Each adjusted level is the installed level minus the stock level. For example, engine 4
        // on a car with stock 1 gives 3.
        adjustedEngineLevel = currentEngineLevel - stockEngineLevel;
        adjustedTransmissionLevel = currentTransmissionLevel - stockTransmissionLevel;
        adjustedGearLevel = currentGearLevel - stockGearLevel;
        adjustedNOSLevel = currentNOSLevel - stockNOSLevel;
        adjustedTurboLevel = currentTurboLevel - stockTurboLevel;
        adjustedSuperchargerLevel = currentSuperchargerLevel - stockSuperchargerLevel;
        adjustedSteeringLevel = currentSteeringLevel - stockSteeringLevel;
        adjustedTireLevel = currentTireLevel - stockTireLevel;
        adjustedSuspensionLevel = currentSuspensionLevel - stockSuspensionLevel;

        backBumperMat = Resources.Load<Material>("CarMaterials/carpaint_backbumper");
        frontBumperMat = Resources.Load<Material>("CarMaterials/carpaint_frontbumper");
        sidePanelMat = Resources.Load<Material>("CarMaterials/carpaint_sidepanel"); 
        wideBodyMat = Resources.Load<Material>("CarMaterials/carpaint_widebody");
        hoodMat = Resources.Load<Material>("CarMaterials/carpaint_hood");
        roofMat = Resources.Load<Material>("CarMaterials/carpaint_roof");
        bagMat = Resources.Load<Material>("CarMaterials/carpaint_bag");
        spoilerMat = Resources.Load<Material>("CarMaterials/carpaint_spoiler");
        doorMat = Resources.Load<Material>("CarMaterials/carpaint_door");
        hoodInletMat = Resources.Load<Material>("CarMaterials/carpaint_hoodinlet");
        roofScoopMat = Resources.Load<Material>("CarMaterials/carpaint_roofscoop");

        backWindowMat = Resources.Load<Material>("CarMaterials/carpaint_windows_back");
        frontWindowMat = Resources.Load<Material>("CarMaterials/carpaint_windows_front");
        sideWindowMat = Resources.Load<Material>("CarMaterials/carpaint_windows_side");
        sideBackWindowMat = Resources.Load<Material>("CarMaterials/carpaint_windows_sideback");
        rimMat = Resources.Load<Material>("CarMaterials/rim");
        tireSideMat = Resources.Load<Material>("CarMaterials/tire_side");


        // Resources.Load returns null when no material exists for this car ID; SetBrakeMaterial
        // would then fail.
        brakeLightMat = Resources.Load<Material>("BrakeLightMaterials/" + currentCarID);
        caliperMat = Resources.Load<Material>("CarMaterials/caliper");

        diskMat = Resources.Load<Material>("CarMaterials/disk");
        diskMatDiffuse = Resources.Load<Material>("CarMaterials/diskDiffuse");

        CurrentRimSize(currentTireSizeID);


        SetPartColors();
    }

    /// <summary>
    /// Maps a tire size ID to the scale used for the rim's Y and Z axes; X stays 1, so the rim
    /// width is unchanged. Lower IDs give larger scales, and an unknown ID gives 1, the same as
    /// "040".
    /// </summary>
    public static float CurrentRimSize(string tireSizeID)
    {
        switch (tireSizeID)
        {
            case "010":
                    return 1.24f;
            case "020":
                    return 1.17f;
            case "030":
                    return 1.09f;
            case "040":
                    return 1f;
            case "050":
                    return 0.9f;
            case "060":
                    return 0.8f;
            case "070":
                    return 0.75f;
        }
        return 1f;
    }

    /// <summary>
    /// Pushes the saved paint, vinyl, window, rim and tire-side settings into the shared material
    /// assets. The material fields must already be loaded by GetCurrentCarValues or these writes
    /// fail on null.
    /// </summary>
    public static void SetPartColors()
    {
        backBumperMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentRearBumperColor");
        frontBumperMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentFrontBumperColor");
        sidePanelMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSideSkirtsColor");
        wideBodyMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentWideBodyColor");
        doorMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentDoorsColor");
        hoodMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentHoodColor");
        roofMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentRoofColor");
        bagMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentTrunkLidColor");
        spoilerMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSpoilerColor");
        hoodInletMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentHoodInletColor");
        roofScoopMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentRoofScoopColor");
        caliperMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentCaliperColor");


        // The same vinyl texture goes into the overlay slot of the eight main body materials. The
        // spoiler, hood inlet, roof scoop and caliper materials get no vinyl.
        backBumperMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        frontBumperMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        sidePanelMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        wideBodyMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        doorMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        hoodMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        roofMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));
        bagMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("Vinyls/" + currentVinylType + "/" + currentVinylID));

        backBumperMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        frontBumperMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        sidePanelMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        wideBodyMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        doorMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        hoodMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        roofMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));
        bagMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentVinylColor"));

        frontWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentFrontWindowColor");
        sideWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSideWindowColor");
        backWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentBackWindowColor");
        sideBackWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSideWindowColor");

        frontWindowMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentFrontWindowStickerColor"));
        sideWindowMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentFrontWindowStickerColor"));
        backWindowMat.SetColor("_OverlayColor", PlayerPrefsX.GetColor(currentCar + "CurrentFrontWindowStickerColor"));

        frontWindowMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("WindowStickers/" + currentFrontWindowStickerType + "/" + currentFrontWindowStickerID));
        sideWindowMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("WindowStickers/" + currentSideWindowStickerType + "/" + currentSideWindowStickerID));
        backWindowMat.SetTexture("_OverlayMainTex", Resources.Load<Texture2D>("WindowStickers/" + currentBackWindowStickerType + "/" + currentBackWindowStickerID));

        rimMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentRimColor");

        // "Softness" keys feed the Standard shader's _Glossiness and "Metallic" keys feed
        // _Metallic. A missing key reads as 0 for both.
        rimMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentRimSoftness"));
        rimMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentRimMetallic"));

        // The tire-side decal path uses only currentTireSideID, with no type folder.
        tireSideMat.SetTexture("_DecalTex", Resources.Load<Texture2D>("TireSides/" + currentTireSideID));


        backBumperMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentRearBumperSoftness"));
        frontBumperMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentFrontBumperSoftness"));
        sidePanelMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentSideSkirtsSoftness"));
        wideBodyMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentWideBodySoftness"));
        doorMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentDoorsSoftness"));
        hoodMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentHoodSoftness"));
        roofMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentRoofSoftness"));
        bagMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentTrunkLidSoftness"));
        spoilerMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentSpoilerSoftness"));
        hoodInletMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentHoodInletSoftness"));
        roofScoopMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentRoofScoopSoftness"));
        caliperMat.SetFloat("_Glossiness", PlayerPrefs.GetFloat(currentCar + "CurrentCaliperSoftness"));

        backBumperMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentRearBumperMetallic"));
        frontBumperMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentFrontBumperMetallic"));
        sidePanelMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentSideSkirtsMetallic"));
        wideBodyMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentWideBodyMetallic"));
        doorMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentDoorsMetallic"));
        hoodMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentHoodMetallic"));
        roofMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentRoofMetallic"));
        bagMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentTrunkLidMetallic"));
        spoilerMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentSpoilerMetallic"));
        hoodInletMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentHoodInletMetallic"));
        roofScoopMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentRoofScoopMetallic"));
        caliperMat.SetFloat("_Metallic", PlayerPrefs.GetFloat(currentCar + "CurrentCaliperMetallic"));

        // These window assignments run last, so they decide the final window colors. For the back
        // window, the CurrentRearWindowColor key is the one that takes effect.
        frontWindowMat.SetColor("_Color", PlayerPrefsX.GetColor(currentCar + "CurrentFrontWindowColor"));
        backWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentRearWindowColor");
        sideWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSideWindowColor");
        sideBackWindowMat.color = PlayerPrefsX.GetColor(currentCar + "CurrentSideWindowColor");
    }

    /// <summary>
    /// Spawns the gameplay car and caches its components for the rest of the class. rcc_camera must
    /// already exist, because the car is handed to it here.
    /// </summary>
    public static void InstantiateCarPrefab(Transform carPosition)
    {
        // The prefab is looked up as "CarPrefabs/" + ID + "_Car" and placed with identity
        // rotation; CreateCarForGamePlay applies the start rotation later.
        GameObject car = GameObject.Instantiate(Resources.Load<GameObject>("CarPrefabs/" + currentCarID + "_Car"), carPosition.position, Quaternion.identity);

        carObject = car;

        rcc_controller = car.GetComponent<RCC_CarControllerV3>();
        carCollision = car.GetComponent<CarCollision>();
        carKeeper = car.GetComponent<CarKeeper>();

        currentPartKeeperSimple = car.GetComponent<PartKeeperSimple>();

        // Transform.Find returns null if the prefab has no child named "c", which would throw on
        // .gameObject.
        rcc_camera.SetPlayerCar(car.transform.Find("c").gameObject);

        LensFlaresArray lensFlares = car.GetComponent<LensFlaresArray>();

        // All flare groups start switched off; SetActiveLensFlares later turns the brake or
        // reverse group on.
        brakeLensFlares = lensFlares.brakelights;
        brakeLensFlares.SetActive(false);

        backLensFlares = lensFlares.backlights;
        backLensFlares.SetActive(false);

        reverseLensFlares = lensFlares.reverselights;
        reverseLensFlares.SetActive(false);

        indicatorLensFlares = lensFlares.indicators;
        indicatorLensFlares.SetActive(false);

        headLensFlares = lensFlares.headlights;
        headLensFlares.SetActive(false);

        carStartTransform = carPosition;

        // Camera distance is the car's stock view distance times the player's multiplier. A
        // missing multiplier key reads as 0, which gives a distance of 0.
        rcc_camera.TPSDistance = stockCarViewDistance() * PlayerPrefs.GetFloat(currentPlayerName + "CarViewDistanceMultiplier");
    }

    /// <summary>
    /// Spawns the lightweight menu model and points currentPartKeeperSimple at it, so
    /// InstantiateBodyParts attaches the parts there.
    /// </summary>
    public static void InstantiateCarPartsSimple(Transform simplePartPosition)
    {
        carPartsSimple = GameObject.Instantiate(Resources.Load<GameObject>("CarPartsSimple/" + currentCarID + "_PartsSimple"), simplePartPosition.position, Quaternion.identity);
        currentPartKeeperSimple = carPartsSimple.GetComponent<PartKeeperSimple>();
    }

    /// <summary>
    /// Spawns every body part, rim and tire under the anchors of currentPartKeeperSimple. The menu
    /// flag chooses between wiring the driving controller (gameplay) and moving the menu model's
    /// wheel anchors.
    /// </summary>
    public static void InstantiateBodyParts(bool menu)
    {
        currentPartsPosition = currentPartKeeperSimple.partsParentPosition;
        currentWheelPositions = currentPartKeeperSimple.wheelPositions;

        // Each part is placed at the parts parent's pose and parented to it. Resetting localScale
        // to one overrides any scale on the prefab root, so the part follows the parent's scale
        // only.
        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/BackBumpers/" + currentBackBumperID + "_bbp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/FrontBumpers/" + currentFrontBumperID + "_fbp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/Hoods/" + currentHoodID + "_hp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        // The Misc prefab is shared per car and carries the steering wheel and speedometer
        // references.
        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/Misc/Misc"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        // This wiring must run while part still points at the Misc instance, before part is
        // reassigned to the side panels below.
        if (!menu)
        {
            rcc_controller.SteeringWheel = part.GetComponent<MiscPartKeeper>().steeringWheel.transform;
            rcc_controller.speedArrow = part.GetComponent<MiscPartKeeper>().speedometerParent.GetComponent<SpeedometerKeeper>().speedArrow;
            rcc_controller.rpmArrow = part.GetComponent<MiscPartKeeper>().speedometerParent.GetComponent<SpeedometerKeeper>().rpmArrow;
        }

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/SidePanels/" + currentSidePanelID + "_spp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/WideBodies/" + currentWideBodyID + "_wbp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        // Roof scoops load from a path without the car ID and are parented to the car's dedicated
        // roof scoop anchor instead of the general parts parent.
        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/RoofScoops/" + currentRoofScoopID + "_rsp"), currentPartKeeperSimple.roofScoopPosition.position, currentPartKeeperSimple.roofScoopPosition.rotation, currentPartKeeperSimple.roofScoopPosition);
        part.transform.localScale = Vector3.one;

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/Spoilers/" + currentSpoilerID + "_spoilerp"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        part = GameObject.Instantiate(Resources.Load<GameObject>("CarParts/" + currentCarID + "/Windows/WindowsParent"), currentPartsPosition.transform.position, currentPartsPosition.transform.rotation, currentPartsPosition.transform);
        part.transform.localScale = Vector3.one;

        // Odd-index rims are turned 180° about Y relative to even ones, matching the side pairing
        // used for the wide body offset.
        rims[0] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Rims/" + currentRimType + "/" + currentRimID), currentWheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentWheelPositions[0].transform);
        rims[1] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Rims/" + currentRimType + "/" + currentRimID), currentWheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentWheelPositions[1].transform);
        rims[2] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Rims/" + currentRimType + "/" + currentRimID), currentWheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentWheelPositions[2].transform);
        rims[3] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Rims/" + currentRimType + "/" + currentRimID), currentWheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentWheelPositions[3].transform);

        float rimSize = CurrentRimSize(currentTireSizeID);

        // Only Y and Z take the size factor. For example, ID "010" makes each rim 1.24 times
        // taller and deeper but no wider.
        rims[0].transform.localScale = new Vector3(1, rimSize, rimSize);
        rims[1].transform.localScale = new Vector3(1, rimSize, rimSize);
        rims[2].transform.localScale = new Vector3(1, rimSize, rimSize);
        rims[3].transform.localScale = new Vector3(1, rimSize, rimSize);

        // The tire prefab is chosen by tire type and size ID. Its scale stays at one, unlike the
        // rims.
        tires[0] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Tires/" + currentTireType + "/" + currentTireSizeID + "_Tire"), currentWheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentWheelPositions[0].transform);
        tires[1] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Tires/" + currentTireType + "/" + currentTireSizeID + "_Tire"), currentWheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentWheelPositions[1].transform);
        tires[2] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Tires/" + currentTireType + "/" + currentTireSizeID + "_Tire"), currentWheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentWheelPositions[2].transform);
        tires[3] = GameObject.Instantiate(Resources.Load<GameObject>("Wheels/Tires/" + currentTireType + "/" + currentTireSizeID + "_Tire"), currentWheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentWheelPositions[3].transform);

        tires[0].transform.localScale = Vector3.one;
        tires[1].transform.localScale = Vector3.one;
        tires[2].transform.localScale = Vector3.one;
        tires[3].transform.localScale = Vector3.one;

        // A missing width key reads as 0, which gives a zero offset and leaves the wheels where
        // they are.
        float wideBodyWidth = PlayerPrefs.GetFloat(currentCar + "CurrentWideBodyWidth");
        Vector3 offset = new Vector3(wideBodyWidth * widthFactorForWideBodies, 0.0f, 0.0f);

        // The search covers the whole scene, so any caliper-tagged object present counts, not only
        // this car's.
        calipers = GameObject.FindGameObjectsWithTag("caliper");

        if (!menu)
        {
            // The shadow sits 0.05 units above the parts parent and is parented to it.
            GameObject.Instantiate(Resources.Load<GameObject>("CarShadows/" + currentCarID), currentPartsPosition.transform.position + new Vector3(0.0f, 0.05f, 0.0f), currentPartsPosition.transform.rotation, currentPartsPosition.transform);

            // Even-index sides move by −offset and odd by +offset on local X, pushing the wheel
            // colliders outward for a wider body.
            rcc_controller.FrontLeftWheelCollider.transform.localPosition -= offset;
            rcc_controller.FrontRightWheelCollider.transform.localPosition += offset;
            rcc_controller.RearLeftWheelCollider.transform.localPosition -= offset;
            rcc_controller.RearRightWheelCollider.transform.localPosition += offset;

            // Every "diskRim" object in the scene gets the diffuse disk material, not only this
            // car's.
            GameObject[] rimDisks = GameObject.FindGameObjectsWithTag("diskRim");
            for (int i = 0; i < rimDisks.Length; i++)
            {
                rimDisks[i].GetComponent<MeshRenderer>().material = diskMatDiffuse;
            }


            // Calipers are assigned by array index, with a flag saying which side each one sits
            // on.
            rcc_controller.FrontLeftWheelCollider.caliper = calipers[0];
            rcc_controller.FrontLeftWheelCollider.caliperLeft = true;
            rcc_controller.FrontRightWheelCollider.caliper = calipers[1];
            rcc_controller.FrontRightWheelCollider.caliperLeft = false;
            rcc_controller.RearLeftWheelCollider.caliper = calipers[2];
            rcc_controller.RearLeftWheelCollider.caliperLeft = true;
            rcc_controller.RearRightWheelCollider.caliper = calipers[3];
            rcc_controller.RearRightWheelCollider.caliperLeft = false;
        }

        // The menu model has no wheel colliders, so the offset moves the wheel anchors themselves,
        // and the rims and tires follow as their children.
        if (menu)
        {
            GameObject.Instantiate(Resources.Load<GameObject>("CarShadows/" + currentCarID), currentPartKeeperSimple.gameObject.transform.position, Quaternion.identity, currentPartKeeperSimple.gameObject.transform);

            currentWheelPositions[0].transform.localPosition -= offset;
            currentWheelPositions[1].gameObject.transform.localPosition += offset;
            currentWheelPositions[2].gameObject.transform.localPosition -= offset;
            currentWheelPositions[3].gameObject.transform.localPosition += offset;

        }

        // Set only here, after every part has been spawned.
        carInstantiated = true;
    }
    #endregion

    /// <summary>
    /// Fills the three stat bar values. With getRealStockValues false, the working fields are not
    /// reset, so GetPerformanceValues stacks the upgrades onto whatever those fields already hold.
    /// </summary>
    public static void GetNormalizedPerformanceValues(bool getRealStockValues)
    {

        if (getRealStockValues)
        {
            GetStockPerformanceValues();
        }

        GetPerformanceValues();

        // Example with no upgrades, torque 2500, gear delay 0.5 and cap 5000: (0.5 − 0.25 + 0 + 0
        // + 0.05 + 0) / 1.2 = 0.25.
        normalizedAcceleration = (engineTorqueToSet / maxEngineTorque - 0.25f + extraNosToSet / 10f + turboToSet / 10f + (1f - gearDelayToSet) / 10f + transmissionBarMultiplier) / (1f + 0.2f);
        // Example with top speed 300, cap 600, no NOS or turbo and gear delay 0.5: (0.5 − 0.21 +
        // 0.05) / 1.2 ≈ 0.283.
        normalizedTopSpeed = (maxSpeedToSet / maxSpeed - 0.21f + extraNosToSet / 5f + (1f - gearDelayToSet) / 10f + turboToSet / 10f) / (1f + 0.2f);
        // Example: a steer helper of 0.315 gives (0.315 − 0.015) / 1.2 = 0.25.
        normalizedHandling = (steerHelperToSet - 0.015f) / (1f + 0.2f);

        // Electric level 2 multiplies acceleration after the formula, so 0.25 becomes 0.3.
        if (electricLevel == 2)
        {
            normalizedAcceleration = normalizedAcceleration * 1.2f;
        }
    }

    /// <summary>
    /// Applies upgrade levels to the working fields. Torque and top speed move a fraction of the
    /// remaining gap toward their caps (value += (cap − value) / divisor). Gear delay shrinks by a
    /// fraction of itself. NOS and turbo take fixed values.
    /// </summary>
    public static void GetPerformanceValues()
    {
        // The caps are reassigned on every run, so the 5050 set at declaration only matters before
        // the first call.
        maxEngineTorque = 5000f;
        maxSpeed = 600f;

        switch (currentEngineLevel)
        {
            case 1:

                // Example: torque 2000 at engine level 3 gains (5000 − 2000) / 5 = 600, giving
                // 2600. Every divisor is above 1, so a value that starts below the cap stays below
                // it.
                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 7f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 9f + 0f;
                break;
            case 2:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 6f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 7f + 0f;
                break;
            case 3:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 5f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 5f + 0f;
                break;
            case 4:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 4f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 4.3f + 0f;
                break;
            case 5:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 3f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 4f + 0f;
                break;
        }

        // Transmission raises top speed, lowers gear delay and sets the extra acceleration-bar
        // term. Level 0 changes only that term.
        switch (currentTransmissionLevel)
        {
            case 0:

                transmissionBarMultiplier = 0f;
                break;
            case 1:

                // Example: delay 0.5 at transmission level 5 loses half, giving 0.25.
                gearDelayToSet = gearDelayToSet - gearDelayToSet / 7f - 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 11f + 0f;

                transmissionBarMultiplier = 0.03f;
                break;
            case 2:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 6f - 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 10f + 0f;

                transmissionBarMultiplier = 0.04f;
                break;
            case 3:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 5f - 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 9f + 0f;

                transmissionBarMultiplier = 0.06f;
                break;
            case 4:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 3f - 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 8f + 0f;

                transmissionBarMultiplier = 0.065f;
                break;
            case 5:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 2f - 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 7f + 0f;

                transmissionBarMultiplier = 0.07f;
                break;
        }

        // Gear upgrades stack on the delay left by the transmission step. Example: 0.25 at gear
        // level 5 becomes 0.25 − 0.25 / 1.1 ≈ 0.0227. The divisors are all above 1, so the delay
        // stays positive.
        switch (currentGearLevel)
        {
            case 1:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 3f - 0f;
                break;
            case 2:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 2f - 0f;
                break;
            case 3:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 1.7f - 0f;
                break;
            case 4:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 1.3f - 0f;
                break;
            case 5:

                gearDelayToSet = gearDelayToSet - gearDelayToSet / 1.1f - 0f;
                break;
        }

        // NOS and turbo values are assigned outright, not accumulated, so repeated runs give the
        // same result for these two.
        switch (currentNOSLevel)
        {
            case 0:

                extraNosToSet = 0f;
                break;
            case 1:

                extraNosToSet = 0.2f;
                break;
            case 2:

                extraNosToSet = 0.3f;
                break;
            case 3:

                extraNosToSet = 0.5f;
                break;
            case 4:

                extraNosToSet = 0.6f;
                break;
            case 5:

                extraNosToSet = 0.7f;
                break;
        }

        switch (currentTurboLevel)
        {
            case 0:

                turboToSet = 0f;
                break;
            case 1:

                turboToSet = 1f;
                break;
            case 2:

                turboToSet = 1.1f;
                break;
            case 3:

                turboToSet = 1.2f;
                break;
            case 4:

                turboToSet = 1.3f;
                break;
            case 5:

                turboToSet = 1.4f;
                break;
        }

        // The supercharger applies its own gap-closing step after the engine step. Example: 2600
        // at level 2 gains (5000 − 2600) / 7 ≈ 342.9, giving about 2942.9.
        switch (currentSuperchargerLevel)
        {
            case 1:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 8f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 9f + 0f;
                break;
            case 2:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 7f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 8f + 0f;
                break;
            case 3:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 6f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 7f + 0f;
                break;
            case 4:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 5f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 6f + 0f;
                break;
            case 5:

                engineTorqueToSet = engineTorqueToSet + (maxEngineTorque - engineTorqueToSet) / 4f + 0f;
                maxSpeedToSet = maxSpeedToSet + (maxSpeed - maxSpeedToSet) / 5.5f + 0f;
                break;
        }

        // Steering, tires and suspension each move the steer helper toward 1 in turn. Example: 0.3
        // at steering level 5 gains 0.7 / 4 = 0.175, giving 0.475.
        switch (currentSteeringLevel)
        {
            case 1:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 9f;
                break;
            case 2:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 7f;
                break;
            case 3:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 6f;
                break;
            case 4:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 5f;
                break;
            case 5:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 4f;
                break;
        }

        switch (currentTireLevel)
        {
            case 1:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 9f;
                break;
            case 2:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 7f;
                break;
            case 3:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 6f;
                break;
            case 4:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 5.5f;
                break;
            case 5:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 5f;
                break;
        }

        switch (currentSuspensionLevel)
        {
            case 1:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 10f;
                break;
            case 2:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 9f;
                break;
            case 3:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 8f;
                break;
            case 4:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 7f;
                break;
            case 5:

                steerHelperToSet = steerHelperToSet + (1f - steerHelperToSet) / 6f;
                break;
        }
    }

    /// <summary>
    /// Resets torque, top speed, handling and gear delay to the car's stock figures. NOS, turbo and
    /// the transmission term are not reset here; GetPerformanceValues assigns them by level.
    /// </summary>
    public static void GetStockPerformanceValues()
    {
        // currentCar is rebuilt so the stock keys follow the current ID and number even if
        // GetCurrentCarValues has not run since they changed.
        currentCar = currentCarID + currentCarNo;

        engineTorqueToSet = PlayerPrefs.GetFloat(currentCar + "StockTorque");
        maxSpeedToSet = PlayerPrefs.GetFloat(currentCar + "StockTopSpeed");
        steerHelperToSet = PlayerPrefs.GetFloat(currentCar + "StockHandling");
        gearDelayToSet = PlayerPrefs.GetFloat(currentCar + "StockGearDelay");
    }

    /// <summary>
    /// Reloads stock values before applying upgrades, so calling this again gives the same numbers
    /// instead of compounding them. The results are then pushed into the controller and the NOS
    /// button.
    /// </summary>
    public static void SetCarPerformance()
    {
        GetStockPerformanceValues();
        GetPerformanceValues();

        rcc_controller.engineTorque = engineTorqueToSet / 1f;
        // The controller gets top speed divided by 1.2. For example, 360 becomes 300.
        rcc_controller.maxspeed = maxSpeedToSet / 1.2f;
        rcc_controller.steerHelperLinearVelStrength = steerHelperToSet / 1f;
        rcc_controller.gearShiftingDelay = gearDelayToSet;
        NOSButton.extraNos = extraNosToSet;
        rcc_controller.turboLevelMultiplier = turboToSet;

        // The drivetrain depends on the transmission level: 0 is FWD, 1 is RWD and 2 to 5 are AWD.
        // Any other level leaves the controller's existing setting.
        switch (currentTransmissionLevel)
        {
            case 0:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.FWD;
                break;
            case 1:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.RWD;
                break;
            case 2:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD;
                break;
            case 3:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD;
                break;
            case 4:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD;
                break;
            case 5:
                rcc_controller._wheelTypeChoise = RCC_CarControllerV3.WheelType.AWD;
                break;
        }

        // NOS and turbo are only switched on here; a level of 0 leaves whatever flag the prefab
        // already had.
        if (currentNOSLevel > 0)
        {
            rcc_controller.useNOS = true;
        }

        if (currentTurboLevel > 0)
        {
            rcc_controller.useTurbo = true;
        }

        // Higher NOS levels lower consumption and enlarge the tank. For example, level 5 gives
        // consumption 12 and a tank of 300.
        switch (currentNOSLevel)
        {
            case 0:
                rcc_controller.NoSConsumption = 30f;
                maxNosTank = 100f;
                break;
            case 1:
                rcc_controller.NoSConsumption = 30f;
                maxNosTank = 100f;
                break;
            case 2:
                rcc_controller.NoSConsumption = 25f;
                maxNosTank = 100f;
                break;
            case 3:
                rcc_controller.NoSConsumption = 20f;
                maxNosTank = 200f;
                break;
            case 4:
                rcc_controller.NoSConsumption = 15f;
                maxNosTank = 200f;
                break;
            case 5:
                rcc_controller.NoSConsumption = 12f;
                maxNosTank = 300f;
                break;
        }

        // Reads the electric level straight from PlayerPrefs and doubles the already-divided
        // speed. For example, 300 becomes 600.
        if (PlayerPrefs.GetInt(currentCar + "ElectricLevel") == 2)
        {
            rcc_controller.maxspeed = rcc_controller.maxspeed * 2f;
        }

    }

    /// <summary>
    /// Must run before InstantiateCarPrefab, which hands the new car to this camera.
    /// </summary>
    public static void InstantiateRccCamera()
    {
        GameObject cameraObject = GameObject.Instantiate(Resources.Load<GameObject>("RCCCamera"));

        rcc_camera = cameraObject.GetComponent<RCC_Camera>();
    }

    /// <summary>
    /// Writes a red emission whose strength is the argument into the shared brake light asset, so
    /// every renderer using it lights up together.
    /// </summary>
    public static void SetBrakeMaterial(float emmissive)
    {
        brakeLightMat.SetColor("_EmissionColor", new Color(emmissive, 0.0f, 0.0f, 0.0f));
    }

    /// <summary>
    /// The reverse group is cleared first. Moving forward (direction 1) shows the brake group;
    /// moving backward (−1) shows the reverse group and forces the brake group off. Any other
    /// direction leaves the brake group unchanged.
    /// </summary>
    public static void SetActiveLensFlares(bool active)
    {
        if (rcc_controller.direction == 1)
        {
            brakeLensFlares.SetActive(active);
        }
        reverseLensFlares.SetActive(false);
        if (rcc_controller.direction == -1)
        {
            reverseLensFlares.SetActive(active);
            brakeLensFlares.SetActive(false);
        }
    }

    /// <summary>
    /// Stored under a global key, not one prefixed by the player name, so it applies to all players
    /// on the device.
    /// </summary>
    public static void SetControllerType(string controllerType)
    {
        PlayerPrefs.SetString("ControllerType", controllerType);

        GetControllerType();
    }

    public static void GetControllerType()
    {
    }

    /// <summary>
    /// Only raises the controller's repair flag; the controller carries out the repair.
    /// </summary>
    public static void RepairCarBody()
    {
        rcc_controller.repairNow = true;
    }

    /// <summary>
    /// The prefab path comes from the league index. For example, 600 cups gives
    /// "Events/4_EventsParent", spawned at the world origin.
    /// </summary>
    public static void EventParentInstantiate()
    {
        currentEventParent = GameObject.Instantiate(Resources.Load<GameObject>("Events/" + currentEventLevel(currentLeague(currentCup())) + "_EventsParent"), Vector3.zero, Quaternion.identity);
    }

    /// <summary>
    /// Enables the tween and rewinds it so it replays from the start. The object must carry the
    /// component, or GetComponent returns null and the call throws.
    /// </summary>
    public static void AlphaTweener(GameObject objectToTween)
    {
        objectToTween.GetComponent<TweenAlpha>().enabled = true;
        objectToTween.GetComponent<TweenAlpha>().ResetToBeginning();
    }

    public static void PositionTweener(GameObject objectToTween)
    {
        objectToTween.GetComponent<TweenPosition>().enabled = true;
        objectToTween.GetComponent<TweenPosition>().ResetToBeginning();
    }

    public static void ScaleTweener(GameObject objectToTween)
    {
        objectToTween.GetComponent<TweenScale>().enabled = true;
        objectToTween.GetComponent<TweenScale>().ResetToBeginning();
    }

    public static void RotationTweener(GameObject objectToTween)
    {
        objectToTween.GetComponent<TweenRotation>().enabled = true;
        objectToTween.GetComponent<TweenRotation>().ResetToBeginning();
    }

    /// <summary>
    /// Fills the controller's NOS to the capacity chosen by the last SetCarPerformance call.
    /// </summary>
    public static void RefillNOSTank()
    {
        rcc_controller.NoS = maxNosTank;
    }

    /// <summary>
    /// Scales the points by the car multiplier, rounds them and adds them to the stored total. For
    /// example, 100 points with multiplier 1.8 adds 180. The key uses the cached currentPlayerName,
    /// so GetCurrentCarValues must have set it for this to match currentLevelPoint.
    /// </summary>
    public static void AddLevelPoints(float levelPoint)
    {
        float levelPointToAdd = levelPoint * currentLevelPointMultiplier();

        PlayerPrefs.SetInt(currentPlayerName + "LevelPoint", PlayerPrefs.GetInt(currentPlayerName + "LevelPoint") + Mathf.RoundToInt(levelPointToAdd));

    }

    /// <summary>
    /// Point multiplier times a percentage bonus from attraction. For example, multiplier 1.5 and
    /// attraction 20 give 1.5 × 1.2 = 1.8.
    /// </summary>
    public static float currentLevelPointMultiplier()
    {
        return currentCarPointMultiplier() * ((currentCarAttraction() + 100f) / 100f);
    }

    /// <summary>
    /// Cash reward per league index; any index outside 0 to 10 gets 100.
    /// </summary>
    public static int bonusCashForLeague(int leagueNo)
    {
        switch (leagueNo)
        {
            case 0:

                return 100;
            case 1:

                return 500;
            case 2:

                return 1000;
            case 3:

                return 1500;
            case 4:

                return 2400;
            case 5:

                return 3700;
            case 6:

                return 5000;
            case 7:

                return 6500;
            case 8:

                return 8000;
            case 9:

                return 10000;
            case 10:

                return 15000;
        }
        return 100;
    }

    /// <summary>
    /// Reward per league index; any index outside 0 to 10 gets 500.
    /// </summary>
    public static int bonusSPForLeague(int leagueNo)
    {
        switch (leagueNo)
        {
            case 0:

                return 500;
            case 1:

                return 1000;
            case 2:

                return 2000;
            case 3:

                return 3500;
            case 4:

                return 5400;
            case 5:

                return 6700;
            case 6:

                return 8000;
            case 7:

                return 10500;
            case 8:

                return 13000;
            case 9:

                return 20000;
            case 10:

                return 35000;
        }

        return 500;
    }

    /// <summary>
    /// One-time promotion cash per league index; any index outside 0 to 10 gets 500.
    /// </summary>
    public static int bonusCashForLeaguePromotion(int leagueNo)
    {
        switch (leagueNo)
        {
            case 0:

                return 0;
            case 1:

                return 1000;
            case 2:

                return 5000;
            case 3:

                return 10000;
            case 4:

                return 20000;
            case 5:

                return 35000;
            case 6:

                return 50000;
            case 7:

                return 75000;
            case 8:

                return 120000;
            case 9:

                return 200000;
            case 10:

                return 500000;
        }
        return 500;
    }

    /// <summary>
    /// Expected bet is the league index times 100, so it is 0 in the first league.
    /// </summary>
    public static int desiredCashBet()
    {
        return Mathf.RoundToInt(currentEventLevel(currentLeague(currentCup())) * 100f);
    }

    /// <summary>
    /// Heat rises with the bet-to-expected ratio at thresholds 1, 2, 4, 6, 8 and 10. For example, a
    /// bet of 1000 against an expected 400 gives 2.5, which is heat 2. With an expected bet of 0,
    /// the float division gives infinity (heat 6) for a positive bet and NaN (heat 0) for a zero
    /// bet.
    /// </summary>
    public static int currentChallangeHeat(int currentCashBet)
    {
        float factor = (float)currentCashBet / desiredCashBet();
        int heatLevel = 0;

        if (factor < 1f)
        {
            heatLevel = 0;
        }

        if (factor >= 1f)
        {
            heatLevel = 1;
        }

        if (factor >= 2f)
        {
            heatLevel = 2;
        }

        if (factor >= 4f)
        {
            heatLevel = 3;
        }

        if (factor >= 6f)
        {
            heatLevel = 4;
        }

        if (factor >= 8f)
        {
            heatLevel = 5;
        }

        if (factor >= 10f)
        {
            heatLevel = 6;
        }

        return heatLevel;
    }

    public static int currentGearShiftingType()
    {
        return PlayerPrefs.GetInt(currentPlayerName + "CurrentGearShiftingType");
    }

    /// <summary>
    /// Converts minutes to hours and wraps past midnight once. For example, 23.5 plus 90 minutes
    /// gives 25, then 1. An advance of more than a day can leave the value at 24 or above, and
    /// negative steps are not wrapped.
    /// </summary>
    public static void UpdateGameHour(float timeMinutes)
    {
        theGameHour = theGameHour + (timeMinutes / 60);

        if (theGameHour >= 24)
        {
            theGameHour = theGameHour - 24;
        }
    }

}
