/*
 * Runs the car tuning shop. Awake spawns the current car's part keeper, instantiates every
 * body-part, rim and tire variant under its anchor, and shows only the installed ones. The player
 * then moves through states held in currentOperationType: category row, sub-menu or selector, and
 * previewing. SelectButton prepares a selector, SelectorArrow steps currentArrayNumber by
 * currentDirection and previews, AskConfirmation checks cash, and ApplyChanges writes the choice
 * and balance to PlayerPrefs. GoBack unwinds one state and restores the installed parts. The
 * static TheManager supplies the car's IDs, materials and levels, and previews overwrite these
 * until they are reloaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps all tuning-shop state in fields, and its methods pass work to each other through them.
/// SelectButton prepares an array and an index, SelectorArrow moves the index, AskConfirmation and
/// ApplyChanges use the price and the index, and GoBack with its helpers undoes previews. Inspector
/// references are used without null checks, so each public object, label and button must be
/// assigned in the scene.
/// </summary>
public class TuningManager : MonoBehaviour
{
    /// <summary>
    /// Camera body that TweenCamera, the Open methods and GoBackApply move in local space. Each
    /// target is a position relative to its parent, not to the world.
    /// </summary>
    public GameObject cameraObject;
    /// <summary>
    /// Pivot the camera orbits. Its rotation sets the viewing angle around the car, and
    /// cameraObject's local offset sets the distance and height from it.
    /// </summary>
    public GameObject cameraCenter;
    public Camera mainCamera;
    /// <summary>
    /// Pushed back 0.4 units along local z in Awake on screens whose aspect ratio is 1.5 or less.
    /// </summary>
    public GameObject screenRatioPivot;
    /// <summary>
    /// Only its position is used, as the spawn point of the car's part keeper in Awake.
    /// </summary>
    public GameObject partsPosition;
    /// <summary>
    /// Taken from the part keeper in Awake. Every bumper, hood, side panel, wide body, spoiler,
    /// misc and windows instance is parented here, at its position and with identity rotation.
    /// </summary>
    GameObject partsPivot;
    /// <summary>
    /// Static, so it refers to the keeper spawned by the last TuningManager that ran Awake. Its
    /// wheelPositions array must hold four entries: indices 0 and 2 take the unrotated rims, and 1
    /// and 3 take the rims turned 180 degrees.
    /// </summary>
    public static PartKeeperSimple currentPartKeeper;
    /// <summary>
    /// Scene instance of the part keeper prefab. The car shadow is parented to it.
    /// </summary>
    public static GameObject currentPartKeeperObject;
    [HideInInspector]
    public GameObject[] rimKeepers = new GameObject[4];
    [HideInInspector]
    public GameObject[] tireKeepers = new GameObject[4];

    public static RimKeeper currentRimKeeper;

    /// <summary>
    /// Each stock array has exactly one slot, so it can stand in for a rim family in the
    /// showingRims aliases. With a stock rim installed, index 0 is the only valid index.
    /// </summary>
    GameObject[] stockRimFL = new GameObject[1];
    GameObject[] stockRimFR = new GameObject[1];
    GameObject[] stockRimRL = new GameObject[1];
    GameObject[] stockRimRR = new GameObject[1];

    /// <summary>
    /// Parallel to tires and the tires instance arrays. Entry i is the partNo of tire prefab i,
    /// which SetRimSize compares with the requested size ID.
    /// </summary>
    string[] tireIDs;
    /// <summary>
    /// Scratch references reused by InstantiateRims. Each family loop allocates fresh arrays
    /// through them and then hands those arrays to the family fields, so no two families share an
    /// array.
    /// </summary>
    GameObject[] rimsFL;
    GameObject[] rimsFR;
    GameObject[] rimsRL;
    GameObject[] rimsRR;
    /// <summary>
    /// Aliases to one rim family's four per-wheel arrays. InstantiateRims, SelectButton and
    /// GoBackApply repoint them; SetRimSize, UpdateShowingRim and the rim preview code index into
    /// them. They must therefore point at a family long enough for currentArrayNumber.
    /// </summary>
    GameObject[] showingRimsFL;
    GameObject[] showingRimsFR;
    GameObject[] showingRimsRL;
    GameObject[] showingRimsRR;

    /// <summary>
    /// Per-wheel instance arrays for each rim family, built once in InstantiateRims. Index i in
    /// each of a family's four arrays comes from the same prefab, so one index selects a matching
    /// set of four rims.
    /// </summary>
    GameObject[] standardRimsFL;
    GameObject[] standardRimsFR;
    GameObject[] standardRimsRL;
    GameObject[] standardRimsRR;

    GameObject[] racingRimsFL;
    GameObject[] racingRimsFR;
    GameObject[] racingRimsRL;
    GameObject[] racingRimsRR;

    GameObject[] classicRimsFL;
    GameObject[] classicRimsFR;
    GameObject[] classicRimsRL;
    GameObject[] classicRimsRR;

    GameObject[] futuristicRimsFL;
    GameObject[] futuristicRimsFR;
    GameObject[] futuristicRimsRL;
    GameObject[] futuristicRimsRR;

    GameObject[] deepRimsFL;
    GameObject[] deepRimsFR;
    GameObject[] deepRimsRL;
    GameObject[] deepRimsRR;

    /// <summary>
    /// Four instances per tire prefab, one per wheel. SetRimSize keeps only the entries whose ID
    /// matches the chosen size active.
    /// </summary>
    GameObject[] tiresFL;
    GameObject[] tiresFR;
    GameObject[] tiresRL;
    GameObject[] tiresRR;

    /// <summary>
    /// After Awake these body-part arrays hold scene instances, not prefabs, in the order
    /// Resources.LoadAll returned them. That order is the selector order and the meaning of
    /// currentArrayNumber.
    /// </summary>
    [HideInInspector]
    public GameObject[] backBumpers;

    [HideInInspector]
    public GameObject[] frontBumpers;

    [HideInInspector]
    public GameObject[] hoods;

    [HideInInspector]
    public GameObject misc;

    [HideInInspector]
    public GameObject[] sidePanels;

    [HideInInspector]
    public GameObject[] wideBodies;

    [HideInInspector]
    public GameObject windowsParent;

    [HideInInspector]
    public GameObject[] tires;

    [HideInInspector]
    public GameObject[] roofScoops;

    [HideInInspector]
    public GameObject[] spoilers;

    [HideInInspector]
    public string[] rimIDs;

    /// <summary>
    /// Loop counter shared by nearly every loop in the class. A method that loops with it must not
    /// be called from inside another loop over it, or the outer loop's position is overwritten.
    /// </summary>
    int i;
    /// <summary>
    /// Index of the item being previewed in the open selector. It points into currentShowingArray
    /// for body parts and rims, into currentShowingTextures for vinyls, or into packageObjects for
    /// performance, where 0 is the installed level.
    /// </summary>
    [HideInInspector]
    public int currentArrayNumber;

    /// <summary>
    /// Step last applied by SelectorArrow. UpdateShowingPart and UpdateShowingRim treat
    /// currentArrayNumber minus this value as the item to hide, so it must equal the step that was
    /// just added.
    /// </summary>
    [HideInInspector]
    public int currentDirection;

    /// <summary>
    /// Button label of the item chosen in SelectButton, such as REAR BUMPERS or ENGINE.
    /// SelectorArrow, ApplyChanges and GoBackApply branch on this string, so button names must
    /// match these literals exactly.
    /// </summary>
    [HideInInspector]
    public string currentPartsName;

    [HideInInspector]
    public string currentPartNameToShow;

    /// <summary>
    /// Index of the focused button in currentShowingButtons. SetPartName, SetActiveButtons and
    /// DisableUpperArrows all read it.
    /// </summary>
    [HideInInspector]
    public int currentBodyButtonNumber;

    /// <summary>
    /// Array the body-part or rim selector steps through. For rim families it holds the prefab
    /// array, whose PartProperties supply IDs and prices, while the per-wheel instance arrays are
    /// what become visible.
    /// </summary>
    GameObject[] currentShowingArray;

    /// <summary>
    /// Vinyl textures of the chosen category. Each category array below is loaded from Resources on
    /// first use and reused for the rest of the scene.
    /// </summary>
    Texture2D[] currentShowingTextures;
    Texture2D[] racingVinyls;
    Texture2D[] paintableVinyls;
    Texture2D[] flameVinyls;
    Texture2D[] legendaryVinyls;
    Texture2D[] futuristicVinyls;

    /// <summary>
    /// Parent of the button row now shown. It is swapped with previousShowingParent when a sub-menu
    /// such as RIMS or VINYLS is entered and left.
    /// </summary>
    [HideInInspector]
    public GameObject currentShowingButtonsParent;

    /// <summary>
    /// Each parent pairs with the button array of the same name below. SelectButton and the Open
    /// methods activate a parent and point currentShowingButtons at the matching array.
    /// </summary>
    public GameObject bodyPartButtonsParent;
    public GameObject rimButtonsParent;
    public GameObject visualMainButtonsParent;
    public GameObject bodyPaintingButtonsParent;
    public GameObject vinylButtonsParent;
    public GameObject wheelPaintingButtonsParent;
    public GameObject windowsButtonsParent;
    public GameObject metalPlatingButtonsParent;
    public GameObject performanceButtonsParent;

    [HideInInspector]
    public GameObject[] currentShowingButtons;

    /// <summary>
    /// Button arrays must follow the order of the children their scroll view centres on. Index 0 is
    /// centred on opening, and currentBodyButtonNumber indexes them.
    /// </summary>
    public GameObject[] bodyPartButtons;
    public GameObject[] rimButtons;
    public GameObject[] visualMainButtons;
    public GameObject[] bodyPaintingButtons;
    public GameObject[] vinylButtons;
    public GameObject[] wheelPaintingButtons;
    public GameObject[] windowsButtons;
    public GameObject[] metalPlatingButtons;
    public GameObject[] performanceButtons;

    /// <summary>
    /// Disabled at either end of the button row by DisableUpperArrows, and disabled outright
    /// whenever an item selector opens.
    /// </summary>
    public UIButton bodyPartsLeftArrow;

    public UIButton bodyPartsRightArrow;

    /// <summary>
    /// Shows the partsNameLocal of the focused button, written by SetPartName.
    /// </summary>
    public UILabel partNameLabel;

    /// <summary>
    /// Prefab cloned once per selectable item as a position marker in the selector column.
    /// </summary>
    public GameObject selectorDot;
    /// <summary>
    /// PartButtonSprite switches these three sprites between the browsing look and the selected
    /// look.
    /// </summary>
    public GameObject PartButtonSpriteOne;
    public GameObject PartButtonSpriteTwo;
    public GameObject PartButtonSpriteDark;

    /// <summary>
    /// mainParent is the front garage screen and tuningParent the category screen; the Open methods
    /// and OpenMain swap between them.
    /// </summary>
    public GameObject mainParent;
    public GameObject tuningParent;
    public GameObject tuningStructureParent;

    /// <summary>
    /// Shown while a body-part or vinyl selector is open, and hidden again by GoBackApply.
    /// </summary>
    public GameObject selectorDotsParent;

    /// <summary>
    /// Container the selector dots are cloned into. Its local y is set to currentArrayNumber times
    /// dotDistance so the selected dot sits at the container's origin.
    /// </summary>
    [HideInInspector]
    public GameObject partSelectorDots;

    /// <summary>
    /// Confirmation panel whose yes and no buttons AskConfirmation slides in and
    /// DisableConfirmation slides out.
    /// </summary>
    public GameObject confirmParent;

    public GameObject upperButtonsParent;

    /// <summary>
    /// Vertical spacing of selector dots in UI units. Dot i sits at y = -80i and the container
    /// moves to +80 times the index, so for index 3 the dot at -240 lands at 0.
    /// </summary>
    int dotDistance = 80;

    /// <summary>
    /// Index of the item that was installed when the selector opened. SelectorArrow compares
    /// against it to choose between the INSTALLED badge and the install button. Vinyl selectors set
    /// it to -1000, so nothing matches unless the installed vinyl is in the list.
    /// </summary>
    int currentArrayNumberToRemember;

    public GameObject selectButton;

    /// <summary>
    /// Install button and its label. The Open methods relabel it INSTALL or PAINT, and in
    /// performance mode SelectorArrow disables it for locked packages.
    /// </summary>
    public GameObject installButton;
    public UILabel installButtonLabel;

    /// <summary>
    /// Badge shown instead of the install button when the previewed item equals the installed one.
    /// </summary>
    public GameObject installedSprite;
    public UILabel installedSpriteLabel;

    /// <summary>
    /// Vertical selector arrows. DisableSelectorArrow enables or disables them from the index and
    /// the length of the active list.
    /// </summary>
    public UIButton selectorUpArrow;
    public UIButton selectorDownArrow;
    /// <summary>
    /// Its alpha is 0.4 while an item selector is open and 0.7 after GoBackApply.
    /// </summary>
    public UISprite upperBackground;

    [HideInInspector]
    public UICenterOnChild centerOnChild;

    public GameObject yesButton;
    public GameObject noButton;

    /// <summary>
    /// BodyParts, Visual or Performance, set by the Open methods. It picks the branch taken in
    /// SelectButton, SelectorArrow, DisableSelectorArrow, AskConfirmation and ApplyChanges.
    /// </summary>
    [HideInInspector]
    public string currentTuningType;

    /// <summary>
    /// Cash balance read in AskConfirmation. ApplyChanges subtracts currentPrice from this copy
    /// rather than reading the stored balance again, so AskConfirmation must run first.
    /// </summary>
    int currentCash;

    /// <summary>
    /// PartProperties of the body part being confirmed, fetched in AskConfirmation to price it.
    /// </summary>
    PartProperties partProperties;

    /// <summary>
    /// Price of the pending purchase. Body parts recompute it in AskConfirmation, paint and metal
    /// items set it in SelectButton, and performance packages set it in SelectorArrow from the
    /// price tables.
    /// </summary>
    public int currentPrice;

    /// <summary>
    /// Popup shown by AskConfirmation when currentCash is below currentPrice.
    /// </summary>
    public GameObject notEnoughCashParent;

    /// <summary>
    /// Main-screen balances, refreshed by UpdateMainLabels from PlayerPrefs.
    /// </summary>
    public UILabel mainCashLabel;

    public UILabel mainSpLabel;

    public UILabel mainDiamondLabel;

    public UILabel mainKMLabel;

    /// <summary>
    /// State of the menu flow. selectingMain means browsing a category row, selectingAlt means a
    /// sub-menu or item selector is being opened or is open, and installing means an item is being
    /// previewed. SelectButton advances it and GoBack walks it back.
    /// </summary>
    string currentOperationType;

    /// <summary>
    /// Button parent saved when a sub-menu is entered; together with the two fields below, it lets
    /// GoBackAlt return to the exact previous row and button.
    /// </summary>
    GameObject previousShowingParent;

    /// <summary>
    /// Button array of the row that was showing before the sub-menu opened.
    /// </summary>
    GameObject[] previousShowingButtons;

    /// <summary>
    /// Focused button index saved by SelectButton when opening a sub-menu, restored into
    /// currentBodyButtonNumber by GoBackAlt.
    /// </summary>
    int previousButtonNumber;

    /// <summary>
    /// Scroll view of the category buttons. SelectButton and GoBack set its panel alpha to 0 before
    /// a transition, and AlphaTweener fades it in again.
    /// </summary>
    public GameObject allButtonsScrollObject;

    /// <summary>
    /// Cash shown on the tuning screen, refreshed when a category opens and after each purchase.
    /// </summary>
    public UILabel cashLabel;
    /// <summary>
    /// Price of the previewed item and its container. The container is hidden when the previewed
    /// item is already installed.
    /// </summary>
    public UILabel costLabel;
    public GameObject costParent;

    /// <summary>
    /// Main-screen category sprites, 250 units apart. UpdateButtonPosition scrolls
    /// buttonSpriteParent so the chosen sprite is centred.
    /// </summary>
    public GameObject[] buttonSprites;

    public GameObject buttonSpriteParent;

    /// <summary>
    /// Category name of the centred main-screen button: BODY PARTS, VISUAL or PERFORMANCE.
    /// ClickedCenterButton opens the matching screen.
    /// </summary>
    string currentButtonName;

    public UILabel buttonNameLabel;

    /// <summary>
    /// Index of the centred main-screen button. UpdateButtonPosition steps it by
    /// currentDirectionMain.
    /// </summary>
    int currentButtonNumber;

    /// <summary>
    /// Main-screen arrows, disabled at either end of buttonSprites by DisableArrowsMain.
    /// </summary>
    public UIButton rightArrow;

    public UIButton leftArrow;

    public GameObject mainButtonsParent;

    public GameObject mainButtonsPivot;

    /// <summary>
    /// Sprite shown after the centred button is pressed, hidden again by OpenMain.
    /// </summary>
    public GameObject clickedSprite;

    /// <summary>
    /// Step for the main-screen row, set before UpdateButtonPosition is called. The previous button
    /// is taken to be at currentButtonNumber minus this value.
    /// </summary>
    [HideInInspector]
    public int currentDirectionMain;

    /// <summary>
    /// Colour picker panel, visible for paint, window tint and non-zero vinyl choices.
    /// </summary>
    public GameObject colorSetterParent;

    /// <summary>
    /// Colour picker logic. SelectButton loads its painting type, target material, colour, softness
    /// and metallic values, and ApplyChanges saves them back.
    /// </summary>
    public TuningColorSetter tuningColorSetter;

    /// <summary>
    /// Rim prefabs per family as loaded from Resources. Their PartProperties supply IDs and prices;
    /// the visible instances live in the per-wheel arrays.
    /// </summary>
    GameObject stockRim;
    GameObject[] standardRims;
    GameObject[] racingRims;
    GameObject[] deepRims;
    GameObject[] futuristicRims;
    GameObject[] classicRims;

    /// <summary>
    /// Set to Vinyls by the vinyl selectors. UpdateShowingTexture does nothing for any other value.
    /// </summary>
    string currentTextureSelectingType;
    float defaultPosX;
    /// <summary>
    /// Width of the previewed wide body, set by UpdateShowingPart.
    /// </summary>
    float currentWideBodyWidth;
    /// <summary>
    /// Family of the rim list being browsed, using the same names as TheManager.currentRimType.
    /// Comparing the two tells whether the previewed rim can be the installed one.
    /// </summary>
    string selectedRimType;
    /// <summary>
    /// Tire size ID last applied by SetRimSize. ApplyChanges saves it with a rim purchase.
    /// </summary>
    string selectedTireSizeID;
    /// <summary>
    /// True while a rim family selector is open. It switches SelectorArrow to UpdateShowingRim and
    /// GoBackApply to the rim restore path, and GoBack clears it when leaving the installing state.
    /// </summary>
    bool rimEditing;
    /// <summary>
    /// Index of the rim shown in the current showingRims family. SelectButton hides this entry
    /// before it swaps families.
    /// </summary>
    int currentRimArrayNumber;
    int currentTireSizeArrayNumber;
    /// <summary>
    /// Local x of wheel position 0 for the installed wide body. GoBackApply moves every wheel back
    /// by the difference between this value and the previewed position.
    /// </summary>
    float installedWheelWidthX;

    /// <summary>
    /// Bars scaled on x by normalized performance values. The plain bars show the installed level
    /// and the delta bars show the previewed level.
    /// </summary>
    public GameObject accelerationBar;
    public GameObject topSpeedBar;
    public GameObject handlingBar;

    public GameObject accelerationDeltaBar;
    public GameObject topSpeedDeltaBar;
    public GameObject handlingDeltaBar;
    /// <summary>
    /// Anchor taken from the part keeper. Roof scoop instances are parented to it with its position
    /// and rotation.
    /// </summary>
    Transform roofScoopPosition;

    /// <summary>
    /// Performance info panel with locked and unlocked variants. SelectorArrow shows the locked
    /// one, with the required league, when the previewed package is above the player's level.
    /// </summary>
    public GameObject performanceInfoParent;
    public GameObject performanceLockedInfoParent;
    public GameObject performanceUnlockedInfoParent;
    public UILabel performancePackNameLabel;
    public UISprite performanceRequiredLeagueIcon;
    public UILabel performanceRequiredLevelLabel;
    public GameObject performancePackZeroParent;
    public GameObject performancePackOneParent;
    public GameObject performancePackTwoParent;
    public GameObject performancePackThreeParent;

    /// <summary>
    /// Package selector column. Its boxes parent moves by packageDistance per step so the chosen
    /// package stays in the frame.
    /// </summary>
    public GameObject performanceSelectorParent;
    public GameObject performanceSelectorBoxesParent;

    /// <summary>
    /// Absolute package level being previewed: the selector index plus selectedPerformanceLevel.
    /// With level 2 installed and index 1, it is 3.
    /// </summary>
    int adjustedPerformanceArrayNumber;

    /// <summary>
    /// Container the package rows are cloned into, each row packageDistance below the one before.
    /// </summary>
    public GameObject selectorPackagesParent;

    public float packageDistance;

    PerformancePackageProperties perfPackageProperties;

    /// <summary>
    /// Package rows built by SelectButton for a performance item. It starts empty, so the destroy
    /// pass at the top of SelectButton has nothing to remove on its first run.
    /// </summary>
    GameObject[] packageObjects = new GameObject[0];

    /// <summary>
    /// Price for each absolute level 0 to 5, indexed by adjustedPerformanceArrayNumber, so level 0
    /// costs 0. An engine at level 2 previewing level 4 costs enginePrices[4] = 21000. Each table
    /// has exactly six entries.
    /// </summary>
    int[] enginePrices = new int[6] { 0, 500, 2500, 7000, 21000, 50000 };
    int[] transmissionPrices = new int[6] { 0, 400, 2000, 9000, 11000, 20000 };
    int[] gearboxPrices = new int[6] { 0, 300, 1000, 2000, 4500, 12000 };
    int[] nitroPrices = new int[6] { 0, 1000, 6000, 20000, 57000, 100000 };
    int[] turbochargerPrices = new int[6] { 0, 400, 2100, 5000, 10000, 30000 };
    int[] superchargerPrices = new int[6] { 0, 500, 3000, 10000, 20000, 40000 };
    int[] steeringSystemPrices = new int[6] { 0, 400, 1700, 5000, 9000, 35000 };
    int[] tirePrices = new int[6] { 0, 500, 900, 2200, 5000, 9000 };
    int[] suspensionPrices = new int[6] { 0, 300, 1000, 3000, 8000, 25000 };

    /// <summary>
    /// Installed level of the performance item when its selector opened. The package list starts at
    /// this level.
    /// </summary>
    int selectedPerformanceLevel;

    public UILabel packageDetailsLabelOne;
    public UILabel packageDetailsLabelTwo;
    public UILabel packageDetailsLabelThree;

    /// <summary>
    /// Total number of package levels. SelectButton builds packageCount minus the installed level
    /// rows, one per level from the installed one upward.
    /// </summary>
    public int packageCount;

    /// <summary>
    /// Arrows for the package column, disabled at its ends by DisableSelectorArrow.
    /// </summary>
    public UIButton packageSelectorUpArrow;
    public UIButton packageSelectorDownArrow;

    /// <summary>
    /// Stock level of the chosen performance item, copied from TheManager.
    /// </summary>
    int selectedStockLevel;

    /// <summary>
    /// Window tint slider. SelectButton sets it to 1.1 times the alpha of the stored window colour.
    /// </summary>
    public GameObject windowTintSlider;

    /// <summary>
    /// Softness slider and its percentage labels. SelectButton maps a stored softness s to the
    /// slider value (s - 0.75) * 4.
    /// </summary>
    public GameObject softnessSlider;
    public SliderPercentage softnessPercentage;
    public SliderPercentage windowTintPercentage;

    /// <summary>
    /// Full-screen fader activated in Awake and destroyed by DisableFader.
    /// </summary>
    public GameObject startFader;
    public GameObject metallicParent;

    string visualType;
    /// <summary>
    /// Base price of a metal plating item. It becomes currentPrice through TheManager.paintPrice
    /// once a METAL branch has run.
    /// </summary>
    public int currentMetalPrice;

    /// <summary>
    /// Factor from the stored distance in kilometres to the display unit: 1 for KM, 0.621371 for
    /// Mile. It stays 0 when the stored unit is neither.
    /// </summary>
    float mileMultiplier;
    /// <summary>
    /// Scaled by ScaleTweener when the not-enough-cash popup appears.
    /// </summary>
    public GameObject notEnoughCashPivot;

    /// <summary>
    /// Rim size step from 0 to 6. getTireSizeID maps it to a tire ID, and the slider shows it as a
    /// fraction of 6.
    /// </summary>
    int currentRimSizeLevel;
    public UISlider rimSizeBar;
    /// <summary>
    /// Rim size controls, shown while a rim family selector is open.
    /// </summary>
    public GameObject rimSizeSetterParent;
    public UIButton largerRimButton;
    public UIButton smallerRimButton;

    /// <summary>
    /// Selector dots currently in the scene. The field is static and starts empty, so SelectButton
    /// can destroy the previous set before building a new one.
    /// </summary>
    public static GameObject[] selectorDots = new GameObject[0];

    /// <summary>
    /// Number of times this player opened the shop before this visit. A value of 0 turns on the
    /// advisor arrows and the delayed removal of the swipe hint.
    /// </summary>
    int tuningOpened;

    /// <summary>
    /// Advisor arrows, each hidden by the first action it points at.
    /// </summary>
    public GameObject mainAdvisorArrow;
    public GameObject selectAdvisorArrow;
    public GameObject selectedAdvisorArrow;
    public GameObject installAdvisorArrow;
    /// <summary>
    /// Camera-rotate control, hidden while an item selector is open and on the main screen.
    /// </summary>
    public GameObject cameraRotateButtonObject;
    public GameObject lookButtonObject;

    /// <summary>
    /// Pivot rotated by the player's swipe. SelectButton and OpenMain tween it back to zero, and
    /// its reset flag is set when a selector opens or closes.
    /// </summary>
    public GameObject cameraRotatePivot;

    public GameObject swipeAdvisorParent;

    /// <summary>
    /// Sources for install sounds and UI clicks. Clips are played with PlayOneShot, so overlapping
    /// sounds do not cut each other off.
    /// </summary>
    public AudioSource installPartAudioSource;
    public AudioSource clickAudioSource;

    public AudioClip bodyPartsSelectorClip;
    public AudioClip visualSelectorClip;
    public AudioClip visualPaintClip;
    public AudioClip generalClickClip;
    /// <summary>
    /// Install sounds loaded in Awake. ApplyChanges plays a random one, so the folder must contain
    /// at least one clip.
    /// </summary>
    AudioClip[] installPartClips;

    /// <summary>
    /// Sky component. Its cycle hour is copied from TheManager in Awake and back to TheManager
    /// every frame in Update.
    /// </summary>
    public TOD_Sky todSky;
    /// <summary>
    /// Intro and loop clips that PlayLoop plays in sequence on the same source.
    /// </summary>
    public AudioClip intro;
    public AudioClip loop;
    public AudioSource backgroundMusicSource;
    /// <summary>
    /// Extra light that Update enables during night hours.
    /// </summary>
    public GameObject secondaryLight;

    /// <summary>
    /// Builds the whole scene before the first frame. It spawns the car, instantiates every part
    /// variant with only the installed ones visible, creates the wheels and sets their size and
    /// width, then restores colours and the main labels. TheManager.GetCurrentCarValues must run
    /// before the ID comparisons below, because those comparisons read the IDs it loads.
    /// </summary>
    void Awake()
    {
        startFader.SetActive(true);

        // An aspect of 1.5 or less covers 3:2 screens (1.5) and 4:3 screens (about 1.33). A 16:9
        // screen, at about 1.78, keeps the default position.
        if (mainCamera.aspect <= 1.5f)
        {
            screenRatioPivot.transform.localPosition += new Vector3(0, 0, -0.4f);
        }

        // Starts the sky at the hour kept in TheManager, so the time of day carries over from the
        // previous scene.
        todSky.Cycle.Hour = TheManager.theGameHour;

        TheManager.GetCurrentCarValues(true);

        TheManager.GetStockPerformanceValues();

        // The visit counter is read and then incremented, so tuningOpened holds the count from
        // before this visit and is 0 only the first time.
        tuningOpened = PlayerPrefs.GetInt(TheManager.currentPlayerName + "TuningShopOpenedCount");

        PlayerPrefs.SetInt(TheManager.currentPlayerName + "TuningShopOpenedCount", tuningOpened + 1);

        if(tuningOpened == 0)
        {
            mainAdvisorArrow.SetActive(true);
            selectAdvisorArrow.SetActive(true);
            selectedAdvisorArrow.SetActive(true);
            installAdvisorArrow.SetActive(true);
            swipeAdvisorParent.SetActive(true);
        }

        // Spawns the car's part keeper from Resources. The prefab name is the car ID with a
        // _PartsSimple suffix, and Resources.Load returns null when no such prefab exists.
        currentPartKeeperObject = Instantiate(Resources.Load<GameObject>("CarPartsSimple/" + TheManager.currentCarID + "_PartsSimple"), partsPosition.transform.position, Quaternion.identity);

        currentPartKeeper = currentPartKeeperObject.GetComponent<PartKeeperSimple>();

        partsPivot = currentPartKeeper.partsParentPosition;

        roofScoopPosition = currentPartKeeper.roofScoopPosition;

        // Every part category follows the same pattern. LoadAll returns prefabs, the loop replaces
        // each entry with its instance under partsPivot, and each instance whose partNo differs
        // from the installed ID is hidden. If no partNo matches, the category shows nothing.
        backBumpers = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/BackBumpers/");

        for (i = 0; i < backBumpers.Length; ++i)
        {
            // Instantiate with a parent places the copy at the given world position with identity
            // rotation. The prefab reference in the array is overwritten by the instance.
            backBumpers[i] = Instantiate(backBumpers[i], partsPivot.transform.position, Quaternion.identity,partsPivot.transform);
            if (backBumpers[i].GetComponent<PartProperties>().partNo != TheManager.currentBackBumperID)
            {
                backBumpers[i].SetActive(false);
            }
        }

        frontBumpers = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/FrontBumpers/");

        for (i = 0; i < frontBumpers.Length; ++i)
        {
            frontBumpers[i] = Instantiate(frontBumpers[i], partsPivot.transform.position, Quaternion.identity, partsPivot.transform);
            if (frontBumpers[i].GetComponent<PartProperties>().partNo != TheManager.currentFrontBumperID)
            {
                frontBumpers[i].SetActive(false);
            }
        }

        hoods = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/Hoods/");

        for (i = 0; i < hoods.Length; ++i)
        {
            hoods[i] = Instantiate(hoods[i], partsPivot.transform.position, Quaternion.identity, partsPivot.transform);
            if (hoods[i].GetComponent<PartProperties>().partNo != TheManager.currentHoodID)
            {
                hoods[i].SetActive(false);
            }
        }

        // The misc instance is not stored, so nothing in this class switches it later.
        Instantiate(Resources.Load<GameObject>("CarParts/" + TheManager.currentCarID + "/Misc/Misc"), partsPivot.transform.position, Quaternion.identity, partsPivot.transform);

        sidePanels = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/SidePanels/");

        for (i = 0; i < sidePanels.Length; ++i)
        {
            sidePanels[i] = Instantiate(sidePanels[i], partsPivot.transform.position, Quaternion.identity, partsPivot.transform);
            if (sidePanels[i].GetComponent<PartProperties>().partNo != TheManager.currentSidePanelID)
            {
                sidePanels[i].SetActive(false);
            }
        }

        wideBodies = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/WideBodies/");

        for (i = 0; i < wideBodies.Length; ++i)
        {
            wideBodies[i] = Instantiate(wideBodies[i], partsPivot.transform.position, Quaternion.identity, partsPivot.transform);
            if (wideBodies[i].GetComponent<PartProperties>().partNo != TheManager.currentWideBodyID)
            {
                wideBodies[i].SetActive(false);
            }
        }

        // Roof scoops load from one folder shared by all cars and sit on the keeper's roof anchor.
        // Their local scale is reset to one so each takes the anchor's scale.
        roofScoops = Resources.LoadAll<GameObject>("CarParts/RoofScoops/");

        for (i = 0; i < roofScoops.Length; ++i)
        {
            roofScoops[i] = Instantiate(roofScoops[i], roofScoopPosition.position, roofScoopPosition.rotation, roofScoopPosition);
            roofScoops[i].transform.localScale = Vector3.one;
            if (roofScoops[i].GetComponent<PartProperties>().partNo != TheManager.currentRoofScoopID)
            {
                roofScoops[i].SetActive(false);
            }
        }

        spoilers = Resources.LoadAll<GameObject>("CarParts/" + TheManager.currentCarID + "/Spoilers/");

        for (i = 0; i < spoilers.Length; ++i)
        {
            spoilers[i] = Instantiate(spoilers[i], partsPivot.transform.position, Quaternion.identity, partsPivot.transform);
            if (spoilers[i].GetComponent<PartProperties>().partNo != TheManager.currentSpoilerID)
            {
                spoilers[i].SetActive(false);
            }
        }

        // Windows are a single object, kept in a public field.
        windowsParent = Instantiate(Resources.Load<GameObject>("CarParts/" + TheManager.currentCarID + "/Windows/WindowsParent"), partsPivot.transform.position, Quaternion.identity, partsPivot.transform);

        windowsParent.SetActive(true);

        // The shadow is parented to the keeper root rather than to partsPivot.
        Instantiate(Resources.Load<GameObject>("CarShadows/" + TheManager.currentCarID), currentPartKeeperObject.transform.position, Quaternion.identity, currentPartKeeperObject.transform);

        // Order matters here. InstantiateRims sets the showingRims aliases and InstantiateTires
        // fills tireIDs, and SetRimSize reads both to scale the rims and pick the tire.
        InstantiateRims();

        InstantiateTires();

        SetRimSize(TheManager.currentTireSizeID);

        DisableUpperArrows();

        DisableArrowsMain();

        // The main row starts on BODY PARTS, matching currentButtonNumber 0.
        currentButtonName = "BODY PARTS";

        // The installed wide body's width is applied once, as an offset from the prefab's wheel
        // positions. With a width of 0.1 and a factor of 2, wheels 0 and 2 move -0.2 on x and
        // wheels 1 and 3 move +0.2.
        float currentWideBodyWidth = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodyWidth");

        Vector3 offset = new Vector3(currentWideBodyWidth * TheManager.widthFactorForWideBodies, 0, 0);

        currentPartKeeper.wheelPositions[0].transform.localPosition -= offset;
        currentPartKeeper.wheelPositions[1].transform.localPosition += offset;
        currentPartKeeper.wheelPositions[2].transform.localPosition -= offset;
        currentPartKeeper.wheelPositions[3].transform.localPosition += offset;

        // Applies saved colours to the part materials now that all parts exist.
        TheManager.SetPartColors();

        // The distance unit comes from a per-player string; only KM and Mile are recognised.
        if (PlayerPrefs.GetString(TheManager.currentPlayerName + "DistanceUnit") == "KM")
        {
            mileMultiplier = 1.0f;
        }
        if (PlayerPrefs.GetString(TheManager.currentPlayerName + "DistanceUnit") == "Mile")
        {
            mileMultiplier = 0.621371f;
        }

        UpdateMainLabels();

        // Loads every install sound once, for random selection in ApplyChanges.
        installPartClips = Resources.LoadAll<AudioClip>("Audios/TuningShop/InstallPart");

        AppAdvisory.Ads.AdsManager.instance.HideBanner();
    }

    /// <summary>
    /// Runs after every Awake. It hides the banner a second time, sets the brake material value,
    /// turns on specular highlights on the rim material by disabling its _SPECULARHIGHLIGHTS_OFF
    /// keyword, and starts the music coroutine.
    /// </summary>
    void Start()
    {
        AppAdvisory.Ads.AdsManager.instance.HideBanner();

        TheManager.SetBrakeMaterial(0.5f);

        TheManager.rimMat.DisableKeyword("_SPECULARHIGHLIGHTS_OFF");

        StartCoroutine(PlayLoop());
    }

    /// <summary>
    /// Copies the sky hour to TheManager each frame and switches the secondary light on when the
    /// hour is below 5.7 or above 15. At 16.0 the light is on, at 12.0 it is off, and at exactly 15
    /// it stays off.
    /// </summary>
    void Update()
    {
        TheManager.theGameHour = todSky.Cycle.Hour;

        if (todSky.Cycle.Hour < 5.7f || todSky.Cycle.Hour > 15f)
        {
            secondaryLight.SetActive(true);
        }
        else
        {
            secondaryLight.SetActive(false);
        }
    }

    /// <summary>
    /// Plays the intro, then switches to the looping clip just before the intro ends. With an
    /// 8-second intro the loop starts about 0.1 + 7.98 = 8.08 seconds after the coroutine begins.
    /// WaitForSeconds uses scaled time, so a change of time scale shifts this timing.
    /// </summary>
    IEnumerator PlayLoop()
    {
        yield return new WaitForSeconds(0.1f);
        backgroundMusicSource.clip = intro;
        backgroundMusicSource.Play();

        yield return new WaitForSeconds(intro.length - 0.02f);
        backgroundMusicSource.clip = loop;
        backgroundMusicSource.Play();
        backgroundMusicSource.loop = true;
    }

    /// <summary>
    /// Creates four instances, one per wheel, of every rim in every family. Only the installed rim
    /// is shown, and its index is recorded. Ten street rims alone make forty objects. Only the
    /// installed family sets the indices, so they refer to positions in that family's arrays.
    /// </summary>
    public void InstantiateRims()
    {
        selectedRimType = TheManager.currentRimType;

        // Street rims are kept in the standard fields. Their folder and type string are both
        // Street, while the selector button is named STREET RIMS.
        standardRims = Resources.LoadAll<GameObject>("Wheels/Rims/Street/");
        racingRims = Resources.LoadAll<GameObject>("Wheels/Rims/Racing/");
        classicRims = Resources.LoadAll<GameObject>("Wheels/Rims/Classic/");
        deepRims = Resources.LoadAll<GameObject>("Wheels/Rims/Deep/");
        futuristicRims = Resources.LoadAll<GameObject>("Wheels/Rims/Futuristic/");

        // A stock rim belongs to no family list, so it gets its own single-slot arrays and index
        // 0. The family loops below still run and hide all their instances.
        if (TheManager.currentRimType == "Stock")
        {
            stockRim = Resources.Load<GameObject>("Wheels/Rims/Stock/" + TheManager.currentRimID);

            currentArrayNumber = 0;
            currentRimArrayNumber = 0;
            currentArrayNumberToRemember = currentRimArrayNumber;

            // Rims on positions 1 and 3 are turned 180 degrees about y, so they face the opposite
            // way from those on positions 0 and 2.
            stockRimFL[0] = Instantiate(stockRim, currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            stockRimFR[0] = Instantiate(stockRim, currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            stockRimRL[0] = Instantiate(stockRim, currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            stockRimRR[0] = Instantiate(stockRim, currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            showingRimsFL = stockRimFL;
            showingRimsFR = stockRimFR;
            showingRimsRL = stockRimRL;
            showingRimsRR = stockRimRR;
        }

        rimsFL = new GameObject[standardRims.Length];
        rimsFR = new GameObject[standardRims.Length];
        rimsRL = new GameObject[standardRims.Length];
        rimsRR = new GameObject[standardRims.Length];

        for (i = 0; i < standardRims.Length; ++i)
        {
            rimsFL[i] = Instantiate(standardRims[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            rimsFR[i] = Instantiate(standardRims[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            rimsRL[i] = Instantiate(standardRims[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            rimsRR[i] = Instantiate(standardRims[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            // An instance is shown only when this family is the installed type and the prefab ID
            // matches. Everything else starts hidden, so if IDs are unique, at most one rim per
            // wheel is visible.
            if (TheManager.currentRimType == "Street" && standardRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID)
            {
                rimsFL[i].SetActive(true);
                rimsFR[i].SetActive(true);
                rimsRL[i].SetActive(true);
                rimsRR[i].SetActive(true);

                currentArrayNumber = i;
                currentRimArrayNumber = i;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            else
            {
                rimsFL[i].SetActive(false);
                rimsFR[i].SetActive(false);
                rimsRL[i].SetActive(false);
                rimsRR[i].SetActive(false);
            }
        }

        // Hands the filled arrays to the family fields. The next family allocates new arrays
        // through the same scratch references.
        standardRimsFL = rimsFL;
        standardRimsFR = rimsFR;
        standardRimsRL = rimsRL;
        standardRimsRR = rimsRR;

        rimsFL = new GameObject[racingRims.Length];
        rimsFR = new GameObject[racingRims.Length];
        rimsRL = new GameObject[racingRims.Length];
        rimsRR = new GameObject[racingRims.Length];

        for (i = 0; i < racingRims.Length; ++i)
        {
            rimsFL[i] = Instantiate(racingRims[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            rimsFR[i] = Instantiate(racingRims[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            rimsRL[i] = Instantiate(racingRims[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            rimsRR[i] = Instantiate(racingRims[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            if (TheManager.currentRimType == "Racing" && racingRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID)
            {
                rimsFL[i].SetActive(true);
                rimsFR[i].SetActive(true);
                rimsRL[i].SetActive(true);
                rimsRR[i].SetActive(true);

                currentArrayNumber = i;
                currentRimArrayNumber = i;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            else
            {
                rimsFL[i].SetActive(false);
                rimsFR[i].SetActive(false);
                rimsRL[i].SetActive(false);
                rimsRR[i].SetActive(false);
            }
        }

        racingRimsFL = rimsFL;
        racingRimsFR = rimsFR;
        racingRimsRL = rimsRL;
        racingRimsRR = rimsRR;

        rimsFL = new GameObject[classicRims.Length];
        rimsFR = new GameObject[classicRims.Length];
        rimsRL = new GameObject[classicRims.Length];
        rimsRR = new GameObject[classicRims.Length];

        for (i = 0; i < classicRims.Length; ++i)
        {
            rimsFL[i] = Instantiate(classicRims[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            rimsFR[i] = Instantiate(classicRims[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            rimsRL[i] = Instantiate(classicRims[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            rimsRR[i] = Instantiate(classicRims[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            if (TheManager.currentRimType == "Classic" && classicRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID)
            {
                rimsFL[i].SetActive(true);
                rimsFR[i].SetActive(true);
                rimsRL[i].SetActive(true);
                rimsRR[i].SetActive(true);

                currentArrayNumber = i;
                currentRimArrayNumber = i;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            else
            {
                rimsFL[i].SetActive(false);
                rimsFR[i].SetActive(false);
                rimsRL[i].SetActive(false);
                rimsRR[i].SetActive(false);
            }
        }

        classicRimsFL = rimsFL;
        classicRimsFR = rimsFR;
        classicRimsRL = rimsRL;
        classicRimsRR = rimsRR;

        rimsFL = new GameObject[deepRims.Length];
        rimsFR = new GameObject[deepRims.Length];
        rimsRL = new GameObject[deepRims.Length];
        rimsRR = new GameObject[deepRims.Length];

        for (i = 0; i < deepRims.Length; ++i)
        {
            rimsFL[i] = Instantiate(deepRims[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            rimsFR[i] = Instantiate(deepRims[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            rimsRL[i] = Instantiate(deepRims[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            rimsRR[i] = Instantiate(deepRims[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            if (TheManager.currentRimType == "Deep" && deepRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID)
            {
                rimsFL[i].SetActive(true);
                rimsFR[i].SetActive(true);
                rimsRL[i].SetActive(true);
                rimsRR[i].SetActive(true);

                currentArrayNumber = i;
                currentRimArrayNumber = i;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            else
            {
                rimsFL[i].SetActive(false);
                rimsFR[i].SetActive(false);
                rimsRL[i].SetActive(false);
                rimsRR[i].SetActive(false);
            }
        }

        deepRimsFL = rimsFL;
        deepRimsFR = rimsFR;
        deepRimsRL = rimsRL;
        deepRimsRR = rimsRR;

        rimsFL = new GameObject[futuristicRims.Length];
        rimsFR = new GameObject[futuristicRims.Length];
        rimsRL = new GameObject[futuristicRims.Length];
        rimsRR = new GameObject[futuristicRims.Length];

        for (i = 0; i < futuristicRims.Length; ++i)
        {
            rimsFL[i] = Instantiate(futuristicRims[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            rimsFR[i] = Instantiate(futuristicRims[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            rimsRL[i] = Instantiate(futuristicRims[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            rimsRR[i] = Instantiate(futuristicRims[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);

            if (TheManager.currentRimType == "Futuristic" && futuristicRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID)
            {
                rimsFL[i].SetActive(true);
                rimsFR[i].SetActive(true);
                rimsRL[i].SetActive(true);
                rimsRR[i].SetActive(true);

                currentArrayNumber = i;
                currentRimArrayNumber = i;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            else
            {
                rimsFL[i].SetActive(false);
                rimsFR[i].SetActive(false);
                rimsRL[i].SetActive(false);
                rimsRR[i].SetActive(false);
            }
        }

        futuristicRimsFL = rimsFL;
        futuristicRimsFR = rimsFR;
        futuristicRimsRL = rimsRL;
        futuristicRimsRR = rimsRR;

        // Points the showing aliases at the installed family; for Stock they were already set
        // above. Any other type string leaves them unchanged.
        if (TheManager.currentRimType == "Street")
        {
            showingRimsFL = standardRimsFL;
            showingRimsFR = standardRimsFR;
            showingRimsRL = standardRimsRL;
            showingRimsRR = standardRimsRR;
        }

        if (TheManager.currentRimType == "Racing")
        {
            showingRimsFL = racingRimsFL;
            showingRimsFR = racingRimsFR;
            showingRimsRL = racingRimsRL;
            showingRimsRR = racingRimsRR;
        }

        if (TheManager.currentRimType == "Classic")
        {
            showingRimsFL = classicRimsFL;
            showingRimsFR = classicRimsFR;
            showingRimsRL = classicRimsRL;
            showingRimsRR = classicRimsRR;
        }

        if (TheManager.currentRimType == "Deep")
        {
            showingRimsFL = deepRimsFL;
            showingRimsFR = deepRimsFR;
            showingRimsRL = deepRimsRL;
            showingRimsRR = deepRimsRR;
        }

        if (TheManager.currentRimType == "Futuristic")
        {
            showingRimsFL = futuristicRimsFL;
            showingRimsFR = futuristicRimsFR;
            showingRimsRL = futuristicRimsRL;
            showingRimsRR = futuristicRimsRR;
        }
    }

    /// <summary>
    /// Hides the rim at the previous index and shows the one at the new index, on all four wheels.
    /// SelectorArrow must first add currentDirection to currentArrayNumber. With index 2 and
    /// direction +1, this hides 2 and shows 3, both in the current family.
    /// </summary>
    public void UpdateShowingRim()
    {
        showingRimsFL[currentArrayNumber - currentDirection].SetActive(false);
        showingRimsFR[currentArrayNumber - currentDirection].SetActive(false);
        showingRimsRL[currentArrayNumber - currentDirection].SetActive(false);
        showingRimsRR[currentArrayNumber - currentDirection].SetActive(false);

        showingRimsFL[currentArrayNumber].SetActive(true);
        showingRimsFR[currentArrayNumber].SetActive(true);
        showingRimsRL[currentArrayNumber].SetActive(true);
        showingRimsRR[currentArrayNumber].SetActive(true);
    }

    /// <summary>
    /// Loads the tire prefabs for the car's tire type and creates four instances of each, recording
    /// their IDs in tireIDs. All instances stay active until SetRimSize hides every size that does
    /// not match.
    /// </summary>
    public void InstantiateTires()
    {
        tires = Resources.LoadAll<GameObject>("Wheels/Tires/" + TheManager.currentTireType + "/");
        tiresFL = new GameObject[tires.Length];
        tiresFR = new GameObject[tires.Length];
        tiresRL = new GameObject[tires.Length];
        tiresRR = new GameObject[tires.Length];
        tireIDs = new string[tires.Length];

        for (i = 0; i < tires.Length; ++i)
        {
            // Tires use the same per-wheel rotation as rims: positions 1 and 3 are turned 180
            // degrees.
            tiresFL[i] = Instantiate(tires[i], currentPartKeeper.wheelPositions[0].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[0].transform);
            tiresFR[i] = Instantiate(tires[i], currentPartKeeper.wheelPositions[1].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[1].transform);
            tiresRL[i] = Instantiate(tires[i], currentPartKeeper.wheelPositions[2].transform.position, Quaternion.Euler(0, 0, 0), currentPartKeeper.wheelPositions[2].transform);
            tiresRR[i] = Instantiate(tires[i], currentPartKeeper.wheelPositions[3].transform.position, Quaternion.Euler(0, 180, 0), currentPartKeeper.wheelPositions[3].transform);
            tireIDs[i] = tires[i].GetComponent<PartProperties>().partNo;
        }
    }

    /// <summary>
    /// Shows the tire whose ID equals tireSizeID on all four wheels and scales every rim of the
    /// showing family to TheManager.CurrentRimSize for that ID. Every entry is scaled, not only the
    /// visible one, so the size stays consistent as the selector moves.
    /// </summary>
    void SetRimSize(string tireSizeID)
    {
        float currentSize;

        currentSize = TheManager.CurrentRimSize(tireSizeID);

        selectedTireSizeID = tireSizeID;

        for (i = 0; i < tires.Length; ++i)
        {
            // Exactly one of the two tests holds for each tire, so each is either shown or hidden.
            // If no ID matches, every tire is hidden.
            if(tireIDs[i] == tireSizeID)
            {
                tiresFL[i].SetActive(true);
                tiresFR[i].SetActive(true);
                tiresRL[i].SetActive(true);
                tiresRR[i].SetActive(true);
            }

            if (tireIDs[i] != tireSizeID)
            {
                tiresFL[i].SetActive(false);
                tiresFR[i].SetActive(false);
                tiresRL[i].SetActive(false);
                tiresRR[i].SetActive(false);
            }
        }

        // x stays 1 while y and z take the size factor. The scale is assigned, not multiplied, so
        // repeated calls do not compound.
        for (i=0; i<showingRimsFL.Length; ++i)
        {
            showingRimsFL[i].transform.localScale = new Vector3(1, currentSize, currentSize);
            showingRimsFR[i].transform.localScale = new Vector3(1, currentSize, currentSize);
            showingRimsRL[i].transform.localScale = new Vector3(1, currentSize, currentSize);
            showingRimsRR[i].transform.localScale = new Vector3(1, currentSize, currentSize);
        }
    }

    /// <summary>
    /// Applies the tire ID at currentTireSizeArrayNumber through SetRimSize.
    /// </summary>
    public void UpdateTireSizeButton()
    {
        SetRimSize(tireIDs[currentTireSizeArrayNumber]);
    }

    /// <summary>
    /// Moves visibility from the previous part to the current one after SelectorArrow has changed
    /// the index. For wide bodies it also moves the wheels by the change in width only, so
    /// successive steps add up. From width 0.05 to 0.15 with a factor of 2, wheels 0 and 2 move
    /// -0.2 on x and wheels 1 and 3 move +0.2.
    /// </summary>
    public void UpdateShowingPart()
    {
        currentShowingArray[currentArrayNumber - currentDirection].SetActive(false);
        currentShowingArray[currentArrayNumber].SetActive(true);
        // Both wide body instances need WideBodyProperties; GetComponent returns null for one that
        // lacks it.
        if (currentPartsName == "WIDE BODIES")
        {
            currentWideBodyWidth = currentShowingArray[currentArrayNumber].GetComponent<WideBodyProperties>().width;
            float prevWideBodyWidth = currentShowingArray[currentArrayNumber - currentDirection].GetComponent<WideBodyProperties>().width;
            Vector3 widthVectorReal = new Vector3(currentWideBodyWidth * TheManager.widthFactorForWideBodies,0,0);
            widthVectorReal -= new Vector3(prevWideBodyWidth * TheManager.widthFactorForWideBodies, 0, 0);
            currentPartKeeper.wheelPositions[0].transform.localPosition -= widthVectorReal;
            currentPartKeeper.wheelPositions[1].transform.localPosition += widthVectorReal;
            currentPartKeeper.wheelPositions[2].transform.localPosition -= widthVectorReal;
            currentPartKeeper.wheelPositions[3].transform.localPosition += widthVectorReal;
        }
    }

        /// <summary>
        /// Previews the vinyl at currentArrayNumber by setting it as the overlay texture on eight
        /// body materials, then resets the picker to white. Index 0 hides the colour picker and any
        /// other index shows it. For any other selecting type the method does nothing.
        /// </summary>
        public void UpdateShowingTexture()
    {
        if(currentTextureSelectingType == "Vinyls")
        {
            if (!colorSetterParent.activeInHierarchy && currentArrayNumber!=0)
            {
                colorSetterParent.SetActive(true);
            }
            if (colorSetterParent.activeInHierarchy && currentArrayNumber == 0)
            {
                colorSetterParent.SetActive(false);
            }
            
            TheManager.backBumperMat.SetTexture("_OverlayMainTex",currentShowingTextures[currentArrayNumber]);
            TheManager.frontBumperMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.sidePanelMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.wideBodyMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.doorMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.hoodMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.roofMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);
            TheManager.bagMat.SetTexture("_OverlayMainTex", currentShowingTextures[currentArrayNumber]);

            // White is pushed through the picker so each newly previewed vinyl starts untinted.
            tuningColorSetter.color = HSBColor.FromColor(Color.white);
            tuningColorSetter.SetThumpPositions();
            tuningColorSetter.ApplyColor();
        }
    }

    /// <summary>
    /// Enables both row arrows, then disables the right one on the last button and the left one on
    /// the first. With a single button, both are disabled.
    /// </summary>
    public void DisableUpperArrows()
    {
        bodyPartsLeftArrow.isEnabled = true;
        bodyPartsRightArrow.isEnabled = true;

        if (currentBodyButtonNumber == currentShowingButtons.Length - 1)
        {
            bodyPartsRightArrow.isEnabled = false;
        }

        if(currentBodyButtonNumber == 0)
        {
            bodyPartsLeftArrow.isEnabled = false;
        }
    }

    /// <summary>
    /// Entry point for every button in the category rows. It reloads TheManager's values, clears
    /// old dots and package rows, prepares the selector or sub-menu that partsName names, moves the
    /// camera, and finally advances currentOperationType by one step. A name it does not recognise
    /// only advances the state.
    /// </summary>
    public void SelectButton(string partsName)
    {
        
        // Reloading here replaces values previewed earlier, such as performance levels written by
        // SelectorArrow, so each selection starts from saved data.
        TheManager.GetCurrentCarValues(true);

        currentPartsName = partsName;

        if (selectAdvisorArrow.activeInHierarchy)
        {
            selectAdvisorArrow.SetActive(false);
        }

        // Entering anything from the top visual row, or the RIMS sub-menu, blanks the button
        // scroll. CenterOnFirstButton and AlphaTweener bring it back later.
        if (currentTuningType == "Visual" && currentOperationType == "selectingMain")
        {
            allButtonsScrollObject.GetComponent<UIPanel>().alpha = 0;
        }

        if (currentTuningType == "BodyParts" && partsName == "RIMS")
        {
            allButtonsScrollObject.GetComponent<UIPanel>().alpha = 0;
        }

        // Dots and package rows from the previous selector are destroyed. The arrays themselves
        // are replaced only by the branches below that build new ones.
        if(selectorDots.Length != 0)
        {
            for (i = 0; i < selectorDots.Length; ++i)
            {
                Destroy(selectorDots[i]);
            }
        }

        if(packageObjects.Length != 0)
        {
            for (i = 0; i < packageObjects.Length; ++i)
            {
                Destroy(packageObjects[i]);
            }
        }

        if (partsName == "REAR BUMPERS")
        {
            // TweenCamera takes the centre y rotation, camera z, camera y, camera x and centre x
            // rotation, in that order.
            TweenCamera(20, -4.5f, 0, 0, 5);

            currentShowingArray = backBumpers;
            // The body-part branches all work the same way. Each makes one dot per part, shows the
            // installed part with its index stored in both currentArrayNumber and
            // currentArrayNumberToRemember, and hides the rest.
            selectorDots = new GameObject[backBumpers.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < backBumpers.Length; ++i)
            {
                // Dots are cloned under partSelectorDots at y = -dotDistance * i, with their scale
                // forced to 1.
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (backBumpers[i].GetComponent<PartProperties>().partNo == TheManager.currentBackBumperID)
                {
                    backBumpers[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    backBumpers[i].SetActive(false);
                }
            }
        }

        if (partsName == "FRONT BUMPERS")
        {
            TweenCamera(-160, -4.5f, 0, 0, 5);

            currentShowingArray = frontBumpers;
            selectorDots = new GameObject[frontBumpers.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < frontBumpers.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (frontBumpers[i].GetComponent<PartProperties>().partNo == TheManager.currentFrontBumperID)
                {
                    frontBumpers[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    frontBumpers[i].SetActive(false);
                }
            }
        }

        if (partsName == "SIDE SKIRTS")
        {
            TweenCamera(-110, -4.5f, 0.1f, 0, 5);
            
            currentShowingArray = sidePanels;
            selectorDots = new GameObject[sidePanels.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < sidePanels.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (sidePanels[i].GetComponent<PartProperties>().partNo == TheManager.currentSidePanelID)
                {
                    sidePanels[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    sidePanels[i].SetActive(false);
                }
            }
        }

        if (partsName == "WIDE BODIES")
        {
            TweenCamera(-140, -4.5f, 0.2f, 0, 5);

            currentShowingArray = wideBodies;
            selectorDots = new GameObject[wideBodies.Length];
            currentOperationType = "selectingAlt";

            // Records wheel 0's x for the installed wide body, so GoBackApply can undo any width
            // previews.
            installedWheelWidthX = currentPartKeeper.wheelPositions[0].transform.localPosition.x;

            for (i = 0; i < wideBodies.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (wideBodies[i].GetComponent<PartProperties>().partNo == TheManager.currentWideBodyID)
                {
                    wideBodies[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    wideBodies[i].SetActive(false);
                }
            }
        }

        if (partsName == "HOODS")
        {
            TweenCamera(-165, -4f, 0.5f, 0, 5);

            currentShowingArray = hoods;
            selectorDots = new GameObject[hoods.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < hoods.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (hoods[i].GetComponent<PartProperties>().partNo == TheManager.currentHoodID)
                {
                    hoods[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    hoods[i].SetActive(false);
                }
            }
        }

        if (partsName == "ROOF SCOOPS")
        {
            TweenCamera(-160, -2f, 1.1f, -0.2f, 5);

            currentShowingArray = roofScoops;
            selectorDots = new GameObject[roofScoops.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < roofScoops.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (roofScoops[i].GetComponent<PartProperties>().partNo == TheManager.currentRoofScoopID)
                {
                    roofScoops[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    roofScoops[i].SetActive(false);
                }
            }
        }

        if (partsName == "SPOILERS")
        {
            TweenCamera(20, -4.5f, 0.75f, 0.2f, 5);

            currentShowingArray = spoilers;
            selectorDots = new GameObject[spoilers.Length];
            currentOperationType = "selectingAlt";
            for (i = 0; i < spoilers.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (spoilers[i].GetComponent<PartProperties>().partNo == TheManager.currentSpoilerID)
                {
                    spoilers[i].SetActive(true);
                    currentArrayNumber = i;
                    currentArrayNumberToRemember = i;
                }
                else
                {
                    spoilers[i].SetActive(false);
                }
            }
        }

        // RIMS opens the rim family sub-menu. The current row is hidden, saved as the previous row
        // and replaced by the rim buttons.
        if (partsName == "RIMS")
        {
            TweenCamera(-130, -4.5f, 0.2f, 0, 5);

            currentShowingButtonsParent.SetActive(false);
            rimButtonsParent.SetActive(true);
            previousShowingParent = currentShowingButtonsParent;
            previousShowingButtons = currentShowingButtons;
            currentShowingButtonsParent = rimButtonsParent;
            currentShowingButtons = rimButtons;
        }

        // Each rim family branch hides the rim shown in the old family, points the showingRims
        // aliases at the new family, sizes it to the installed tire and builds its dots. If the
        // installed rim is in this family, its index is selected. Otherwise index 0 is previewed,
        // and currentArrayNumberToRemember keeps currentRimArrayNumber.
        if (partsName == "STREET RIMS")
        {
            TweenCamera(-50, -3, -0.13f, 0, 5);

            rimEditing = true;
            rimSizeSetterParent.SetActive(true);
            // The rim size level comes from the saved tire ID, so the slider and the larger and
            // smaller buttons start at the installed size.
            currentRimSizeLevel = getRimSizeLevel(TheManager.currentTireSizeID);
            SetActiveRimSizeButtons();
            SetRimSizeSlider();
            // Hides by currentRimArrayNumber before the aliases change; after the swap that index
            // would refer to the new family.
            showingRimsFL[currentRimArrayNumber].SetActive(false);
            showingRimsFR[currentRimArrayNumber].SetActive(false);
            showingRimsRL[currentRimArrayNumber].SetActive(false);
            showingRimsRR[currentRimArrayNumber].SetActive(false);
            showingRimsFL = standardRimsFL;
            showingRimsFR = standardRimsFR;
            showingRimsRL = standardRimsRL;
            showingRimsRR = standardRimsRR;
            selectorDots = new GameObject[standardRims.Length];
            selectedRimType = "Street";
            currentShowingArray = standardRims;
            // Called after the alias swap so the new family's rims get the installed size.
            SetRimSize(TheManager.currentTireSizeID);
            for (i = 0; i < standardRims.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                // The type check stops an equal partNo in another family from being taken as the
                // installed rim.
                if (standardRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType)
                {
                    currentArrayNumber = i;
                    currentRimArrayNumber = i;
                    currentArrayNumberToRemember = currentRimArrayNumber;
                }
            }
            if(selectedRimType != TheManager.currentRimType)
            {
                standardRims[0].SetActive(true);
                currentArrayNumber = 0;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            showingRimsFL[currentArrayNumber].SetActive(true);
            showingRimsFR[currentArrayNumber].SetActive(true);
            showingRimsRL[currentArrayNumber].SetActive(true);
            showingRimsRR[currentArrayNumber].SetActive(true);
        }

        if (partsName == "RACING RIMS")
        {
            TweenCamera(-50, -3, -0.13f, 0, 5);

            rimEditing = true;
            rimSizeSetterParent.SetActive(true);
            currentRimSizeLevel = getRimSizeLevel(TheManager.currentTireSizeID);
            SetRimSizeSlider();
            SetActiveRimSizeButtons();
            showingRimsFL[currentRimArrayNumber].SetActive(false);
            showingRimsFR[currentRimArrayNumber].SetActive(false);
            showingRimsRL[currentRimArrayNumber].SetActive(false);
            showingRimsRR[currentRimArrayNumber].SetActive(false);
            showingRimsFL = racingRimsFL;
            showingRimsFR = racingRimsFR;
            showingRimsRL = racingRimsRL;
            showingRimsRR = racingRimsRR;
            selectorDots = new GameObject[racingRims.Length];
            selectedRimType = "Racing";
            currentShowingArray = racingRims;
            SetRimSize(TheManager.currentTireSizeID);
            for (i = 0; i < racingRims.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (racingRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType)
                {
                    currentArrayNumber = i;
                    currentRimArrayNumber = i;
                    currentArrayNumberToRemember = currentRimArrayNumber;
                }
            }
            if (selectedRimType != TheManager.currentRimType)
            {
                racingRims[0].SetActive(true);
                currentArrayNumber = 0;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            showingRimsFL[currentArrayNumber].SetActive(true);
            showingRimsFR[currentArrayNumber].SetActive(true);
            showingRimsRL[currentArrayNumber].SetActive(true);
            showingRimsRR[currentArrayNumber].SetActive(true);
        }

        if (partsName == "CLASSIC RIMS")
        {
            TweenCamera(-50, -3, -0.13f, 0, 5);

            rimEditing = true;
            currentRimSizeLevel = getRimSizeLevel(TheManager.currentTireSizeID);
            SetRimSizeSlider();
            rimSizeSetterParent.SetActive(true);
            SetActiveRimSizeButtons();
            showingRimsFL[currentRimArrayNumber].SetActive(false);
            showingRimsFR[currentRimArrayNumber].SetActive(false);
            showingRimsRL[currentRimArrayNumber].SetActive(false);
            showingRimsRR[currentRimArrayNumber].SetActive(false);
            showingRimsFL = classicRimsFL;
            showingRimsFR = classicRimsFR;
            showingRimsRL = classicRimsRL;
            showingRimsRR = classicRimsRR;
            selectorDots = new GameObject[classicRims.Length];
            selectedRimType = "Classic";
            currentShowingArray = classicRims;
            SetRimSize(TheManager.currentTireSizeID);
            for (i = 0; i < classicRims.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (classicRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType)
                {
                    currentArrayNumber = i;
                    currentRimArrayNumber = i;
                    currentArrayNumberToRemember = currentRimArrayNumber;
                }
            }
            if (selectedRimType != TheManager.currentRimType)
            {
                classicRims[0].SetActive(true);
                currentArrayNumber = 0;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            showingRimsFL[currentArrayNumber].SetActive(true);
            showingRimsFR[currentArrayNumber].SetActive(true);
            showingRimsRL[currentArrayNumber].SetActive(true);
            showingRimsRR[currentArrayNumber].SetActive(true);
        }

        if (partsName == "DEEP DISH RIMS")
        {
            TweenCamera(-50, -3, -0.13f, 0, 5);

            rimEditing = true;
            rimSizeSetterParent.SetActive(true);
            currentRimSizeLevel = getRimSizeLevel(TheManager.currentTireSizeID);
            SetRimSizeSlider();
            SetActiveRimSizeButtons();
            showingRimsFL[currentRimArrayNumber].SetActive(false);
            showingRimsFR[currentRimArrayNumber].SetActive(false);
            showingRimsRL[currentRimArrayNumber].SetActive(false);
            showingRimsRR[currentRimArrayNumber].SetActive(false);
            showingRimsFL = deepRimsFL;
            showingRimsFR = deepRimsFR;
            showingRimsRL = deepRimsRL;
            showingRimsRR = deepRimsRR;
            selectorDots = new GameObject[deepRims.Length];
            selectedRimType = "Deep";
            currentShowingArray = deepRims;
            SetRimSize(TheManager.currentTireSizeID);
            for (i = 0; i < deepRims.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (deepRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType)
                {
                    currentArrayNumber = i;
                    currentRimArrayNumber = i;
                    currentArrayNumberToRemember = currentRimArrayNumber;
                }
            }
            if (selectedRimType != TheManager.currentRimType)
            {
                currentArrayNumber = 0;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            showingRimsFL[currentArrayNumber].SetActive(true);
            showingRimsFR[currentArrayNumber].SetActive(true);
            showingRimsRL[currentArrayNumber].SetActive(true);
            showingRimsRR[currentArrayNumber].SetActive(true);
        }

        if (partsName == "FUTURISTIC RIMS")
        {
            TweenCamera(-50, -3, -0.13f, 0, 5);

            rimEditing = true;
            rimSizeSetterParent.SetActive(true);
            currentRimSizeLevel = getRimSizeLevel(TheManager.currentTireSizeID);
            SetRimSizeSlider();
            SetActiveRimSizeButtons();
            showingRimsFL[currentRimArrayNumber].SetActive(false);
            showingRimsFR[currentRimArrayNumber].SetActive(false);
            showingRimsRL[currentRimArrayNumber].SetActive(false);
            showingRimsRR[currentRimArrayNumber].SetActive(false);
            showingRimsFL = futuristicRimsFL;
            showingRimsFR = futuristicRimsFR;
            showingRimsRL = futuristicRimsRL;
            showingRimsRR = futuristicRimsRR;
            selectorDots = new GameObject[futuristicRims.Length];
            selectedRimType = "Futuristic";
            currentShowingArray = futuristicRims;
            SetRimSize(TheManager.currentTireSizeID);
            for (i = 0; i < futuristicRims.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (futuristicRims[i].GetComponent<PartProperties>().partNo == TheManager.currentRimID && selectedRimType == TheManager.currentRimType)
                {
                    currentArrayNumber = i;
                    currentRimArrayNumber = i;
                    currentArrayNumberToRemember = currentRimArrayNumber;
                }
            }
            if (selectedRimType != TheManager.currentRimType)
            {
                futuristicRims[0].SetActive(true);
                currentArrayNumber = 0;
                currentArrayNumberToRemember = currentRimArrayNumber;
            }
            showingRimsFL[currentArrayNumber].SetActive(true);
            showingRimsFR[currentArrayNumber].SetActive(true);
            showingRimsRL[currentArrayNumber].SetActive(true);
            showingRimsRR[currentArrayNumber].SetActive(true);
        }

        // BASE PAINT opens the body paint sub-menu, saving the current row the same way RIMS does.
        if (partsName == "BASE PAINT")
        {
            TweenCamera(-140, -4.5f, 0.2f, 0f, 5);

            currentShowingButtonsParent.SetActive(false);
            bodyPaintingButtonsParent.SetActive(true);
            previousShowingParent = currentShowingButtonsParent;
            previousShowingButtons = currentShowingButtons;
            currentShowingButtonsParent = bodyPaintingButtonsParent;
            currentShowingButtons = bodyPaintingButtons;
        }

        // Each paint branch points the picker at its material, or at the whole body for full-body
        // paint, and loads the stored softness. Softness maps to the slider as (s - 0.75) * 4, so
        // 0.875 gives 0.5 and the range 0.75 to 1 fills the slider. Metallic is set to 0 for
        // paint.
        if(partsName == "FULL-BODY PAINT")
        {
            TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);

            tuningColorSetter.paintingType = "fullBody";
            tuningColorSetter.colorToSet = TheManager.wideBodyMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            // Full-body paint is priced with partPrice; single-part paints use paintPrice with
            // their own base amounts.
            currentPrice = TheManager.partPrice(500);
        }
        
        if(partsName == "RIM PAINT")
        {
            TweenCamera(-120, -4.5f, 0.2f, 0.8f, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.rimMat;
            tuningColorSetter.colorToSet = TheManager.rimMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRimSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRimSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(300);
        }

        if(partsName == "CALIPER PAINT")
        {
            TweenCamera(-100, -4.5f, 0.2f, 0.8f, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.caliperMat;
            tuningColorSetter.colorToSet = TheManager.caliperMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentCaliperSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentCaliperSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(50);
        }

        if(partsName == "SPOILER PAINT")
        {
            TweenCamera(-20, -4.5f, 0.5f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.spoilerMat;
            tuningColorSetter.colorToSet = TheManager.spoilerMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "ROOF SCOOP PAINT")
        {
            TweenCamera(-140, -2.3f, 0.9f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.roofScoopMat;
            tuningColorSetter.colorToSet = TheManager.roofScoopMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "HOOD PAINT")
        {
            TweenCamera(-165, -4, 0.45f, 0.5f, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.hoodMat;
            tuningColorSetter.colorToSet = TheManager.hoodMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "ROOF PAINT")
        {
            TweenCamera(-140, -2.5f, 1, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.roofMat;
            tuningColorSetter.colorToSet = TheManager.roofMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "TRUNK LID PAINT")
        {
            TweenCamera(-20, -4.5f, 0.4f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.bagMat;
            tuningColorSetter.colorToSet = TheManager.bagMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "WIDE BODY PAINT")
        {
            TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.wideBodyMat;
            tuningColorSetter.colorToSet = TheManager.wideBodyMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(150);
        }

        if(partsName == "REAR BUMPER PAINT")
        {
            TweenCamera(-20, -4.5f, 0.1f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.backBumperMat;
            tuningColorSetter.colorToSet = TheManager.backBumperMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "FRONT BUMPER PAINT")
        {
            TweenCamera(-160, -4.5f, 0, 1, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.frontBumperMat;
            tuningColorSetter.colorToSet = TheManager.frontBumperMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "DOORS PAINT")
        {
            TweenCamera(-120, -4.5f, 0.2f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.doorMat;
            tuningColorSetter.colorToSet = TheManager.doorMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "SIDE SKIRTS PAINT")
        {
            TweenCamera(-110, -4.5f, 0.1f, 0, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.sidePanelMat;
            tuningColorSetter.colorToSet = TheManager.sidePanelMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if(partsName == "HOOD INLET PAINT")
        {
            TweenCamera(-165, -4, 0.45f, 0.5f, 5);

            tuningColorSetter.paintingType = "singlePart";
            tuningColorSetter.materialToSet = TheManager.hoodInletMat;
            tuningColorSetter.colorToSet = TheManager.hoodInletMat.color;
            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness") - 0.75f) * 4;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness");
            tuningColorSetter.metallic = 0;
            colorSetterParent.SetActive(true);
            softnessSlider.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            softnessPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if (partsName == "VINYLS")
        {
            currentShowingButtonsParent.SetActive(false);
            vinylButtonsParent.SetActive(true);
            previousShowingParent = currentShowingButtonsParent;
            previousShowingButtons = currentShowingButtons;
            currentShowingButtonsParent = vinylButtonsParent;
            currentShowingButtons = vinylButtons;
        }

        // The vinyl branches load their texture folder on first use only.
        // currentArrayNumberToRemember starts at -1000 and changes only when the installed vinyl
        // type is this category and a texture name equals the installed vinyl ID.
        if (partsName == "LEGENDARY VINYLS")
        {
            TweenCamera(-130, -5, 0.2f, 1.1f, 9);

            if(legendaryVinyls == null)
            {
                legendaryVinyls = Resources.LoadAll<Texture2D>("Vinyls/Legendary/");
            }

            currentShowingTextures = legendaryVinyls;
            selectorDots = new GameObject[currentShowingTextures.Length];
            // The selecting type must be set before the loop, because UpdateShowingTexture acts
            // only for Vinyls.
            currentTextureSelectingType = "Vinyls";
            tuningColorSetter.transparency = 1;
            tuningColorSetter.paintingType = "vinyl";
            tuningColorSetter.colorToSet = Color.white;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            // Legendary vinyls are priced at paintPrice(1000) and plain vinyls at paintPrice(800).
            currentPrice = TheManager.paintPrice(1000);
            currentArrayNumberToRemember = -1000;

            for (i = 0; i < currentShowingTextures.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                // When a different category is installed, every iteration selects index 0,
                // previews it and hides the picker, so the list opens on its first texture.
                if (TheManager.currentVinylType == "Legendary")
                {
                    if(currentShowingTextures[i].name == TheManager.currentVinylID)
                    {
                        currentArrayNumber = i;
                        currentArrayNumberToRemember = i;
                    }
                }
                else
                {
                    currentArrayNumber = 0;
                    UpdateShowingTexture();
                    colorSetterParent.SetActive(false);
                }
            }

            // Shifts the dot column so the chosen dot sits at the origin, as described at
            // dotDistance.
            selectorDotsParent.SetActive(true);
            partSelectorDots.transform.localPosition = new Vector3(0, currentArrayNumber * dotDistance, 0);
        }

        if(partsName == "PLAIN VINYLS")
        {
            TweenCamera(-130, -5, 0.2f, 1.1f, 9);

            if (paintableVinyls == null)
            {
                paintableVinyls = Resources.LoadAll<Texture2D>("Vinyls/Plain/");
            }

            currentShowingTextures = paintableVinyls;
            selectorDots = new GameObject[currentShowingTextures.Length];
            currentTextureSelectingType = "Vinyls";
            tuningColorSetter.transparency = 1;
            tuningColorSetter.paintingType = "vinyl";
            tuningColorSetter.colorToSet = Color.white;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            currentPrice = TheManager.paintPrice(800);
            currentArrayNumberToRemember = -1000;

            for (i = 0; i < currentShowingTextures.Length; ++i)
            {
                selectorDots[i] = Instantiate(selectorDot, partSelectorDots.transform);
                selectorDots[i].transform.localPosition = new Vector3(0, i * -dotDistance, 0);
                selectorDots[i].transform.localScale = new Vector3(1, 1, 1);
                if (TheManager.currentVinylType == "Plain")
                {
                    if (currentShowingTextures[i].name == TheManager.currentVinylID)
                    {
                        currentArrayNumber = i;
                        currentArrayNumberToRemember = i;
                    }
                }
                else
                {
                    currentArrayNumber = 0;
                    UpdateShowingTexture();
                    colorSetterParent.SetActive(false);
                }
            }

            selectorDotsParent.SetActive(true);
            partSelectorDots.transform.localPosition = new Vector3(0, currentArrayNumber * dotDistance, 0);
        }

        if (partsName == "WINDOW TINT")
        {
            currentShowingButtonsParent.SetActive(false);
            windowsButtonsParent.SetActive(true);
            previousShowingParent = currentShowingButtonsParent;
            previousShowingButtons = currentShowingButtons;
            currentShowingButtonsParent = windowsButtonsParent;
            currentShowingButtons = windowsButtons;
        }

        // The window tint branches load the stored window colour's alpha, scaled by 1.1, into both
        // the slider and the picker, so a stored alpha of 0.5 shows as 0.55. Full tint reads the
        // front window colour to stand for all windows.
        if (partsName == "FULL WINDOW TINT")
        {
            TweenCamera(-130, -4, 0.5f, 0.6f, 9);

            tuningColorSetter.paintingType = "windows";
            windowTintSlider.GetComponent<UISlider>().value = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
            tuningColorSetter.transparency = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            windowTintSlider.SetActive(true);
            windowTintPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(200);
        }

        if (partsName == "FRONT WINDOW TINT")
        {
            TweenCamera(-140, -4, 0.5f, 0.75f, 9);

            tuningColorSetter.paintingType = "windowsSingle";
            tuningColorSetter.materialToSet = TheManager.frontWindowMat;
            windowTintSlider.GetComponent<UISlider>().value = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
            tuningColorSetter.transparency = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentFrontWindowColor").a * 1.1f;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            windowTintSlider.SetActive(true);
            windowTintPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if (partsName == "REAR WINDOW TINT")
        {
            TweenCamera(-20, -4.5f, 0.5f, -0.15f, 14);

            tuningColorSetter.paintingType = "windowsSingle";
            tuningColorSetter.materialToSet = TheManager.backWindowMat;
            windowTintSlider.GetComponent<UISlider>().value = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentRearWindowColor").a * 1.1f;
            tuningColorSetter.transparency = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentRearWindowColor").a * 1.1f;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            windowTintSlider.SetActive(true);
            windowTintPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if (partsName == "SIDE WINDOW TINT")
        {
            TweenCamera(-120, -4, 0.5f, 0.2f, 8);

            tuningColorSetter.paintingType = "windowsSide";
            tuningColorSetter.materialToSet = TheManager.sideWindowMat;
            // Side tint gives the picker a second material, so both side window materials change
            // together.
            tuningColorSetter.mattwo = TheManager.sideBackWindowMat;
            windowTintSlider.GetComponent<UISlider>().value = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentSideWindowColor").a * 1.1f;
            tuningColorSetter.transparency = PlayerPrefsX.GetColor("" + TheManager.currentCar + "CurrentSideWindowColor").a * 1.1f;
            colorSetterParent.SetActive(true);
            tuningColorSetter.SetThumpPositions();
            windowTintSlider.SetActive(true);
            windowTintPercentage.UpdateLabel();
            currentPrice = TheManager.paintPrice(100);
        }

        if (partsName == "METAL PLATING")
        {
            currentShowingButtonsParent.SetActive(false);
            metalPlatingButtonsParent.SetActive(true);
            previousShowingParent = currentShowingButtonsParent;
            previousShowingButtons = currentShowingButtons;
            currentShowingButtonsParent = metalPlatingButtonsParent;
            currentShowingButtons = metalPlatingButtons;
        }

        // The metal branches load the stored softness and metallic values into the picker and set
        // a base price in currentMetalPrice. No colour is loaded in these branches.
        if (partsName == "FULL-BODY METAL")
        {
            TweenCamera(-140, -4.5f, 0.2f, 0.7f, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicFull";
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 50;
        }

        if(partsName == "RIMS METAL")
        {
            TweenCamera(-120, -4.5f, 0.2f, 0.6f, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRimSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.rimMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRimSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRimMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "SPOILER METAL")
        {
            TweenCamera(-20, -4.5f, 0.5f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.spoilerMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSpoilerMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 5;
        }

        if(partsName == "ROOF SCOOP METAL")
        {
            TweenCamera(-140, -2.3f, 0.9f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.roofScoopMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofScoopMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 5;
        }

        if(partsName == "HOOD METAL")
        {
            TweenCamera(-165, -4, 0.45f, 0.5f, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.hoodMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "ROOF METAL")
        {
            TweenCamera(-140, -2.5f, 1, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.roofMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRoofMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "TRUNK LID METAL")
        {
            TweenCamera(-20, -4.5f, 0.4f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.bagMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentTrunkLidMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "WIDE BODY METAL")
        {
            TweenCamera(-140, -4.5f, 0.2f, 1.1f, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.wideBodyMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "REAR BUMPER METAL")
        {
            TweenCamera(-20, -4.5f, 0.1f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.backBumperMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentRearBumperMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "FRONT BUMPER METAL")
        {
            TweenCamera(-160, -4.5f, 0, 1, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.frontBumperMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentFrontBumperMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "DOORS METAL")
        {
            TweenCamera(-120, -4.5f, 0.2f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.doorMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentDoorsMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "SIDE SKIRTS METAL")
        {
            TweenCamera(-110, -4.5f, 0.1f, 0, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.sidePanelMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentSideSkirtsMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        if(partsName == "HOOD INLET METAL")
        {
            TweenCamera(-165, -4, 0.45f, 0.5f, 5);

            softnessSlider.GetComponent<UISlider>().value = (PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness") - 0.75f) * 4;
            tuningColorSetter.paintingType = "metallicSingle";
            tuningColorSetter.materialToSet = TheManager.hoodInletMat;
            tuningColorSetter.softness = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness");
            tuningColorSetter.metallic = PlayerPrefs.GetFloat("" + TheManager.currentCar + "CurrentHoodInletMetallic");
            metallicParent.SetActive(true);
            currentMetalPrice = 10;
        }

        // Every METAL branch ends with the same conversion of its base price through paintPrice.
        if (partsName.EndsWith(" METAL"))
        {
            currentPrice = TheManager.paintPrice(currentMetalPrice);
        }

        // The performance branches build one package row per level, from the installed level up to
        // packageCount - 1. With packageCount 6 and level 2 installed, that is four rows labelled
        // 2 to 5. Row 0 is the installed level and always unlocked; other rows unlock when their
        // required level is at most the player's current event level.
        if (partsName == "ENGINE")
        {
            TweenCamera(-150, -5f, 0.2f, 1f, 10);
            // An installed level equal to packageCount gives a zero-length array and no rows.
            packageObjects = new GameObject[packageCount - TheManager.currentEngineLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentEngineLevel;
            selectedStockLevel = TheManager.stockEngineLevel;
            for (i = 0; i < packageCount-TheManager.currentEngineLevel; ++i)
            {
                // The row prefab is loaded from Resources once for each row.
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                // The index is reset inside the loop, so when no rows are built it keeps its
                // earlier value.
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                // Each row shows its absolute level number and short name.
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);
                if(TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                // Row 0 is marked installed and forced unlocked after the lock test.
                if(i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }

            // The info label starts on the installed package's full name.
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "TRANSMISSION")
        {
            TweenCamera(-140, -5.5f, 0.2f, 1f, 15);
            packageObjects = new GameObject[packageCount - TheManager.currentTransmissionLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentTransmissionLevel;
            selectedStockLevel = TheManager.stockTransmissionLevel;
            for (i = 0; i < packageCount - TheManager.currentTransmissionLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "GEARBOX")
        {
            TweenCamera(-150, -5, 0.2f, 1f, 10);
            packageObjects = new GameObject[packageCount - TheManager.currentGearLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentGearLevel;
            selectedStockLevel = TheManager.stockGearLevel;
            for (i = 0; i < packageCount - TheManager.currentGearLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "NITROUS OXIDE")
        {
            TweenCamera(-160, -5, 0.3f, 1f, 10);
            packageObjects = new GameObject[packageCount - TheManager.currentNOSLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentNOSLevel;
            selectedStockLevel = TheManager.stockNOSLevel;
            for (i = 0; i < packageCount - TheManager.currentNOSLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "TURBOCHARGER")
        {
            TweenCamera(-160, -5.5f, 0.3f, 1f, 10);
            packageObjects = new GameObject[packageCount - TheManager.currentTurboLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentTurboLevel;
            selectedStockLevel = TheManager.stockTurboLevel;
            for (i = 0; i < packageCount - TheManager.currentTurboLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "SUPERCHARGER")
        {
            TweenCamera(-160, -5.5f, 0.3f, 1f, 10);
            packageObjects = new GameObject[packageCount - TheManager.currentSuperchargerLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentSuperchargerLevel;
            selectedStockLevel = TheManager.stockSuperchargerLevel;
            for (i = 0; i < packageCount - TheManager.currentSuperchargerLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "STEERING SYSTEM")
        {
            TweenCamera(-140, -5.5f, 0.2f, 1, 15);
            packageObjects = new GameObject[packageCount - TheManager.currentSteeringLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentSteeringLevel;
            selectedStockLevel = TheManager.stockSteeringLevel;
            for (i = 0; i < packageCount - TheManager.currentSteeringLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "TIRES")
        {
            TweenCamera(-140, -5.5f, 0.2f, 1, 10);
            packageObjects = new GameObject[packageCount - TheManager.currentTireLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentTireLevel;
            selectedStockLevel = TheManager.stockTireLevel;
            for (i = 0; i < packageCount - TheManager.currentTireLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        if (partsName == "SUSPENSIONS")
        {
            TweenCamera(-140, -5.5f, 0.2f, 1, 5);
            packageObjects = new GameObject[packageCount - TheManager.currentSuspensionLevel];
            currentOperationType = "selectingAlt";
            selectedPerformanceLevel = TheManager.currentSuspensionLevel;
            selectedStockLevel = TheManager.stockSuspensionLevel;
            for (i = 0; i < packageCount - TheManager.currentSuspensionLevel; ++i)
            {
                packageObjects[i] = Instantiate(Resources.Load<GameObject>("MenuObjects/PerformancePackage"), selectorPackagesParent.transform);
                packageObjects[i].transform.localPosition = new Vector3(0, i * -packageDistance, 0);
                TheManager.ScaleTweener(packageObjects[i]);
                perfPackageProperties = packageObjects[i].GetComponent<PerformancePackageProperties>();
                currentArrayNumber = 0;
                currentArrayNumberToRemember = 0;
                perfPackageProperties.packageNumberLabel.text = "" + (selectedPerformanceLevel + i);
                perfPackageProperties.packageNameLabel.text = PackageSelectorName(selectedPerformanceLevel + i, selectedStockLevel - selectedPerformanceLevel);

                if (TheManager.performancePackRequiredLevel(selectedPerformanceLevel + i) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
                {
                    perfPackageProperties.lockedParent.SetActive(false);
                }
                if (i == 0)
                {
                    perfPackageProperties.installedParent.SetActive(true);
                    perfPackageProperties.lockedParent.SetActive(false);
                }
            }
            SetPerformancePackageNames(selectedPerformanceLevel, selectedStockLevel - selectedPerformanceLevel);
        }

        // Opening a sub-menu from a category row. The focused button is saved for GoBackAlt, the
        // new row is centred on its first button one frame later, and the camera swivel is tweened
        // back to zero.
        if(currentOperationType == "selectingMain")
        {
            previousButtonNumber = currentBodyButtonNumber;
            currentBodyButtonNumber = 0;
            StartCoroutine(CenterOnFirstButton());
            TheManager.AlphaTweener(allButtonsScrollObject);
            SetPartName();
            DisableUpperArrows();
            
            iTween.RotateTo(cameraRotatePivot, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
            cameraRotatePivot.GetComponent<CameraRotateAroundObject>().reset = true;
        }

        // Opening an item selector. The row arrows are disabled and the select button is hidden.
        // Then either the installed badge or the install button with its cost is shown, depending
        // on whether the preview can be the installed item.
        if(currentOperationType == "selectingAlt")
        {
            bodyPartsRightArrow.isEnabled = false;
            bodyPartsLeftArrow.isEnabled = false;
            selectButton.SetActive(false);
            
            cameraRotateButtonObject.SetActive(false);

            iTween.RotateTo(cameraRotatePivot, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1, "easeType", "easeInOutCubic", "islocal", true));
            cameraRotatePivot.GetComponent<CameraRotateAroundObject>().reset = true;

            if (!rimEditing)
            {
                installedSprite.SetActive(true);
            }

            // For rims, the badge is shown only when the browsed family is the installed one.
            // Otherwise the first preview is a different rim, so it gets the install button and
            // the cost.
            if(rimEditing == true)
            {
                if(TheManager.currentRimType == selectedRimType)
                {
                    installedSprite.SetActive(true);
                    costParent.SetActive(false);
                }
                else
                {
                    installButton.SetActive(true);
                    costParent.SetActive(true);
                }
            }
            
            upperBackground.alpha = 0.4f;
            SetActiveButtons(false);
            // SetActiveButtons(false) dims the other buttons and enlarges the chosen one while the
            // selector is open.
            PartButtonSprite(true);
            if(currentTuningType == "BodyParts")
            {
                selectorDotsParent.SetActive(true);
                DisableSelectorArrow();
                partSelectorDots.transform.localPosition = new Vector3(0, currentArrayNumber * dotDistance, 0);
                // The body-part price shown is the previewed prefab's price passed through
                // TheManager.partPrice.
                costLabel.text = "" + TheManager.partPrice(currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().price);
            }
            if(currentTuningType == "Visual")
            {
                DisableSelectorArrow();
                costLabel.text = "" + currentPrice;
            }
            if(currentTuningType == "Performance")
            {
                // The performance info and selector panels fade in.
                TheManager.AlphaTweener(performanceInfoParent);
                performanceInfoParent.SetActive(true);
                performanceUnlockedInfoParent.SetActive(true);
                TheManager.AlphaTweener(performanceSelectorParent);
                performanceSelectorParent.SetActive(true);
                // The package column starts at offset currentArrayNumber * 170. This is normally
                // 0, because the package branches reset the index.
                performanceSelectorBoxesParent.transform.localPosition = new Vector3(0, currentArrayNumber * 170, 0);
                DisableSelectorArrow();
                // Both bar sets show the installed level when the selector opens. SelectorArrow
                // later changes the delta bars.
                SetPerformanceBars();
                SetDeltaPerformanceBars();
            }
        }

        // The two transitions are tested in this order so the state moves one step per call:
        // selectingAlt becomes installing, and selectingMain becomes selectingAlt without also
        // becoming installing.
        if (currentOperationType == "selectingAlt")
        {
            currentOperationType = "installing";
        }
        if (currentOperationType == "selectingMain")
        {
            currentOperationType = "selectingAlt";
        }
    }

    /// <summary>
    /// Waits one frame so the newly activated button row exists in the layout, then centres its
    /// scroll view on button 0.
    /// </summary>
    IEnumerator CenterOnFirstButton()
    {
        yield return 0;
        currentShowingButtonsParent.GetComponent<UICenterOnChild>().CenterOn(currentShowingButtons[0].transform);
    }

    /// <summary>
    /// Rotates the centre pivot to the given x and y angles and moves the camera to the given local
    /// position, both over one second with cubic easing. The parameter order differs from the x, y,
    /// z order of the targets: callers pass y rotation, z, y, x, then x rotation.
    /// </summary>
    public void TweenCamera(float cameraCenterRotationY, float cameraObjectPositionZ, float cameraObjectPositionY, float cameraObjectPositionX, float cameraCenterRotationX)
    {
        iTween.RotateTo(cameraCenter, iTween.Hash("x", cameraCenterRotationX, "y", cameraCenterRotationY, "time", 1, "easeType", "easeInOutCubic"));
        iTween.MoveTo(cameraObject, iTween.Hash("x", cameraObjectPositionX, "z", cameraObjectPositionZ, "y", cameraObjectPositionY, "time", 1f, "isLocal", true, "easeType", "easeInOutCubic"));
    }

    /// <summary>
    /// Copies the focused button's partsNameLocal to the label. Every button in
    /// currentShowingButtons needs a BodyPartsButton component.
    /// </summary>
    public void SetPartName()
    {
        partNameLabel.text = "" + currentShowingButtons[currentBodyButtonNumber].GetComponent<BodyPartsButton>().partsNameLocal;
    }

    /// <summary>
    /// The selected look stops the first sprite's alpha tween at fully opaque and shows the dark
    /// sprite. The unselected look restarts the tween and shows the second sprite.
    /// </summary>
    public void PartButtonSprite(bool selected)
    {
        if (selected)
        {
            PartButtonSpriteTwo.SetActive(false);
            PartButtonSpriteOne.GetComponent<TweenAlpha>().enabled = false;
            PartButtonSpriteOne.GetComponent<TweenAlpha>().value = 1;
            PartButtonSpriteDark.SetActive(true);
        }

        if(!selected)
        {
            PartButtonSpriteTwo.SetActive(true);
            PartButtonSpriteOne.GetComponent<TweenAlpha>().enabled = true;
            PartButtonSpriteDark.SetActive(false);
        }
    }

    /// <summary>
    /// Resets every button in the current row to normal scale and an opaque disabled colour, then
    /// enables or disables them all. When disabling, every button except the focused one gets a
    /// disabled colour with alpha 0.2, and the focused one is scaled to 1.1. The chosen item
    /// therefore stands out while the row is locked.
    /// </summary>
    public void SetActiveButtons(bool enabled)
    {
        for (i = 0; i < currentShowingButtons.Length; ++i)
        {
            currentShowingButtons[i].transform.localScale = new Vector3(1, 1, 1);

            currentShowingButtons[i].GetComponent<UIButton>().disabledColor = new Color(1, 1, 1, 1);

            if (!enabled)
            {
                if(i!=currentBodyButtonNumber)
                {
                    currentShowingButtons[i].GetComponent<UIButton>().disabledColor = new Color(1, 1, 1, 0.2f);
                }
                if(i== currentBodyButtonNumber)
                {
                    currentShowingButtons[i].transform.localScale = new Vector3(1.1f, 1.1f, 1);
                }
            }

            currentShowingButtons[i].GetComponent<UIButton>().isEnabled = enabled;
        }
    }

    /// <summary>
    /// Leaves the main screen. It slides the main buttons 300 units down while fading them,
    /// refreshes the cash label and opens the screen named by currentButtonName. On the first visit
    /// the swipe hint is removed after 3 seconds.
    /// </summary>
    public void ClickedCenterButton()
    {
        clickedSprite.SetActive(true);
        iTween.MoveTo(mainButtonsPivot, iTween.Hash("y", -300, "time", 0.5, "isLocal", true, "easeType", "easeInOutCubic"));
        mainButtonsParent.GetComponent<TweenAlpha>().from = 1;
        mainButtonsParent.GetComponent<TweenAlpha>().to = 0;
        TheManager.AlphaTweener(mainButtonsParent);
        TheManager.AlphaTweener(clickedSprite);
        cashLabel.text = "" + PlayerPrefs.GetInt(TheManager.currentPlayerName + "Cash");

        cameraRotateButtonObject.SetActive(true);

        if(tuningOpened == 0)
        {
            // Invoke calls by method name, so DisableSwipeAdvisor must keep that exact name.
            Invoke("DisableSwipeAdvisor", 3);
        }

        if (currentButtonName == "BODY PARTS")
        {
            OpenBodyParts();
        }

        if (currentButtonName == "VISUAL")
        {
            OpenVisual();
        }

        if (currentButtonName == "PERFORMANCE")
        {
            OpenPerformance();
        }

        if (mainAdvisorArrow.activeInHierarchy)
        {
            mainAdvisorArrow.SetActive(false);
        }

        clickAudioSource.PlayOneShot(generalClickClip);
    }

    /// <summary>
    /// Applies the same end-of-row rule as DisableUpperArrows to the main-screen category sprites.
    /// </summary>
    public void DisableArrowsMain()
    {
        rightArrow.isEnabled = true;
        leftArrow.isEnabled = true;

        if (currentButtonNumber == buttonSprites.Length - 1)
        {
            rightArrow.isEnabled = false;
        }

        if (currentButtonNumber == 0)
        {
            leftArrow.isEnabled = false;
        }
    }

    /// <summary>
    /// Switches from the main screen to the body-part row. It labels the install button INSTALL,
    /// focuses button 0, moves the camera to the default tuning view over 1.5 seconds, and sets the
    /// state to selectingMain so the next SelectButton opens a selector or sub-menu.
    /// </summary>
    public void OpenBodyParts()
    {
        currentTuningType = "BodyParts";
        installButtonLabel.text = "INSTALL";
        installedSpriteLabel.text = "INSTALLED";
        currentShowingButtons = bodyPartButtons;
        mainParent.SetActive(false);
        tuningParent.SetActive(true);
        currentBodyButtonNumber = 0;
        bodyPartButtonsParent.SetActive(true);
        currentShowingButtonsParent = bodyPartButtonsParent;
        TheManager.AlphaTweener(allButtonsScrollObject);

        DisableUpperArrows();

        PartButtonSprite(false);

        iTween.RotateTo(cameraCenter, iTween.Hash("y", -140, "time", 1, "easeType", "easeInOutCubic"));
        iTween.MoveTo(cameraObject, iTween.Hash("x", 0, "z", -5, "y", 0.2, "time", 1.5f, "isLocal", true, "easeType", "easeInOutCubic"));

        TheManager.AlphaTweener(tuningStructureParent);
        currentOperationType = "selectingMain";

        StartCoroutine(CenterOnFirstButton());
        SetPartName();
        TheManager.AlphaTweener(allButtonsScrollObject);
    }

    /// <summary>
    /// Same sequence as OpenBodyParts, for the visual row and with the labels PAINT and PAINTED.
    /// </summary>
    public void OpenVisual()
    {
        currentTuningType = "Visual";
        installButtonLabel.text = "PAINT";
        installedSpriteLabel.text = "PAINTED";
        currentShowingButtons = visualMainButtons;
        mainParent.SetActive(false);
        tuningParent.SetActive(true);
        currentBodyButtonNumber = 0;
        visualMainButtonsParent.SetActive(true);
        currentShowingButtonsParent = visualMainButtonsParent;

        DisableUpperArrows();

        PartButtonSprite(false);

        iTween.RotateTo(cameraCenter, iTween.Hash("y", -140, "time", 1, "easeType", "easeInOutCubic"));
        iTween.MoveTo(cameraObject, iTween.Hash("x", 0, "z", -5, "y", 0.2, "time", 1.5f, "isLocal", true, "easeType", "easeInOutCubic"));

        TheManager.AlphaTweener(tuningStructureParent);
        currentOperationType = "selectingMain";

        StartCoroutine(CenterOnFirstButton());
        SetPartName();
        TheManager.AlphaTweener(allButtonsScrollObject);
    }

    /// <summary>
    /// Same sequence as OpenBodyParts, for the performance row and with the INSTALL labels.
    /// </summary>
    public void OpenPerformance()
    {
        currentTuningType = "Performance";
        installButtonLabel.text = "INSTALL";
        installedSpriteLabel.text = "INSTALLED";
        currentShowingButtons = performanceButtons;
        mainParent.SetActive(false);
        tuningParent.SetActive(true);
        currentBodyButtonNumber = 0;
        performanceButtonsParent.SetActive(true);
        currentShowingButtonsParent = performanceButtonsParent;

        DisableUpperArrows();

        PartButtonSprite(false);

        iTween.RotateTo(cameraCenter, iTween.Hash("y", -140, "time", 1, "easeType", "easeInOutCubic"));
        iTween.MoveTo(cameraObject, iTween.Hash("x", 0, "z", -5, "y", 0.2, "time", 1.5f, "isLocal", true, "easeType", "easeInOutCubic"));

        TheManager.AlphaTweener(tuningStructureParent);
        currentOperationType = "selectingMain";

        StartCoroutine(CenterOnFirstButton());
        SetPartName();
        TheManager.AlphaTweener(allButtonsScrollObject);
    }

    public void OpenDashboard()
    {

    }

    /// <summary>
    /// Returns from a category row to the main screen. It reverses the camera and button slide,
    /// fades the main buttons back in from 0 to 1, refreshes the balances and resets the camera
    /// swivel.
    /// </summary>
    public void OpenMain()
    {
        tuningParent.SetActive(false);
        mainParent.SetActive(true);
        iTween.RotateTo(cameraCenter, iTween.Hash("y", -140, "time", 1, "easeType", "easeInOutCubic"));
        iTween.MoveTo(cameraObject, iTween.Hash("x", 1.3, "z", -4.3, "y", 0, "time", 1.1f, "isLocal", true, "easeType", "easeInOutCubic"));
        currentShowingButtonsParent.SetActive(false);
        iTween.MoveTo(mainButtonsPivot, iTween.Hash("y", 0, "time", 0.5, "isLocal", true, "easeType", "easeInOutCubic"));
        clickedSprite.SetActive(false);
        mainButtonsParent.GetComponent<TweenAlpha>().from = 0;
        mainButtonsParent.GetComponent<TweenAlpha>().to = 1;
        TheManager.AlphaTweener(mainButtonsParent);
        TheManager.AlphaTweener(allButtonsScrollObject);
        UpdateMainLabels();

        cameraRotateButtonObject.SetActive(false);

        iTween.RotateTo(cameraRotatePivot, iTween.Hash("x", 0f, "y", 0f, "z", 0f, "time", 1, "easeType", "easeInOutCubic", "islocal", true));

        // The integer overload of Random.Range excludes its upper bound, so it returns 0 to 9 and
        // only 9 passes the test. An interstitial shows on about one return in ten.
        if(Random.Range(0,10) > 8)
        {
            AppAdvisory.Ads.AdsManager.instance.ShowInterstitial();
        }
    }

    /// <summary>
    /// Steps the main-screen row by currentDirectionMain and slides the sprite parent to -250 times
    /// the new index, so index 2 gives -500. The previous sprite shrinks to 0.7 and the new one
    /// grows to 1. The label text changes after a 0.1-second delay while its fade runs.
    /// </summary>
    public void UpdateButtonPosition()
    {
        currentButtonNumber += currentDirectionMain;

        // The index is not clamped here; DisableArrowsMain disables the end arrows, and that is
        // what keeps it within buttonSprites.
        currentButtonName = buttonSprites[currentButtonNumber].GetComponent<MainGarageButtonProperties>().buttonName;

        iTween.MoveTo(buttonSpriteParent, iTween.Hash("x", currentButtonNumber * -250, "time", 0.3, "isLocal", true, "easeType", "easeInOutCubic"));
        iTween.ScaleTo(buttonSprites[currentButtonNumber - currentDirectionMain], iTween.Hash("x", 0.7f, "y", 0.7f, "time", 0.3, "isLocal", true, "easeType", "easeInOutCubic"));
        iTween.ScaleTo(buttonSprites[currentButtonNumber], iTween.Hash("x", 1f, "y", 1f, "time", 0.3, "isLocal", true, "easeType", "easeInOutCubic"));
        TheManager.AlphaTweener(buttonNameLabel.gameObject);
        StartCoroutine(UpdateButtonLabel());

        DisableArrowsMain();
    }

    /// <summary>
    /// Swaps the label text 0.1 seconds after the fade starts.
    /// </summary>
    IEnumerator UpdateButtonLabel()
    {
        yield return new WaitForSeconds(0.1f);
        buttonNameLabel.text = currentButtonName;
    }

    /// <summary>
    /// Leaves an item selector, with or without a purchase, by restoring what is installed. The
    /// preview is replaced by the remembered item, rims return to the installed family and size,
    /// paint previews are redone by TheManager.SetPartColors, and wheel offsets return to
    /// installedWheelWidthX. The selector UI is then hidden and the row re-enabled.
    /// </summary>
    void GoBackApply()
    {
        // The centre pivot tilts back to 5 degrees on x over two seconds while the camera returns.
        iTween.RotateTo(cameraCenter, iTween.Hash("x", 5f, "time", 2, "easeType", "easeOutCubic"));
        cameraRotatePivot.GetComponent<CameraRotateAroundObject>().reset = true;
        cameraRotateButtonObject.SetActive(true);
        
        bodyPartsLeftArrow.isEnabled = true;
        bodyPartsLeftArrow.isEnabled = true;
        SetActiveButtons(true);

        // For ordinary body parts, hides the preview and shows the remembered index. After a
        // purchase the two indices are equal, so the bought part stays visible.
        if (currentTuningType == "BodyParts" && !rimEditing)
        {
            currentShowingArray[currentArrayNumber].SetActive(false);
            currentShowingArray[currentArrayNumberToRemember].SetActive(true);
        }
        // For rims, reloads TheManager's values so the installed type and tire size include any
        // purchase. It then hides the preview in the browsed family, points the aliases at the
        // installed family and shows the remembered index there.
        if (rimEditing == true)
        {
            currentRimArrayNumber = currentArrayNumberToRemember;
            TheManager.GetCurrentCarValues(true);
            showingRimsFL[currentArrayNumber].SetActive(false);
            showingRimsFR[currentArrayNumber].SetActive(false);
            showingRimsRL[currentArrayNumber].SetActive(false);
            showingRimsRR[currentArrayNumber].SetActive(false);
            // Stock uses the single-slot arrays, so in that case the remembered index must be 0.
            if (TheManager.currentRimType == "Stock")
            {
                showingRimsFL = stockRimFL;
                showingRimsFR = stockRimFR;
                showingRimsRL = stockRimRL;
                showingRimsRR = stockRimRR;

            }
            if (TheManager.currentRimType == "Street")
            {
                showingRimsFL = standardRimsFL;
                showingRimsFR = standardRimsFR;
                showingRimsRL = standardRimsRL;
                showingRimsRR = standardRimsRR;

            }
            if (TheManager.currentRimType == "Racing")
            {
                showingRimsFL = racingRimsFL;
                showingRimsFR = racingRimsFR;
                showingRimsRL = racingRimsRL;
                showingRimsRR = racingRimsRR;
            }

            if (TheManager.currentRimType == "Classic")
            {
                showingRimsFL = classicRimsFL;
                showingRimsFR = classicRimsFR;
                showingRimsRL = classicRimsRL;
                showingRimsRR = classicRimsRR;
            }

            if (TheManager.currentRimType == "Deep")
            {
                showingRimsFL = deepRimsFL;
                showingRimsFR = deepRimsFR;
                showingRimsRL = deepRimsRL;
                showingRimsRR = deepRimsRR;
            }

            if (TheManager.currentRimType == "Futuristic")
            {
                showingRimsFL = futuristicRimsFL;
                showingRimsFR = futuristicRimsFR;
                showingRimsRL = futuristicRimsRL;
                showingRimsRR = futuristicRimsRR;
            }

            showingRimsFL[currentArrayNumberToRemember].SetActive(true);
            showingRimsFR[currentArrayNumberToRemember].SetActive(true);
            showingRimsRL[currentArrayNumberToRemember].SetActive(true);
            showingRimsRR[currentArrayNumberToRemember].SetActive(true);
            // Reapplies the installed tire size, undoing size previews made with the larger and
            // smaller buttons.
            SetRimSize(TheManager.currentTireSizeID);
            rimSizeSetterParent.SetActive(false);
        }

        // Paint previews change the materials directly, so they are rebuilt from the saved colours
        // when the installing state is left.
        if (currentTuningType == "Visual" && currentOperationType=="installing")
        {
            colorSetterParent.SetActive(false);
            metallicParent.SetActive(false);
            softnessSlider.SetActive(false);
            windowTintSlider.SetActive(false);
            TheManager.SetPartColors();
        }

        // Moves every wheel by wheel 0's offset from the installed x, with the right-side wheels
        // moving by the mirrored amount. With an installed x of -0.8 and a previewed x of -1.0,
        // the offset is -0.2, and wheel 0 returns to -0.8.
        if(currentPartsName == "WIDE BODIES")
        {
            Vector3 widthVectorReal = new Vector3((currentPartKeeper.wheelPositions[0].transform.localPosition.x - installedWheelWidthX), 0, 0);
            currentPartKeeper.wheelPositions[0].transform.localPosition -= widthVectorReal;
            currentPartKeeper.wheelPositions[1].transform.localPosition += widthVectorReal;
            currentPartKeeper.wheelPositions[2].transform.localPosition -= widthVectorReal;
            currentPartKeeper.wheelPositions[3].transform.localPosition += widthVectorReal;
        }

        PartButtonSprite(false);
        selectorDotsParent.SetActive(false);
        installButton.SetActive(false);
        installedSprite.SetActive(false);
        selectButton.SetActive(true);
        cameraRotateButtonObject.SetActive(true);
        DisableUpperArrows();
        upperBackground.alpha = 0.7f;
        iTween.MoveTo(cameraObject, iTween.Hash("x", 0, "z", -5, "y", 0.1, "time", 2, "isLocal", true, "easeType", "easeOutCubic"));
        costParent.SetActive(false);
        if (currentTuningType == "Performance")
        {
            performanceInfoParent.SetActive(false);
            performanceSelectorParent.SetActive(false);
            performanceLockedInfoParent.SetActive(false);
            performanceUnlockedInfoParent.SetActive(false);
        }
        // The install button may have been disabled for a locked package, so it is re-enabled for
        // the next selector.
        installButton.GetComponent<UIButton>().isEnabled = true;
    }

    /// <summary>
    /// Leaves a sub-menu row. It hides the row, restores the previous parent, buttons and focused
    /// index saved by SelectButton, and centres the scroll on that button at once.
    /// </summary>
    void GoBackAlt()
    {
        cameraRotateButtonObject.SetActive(true);
        iTween.RotateTo(cameraCenter, iTween.Hash("x", 5f, "time", 2, "easeType", "easeOutCubic"));
        cameraRotatePivot.GetComponent<CameraRotateAroundObject>().reset = true;
        currentShowingButtonsParent.SetActive(false);
        previousShowingParent.SetActive(true);
        currentShowingButtonsParent = previousShowingParent;
        currentShowingButtons = previousShowingButtons;
        currentBodyButtonNumber = previousButtonNumber;
        SetPartName();
        
        currentShowingButtonsParent.GetComponent<UICenterOnChild>().CenterOn(currentShowingButtons[currentBodyButtonNumber].transform);
        DisableUpperArrows();
        TheManager.AlphaTweener(allButtonsScrollObject);
    }

    /// <summary>
    /// Back button handler. It first runs the action for the current state, then moves the state
    /// back one step. selectingAlt goes to selectingMain, and installing goes to selectingAlt, or
    /// straight to selectingMain for ordinary body parts and performance items, which have no
    /// sub-menu to return to.
    /// </summary>
    public void GoBack()
    {
        if (currentOperationType=="installing")
        {
            GoBackApply();
        }

        if(currentOperationType=="selectingMain")
        {
            OpenMain();
        }

        if (currentOperationType == "selectingAlt")
        {
            allButtonsScrollObject.GetComponent<UIPanel>().alpha = 0;
            GoBackAlt();
            
        }

        // This test runs before the installing one, so an installing state is moved only by the
        // block below, and a state just set to selectingMain is not moved again in the same call.
        if (currentOperationType=="selectingAlt")
        {
            currentOperationType = "selectingMain";
        }

        if(currentOperationType == "installing")
        {
            currentOperationType = "selectingAlt";
            if (currentTuningType == "BodyParts" && !rimEditing)
            {
                currentOperationType = "selectingMain";
            }
            if(currentTuningType == "Performance")
            {
                currentOperationType = "selectingMain";
            }
            // Rim editing ends whenever the installing state is left.
            rimEditing = false;
        }
    }

    /// <summary>
    /// Handles one step in the open selector. It adds currentDirection to currentArrayNumber,
    /// previews the new item, updates the installed badge, cost and arrows, and plays a click. The
    /// index is not clamped here; DisableSelectorArrow disables the arrow at each end of the list.
    /// </summary>
    public void SelectorArrow()
    {
        
        currentArrayNumber += currentDirection;
        if (currentTuningType == "BodyParts")
        {
            // The dots slide with the index so the chosen dot stays at the origin.
            iTween.MoveTo(partSelectorDots, iTween.Hash("y", currentArrayNumber * dotDistance, "time", 0.5, "isLocal", true));
            
            
            if (!rimEditing)
            {
                UpdateShowingPart();
            }
            else
            {
                UpdateShowingRim();
            }
            // The badge can apply only when the preview comes from the installed family. In
            // another rim family, every position shows the install button.
            if (!rimEditing || TheManager.currentRimType == selectedRimType)
            {
                if (currentArrayNumber == currentArrayNumberToRemember)
                {
                    installButton.SetActive(false);
                    installedSprite.SetActive(true);
                    costParent.SetActive(false);
                }
                else
                {
                    installButton.SetActive(true);
                    installedSprite.SetActive(false);
                    costParent.SetActive(true);
                }
            }
            else
            {
                installButton.SetActive(true);
                installedSprite.SetActive(false);
                costParent.SetActive(true);
            }
            
            
            // The price label follows the previewed item. For rim families currentShowingArray is
            // the prefab array, whose PartProperties carry the price.
            costLabel.text = "" + TheManager.partPrice(currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().price);
            clickAudioSource.PlayOneShot(bodyPartsSelectorClip,0.6f);
        }

        if(currentTuningType == "Visual")
        {
            iTween.MoveTo(partSelectorDots, iTween.Hash("y", currentArrayNumber * dotDistance, "time", 0.5, "isLocal", true));
            UpdateShowingTexture();
            if (currentArrayNumber == currentArrayNumberToRemember)
            {
                installButton.SetActive(false);
                installedSprite.SetActive(true);
                costParent.SetActive(false);
            }
            else
            {
                installButton.SetActive(true);
                installedSprite.SetActive(false);
                costParent.SetActive(true);
            }
            clickAudioSource.PlayOneShot(visualSelectorClip);
        }

        if (currentTuningType == "Performance")
        {
            // The selector index is relative to the installed level. With level 2 installed and
            // index 1, the previewed level is 3, so an engine costs enginePrices[3] = 7000.
            adjustedPerformanceArrayNumber = currentArrayNumber + selectedPerformanceLevel;

            SetPerformancePackageNames(adjustedPerformanceArrayNumber, selectedStockLevel - selectedPerformanceLevel);
            iTween.MoveTo(performanceSelectorBoxesParent, iTween.Hash("y", currentArrayNumber * packageDistance, "time", 0.4, "isLocal", true, "easeType", "easeInOutCubic"));

            // The package is unlocked when its required level is at most the player's current
            // event level.
            if (TheManager.performancePackRequiredLevel(adjustedPerformanceArrayNumber) <= TheManager.currentEventLevel(TheManager.currentLeague(TheManager.currentCup())))
            {
                performanceLockedInfoParent.SetActive(false);
                performanceUnlockedInfoParent.SetActive(true);

                installButton.GetComponent<UIButton>().isEnabled = true;

                switch (currentPartsName)
                {
                    case "ENGINE":
                        currentPrice = enginePrices[adjustedPerformanceArrayNumber];
                        break;

                    case "TRANSMISSION":
                        currentPrice = transmissionPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "GEARBOX":
                        currentPrice = gearboxPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "NITROUS OXIDE":
                        currentPrice = nitroPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "TURBOCHARGER":
                        currentPrice = turbochargerPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "SUPERCHARGER":
                        currentPrice = superchargerPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "STEERING SYSTEM":
                        currentPrice = steeringSystemPrices[adjustedPerformanceArrayNumber];
                        break;

                    case "TIRES":
                        currentPrice = tirePrices[adjustedPerformanceArrayNumber];
                        break;

                    case "SUSPENSIONS":
                        currentPrice = suspensionPrices[adjustedPerformanceArrayNumber];
                        break;
                }

                costLabel.text = "" + currentPrice;

                // The bars are drawn in two passes. TheManager's level is first set to the
                // installed value for the plain bars, then to the previewed value for the delta
                // bars. TheManager is left holding the previewed level until values are reloaded.
                switch (currentPartsName)
                {
                    case "ENGINE":
                        TheManager.currentEngineLevel = selectedPerformanceLevel;
                        break;

                    case "TRANSMISSION":
                        TheManager.currentTransmissionLevel = selectedPerformanceLevel;
                        break;

                    case "GEARBOX":
                        TheManager.currentGearLevel = selectedPerformanceLevel;
                        break;

                    case "NITROUS OXIDE":
                        TheManager.currentNOSLevel = selectedPerformanceLevel;
                        break;

                    case "TURBOCHARGER":
                        TheManager.currentTurboLevel = selectedPerformanceLevel;
                        break;

                    case "SUPERCHARGER":
                        TheManager.currentSuperchargerLevel = selectedPerformanceLevel;
                        break;

                    case "STEERING SYSTEM":
                        TheManager.currentSteeringLevel = selectedPerformanceLevel;
                        break;

                    case "TIRES":
                        TheManager.currentTireLevel = selectedPerformanceLevel;
                        break;

                    case "SUSPENSIONS":
                        TheManager.currentSuspensionLevel = selectedPerformanceLevel;
                        break;
                }

                SetPerformanceBars();

                switch (currentPartsName)
                {
                    case "ENGINE":
                        TheManager.currentEngineLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "TRANSMISSION":
                        TheManager.currentTransmissionLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "GEARBOX":
                        TheManager.currentGearLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "NITROUS OXIDE":
                        TheManager.currentNOSLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "TURBOCHARGER":
                        TheManager.currentTurboLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "SUPERCHARGER":
                        TheManager.currentSuperchargerLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "STEERING SYSTEM":
                        TheManager.currentSteeringLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "TIRES":
                        TheManager.currentTireLevel = adjustedPerformanceArrayNumber;
                        break;

                    case "SUSPENSIONS":
                        TheManager.currentSuspensionLevel = adjustedPerformanceArrayNumber;
                        break;
                }

                SetDeltaPerformanceBars();
            }
            else
            {
                // For a locked package, the label shows TheManager.leagues at index 2 * level - 1,
                // so level 3 reads entry 5.
                performanceRequiredLevelLabel.text = "" + TheManager.leagues[(adjustedPerformanceArrayNumber*2)-1];
                performanceLockedInfoParent.SetActive(true);
                performanceUnlockedInfoParent.SetActive(false);

                installButton.GetComponent<UIButton>().isEnabled = false;
            }
            // Index 0 is always the installed level, so it shows the badge and hides the cost.
            if (currentArrayNumber == 0)
            {
                installButton.SetActive(false);
                installedSprite.SetActive(true);
                costParent.SetActive(false);
            }
            else
            {
                installButton.SetActive(true);
                installedSprite.SetActive(false);
                costParent.SetActive(true);
            }
        }

        DisableSelectorArrow();
        if (selectedAdvisorArrow.activeInHierarchy)
        {
            selectedAdvisorArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Scales the plain bars on x by normalized values computed from TheManager's current levels.
    /// The caller decides which levels are current when this runs.
    /// </summary>
    void SetPerformanceBars()
    {
        TheManager.GetNormalizedPerformanceValues(true);
        accelerationBar.transform.localScale = new Vector3(TheManager.normalizedAcceleration, 1, 1);
        topSpeedBar.transform.localScale = new Vector3(TheManager.normalizedTopSpeed, 1, 1);
        handlingBar.transform.localScale = new Vector3(TheManager.normalizedHandling, 1, 1);
    }

    /// <summary>
    /// Same computation as SetPerformanceBars, written to the delta bars. Calling it after the
    /// previewed level is set shows the preview.
    /// </summary>
    void SetDeltaPerformanceBars()
    {
        TheManager.GetNormalizedPerformanceValues(true);
        accelerationDeltaBar.transform.localScale = new Vector3(TheManager.normalizedAcceleration, 1, 1);
        topSpeedDeltaBar.transform.localScale = new Vector3(TheManager.normalizedTopSpeed, 1, 1);
        handlingDeltaBar.transform.localScale = new Vector3(TheManager.normalizedHandling, 1, 1);
    }

    /// <summary>
    /// Writes the full package name for levels 0 to 5 to the info label. Any other level leaves the
    /// label unchanged.
    /// </summary>
    void SetPerformancePackageNames(int packNumber, int difference)
    {
        switch (packNumber)
        {
            case 0:
                performancePackNameLabel.text = "STOCK";
                break;

            case 1:
                performancePackNameLabel.text = "STREET PACKAGE";
                break;

            case 2:
                performancePackNameLabel.text = "RACING PACKAGE";
                break;

            case 3:
                performancePackNameLabel.text = "PRO PACKAGE";
                break;

            case 4:
                performancePackNameLabel.text = "EXTREME PACKAGE";
                break;

            case 5:
                performancePackNameLabel.text = "ULTIMATE PACKAGE";
                break;
        }
    }

    /// <summary>
    /// Short name shown on a package row for levels 0 to 5, or PACKAGE for any other value.
    /// </summary>
    string PackageSelectorName(int packNumber, int difference)
    {
        switch (packNumber)
        {
            case 0:
                return "STOCK";

            case 1:
                return "STREET";

            case 2:
                return "RACING";

            case 3:
                return "PRO";

            case 4:
                return "EXTREME";

            case 5:
                return "ULTIMATE";
            default:
                return "PACKAGE";
        }
    }

    /// <summary>
    /// Enables the vertical arrows, then disables the one at each end of the list the current mode
    /// uses: currentShowingArray for body parts and rims, currentShowingTextures for vinyls, and
    /// packageObjects for performance, which has its own pair of arrows. For a list of one, both
    /// arrows are disabled.
    /// </summary>
    public void DisableSelectorArrow()
    {
        selectorUpArrow.isEnabled = true;
        selectorDownArrow.isEnabled = true;
        if (currentTuningType == "BodyParts")
        {
            if (currentArrayNumber == currentShowingArray.Length - 1)
            {
                selectorDownArrow.isEnabled = false;
            }
            if (currentArrayNumber == 0)
            {
                selectorUpArrow.isEnabled = false;
            }
        }
        // Vinyl ends are checked only while the arrows are shown. Paint and tint items have no
        // list, so their arrows stay enabled.
        if(currentTuningType == "Visual" && selectorUpArrow.gameObject.activeInHierarchy)
        {
            if (currentArrayNumber == currentShowingTextures.Length - 1)
            {
                selectorDownArrow.isEnabled = false;
            }
            if (currentArrayNumber == 0)
            {
                selectorUpArrow.isEnabled = false;
            }
        }
        if(currentTuningType == "Performance")
        {
            packageSelectorUpArrow.isEnabled = true;
            packageSelectorDownArrow.isEnabled = true;

            if (currentArrayNumber == packageObjects.Length- 1)
            {
                packageSelectorDownArrow.isEnabled = false;
            }
            if (currentArrayNumber == 0)
            {
                packageSelectorUpArrow.isEnabled = false;
            }
        }
    }

    /// <summary>
    /// Completes a purchase after confirmation. It stores the new balance, awards level points
    /// equal to one tenth of the price, and writes the chosen item to per-car PlayerPrefs keys. It
    /// relies on AskConfirmation having read currentCash and on currentPrice matching the item; a
    /// price of 7000 passes 700 to AddLevelPoints.
    /// </summary>
    public void ApplyChanges()
    {
        // The balance written is currentCash - currentPrice, and the label then shows the stored
        // value.
        PlayerPrefs.SetInt(TheManager.currentPlayerName + "Cash", currentCash - currentPrice);
        cashLabel.text = "" + PlayerPrefs.GetInt(TheManager.currentPlayerName + "Cash");
        TheManager.AddLevelPoints(currentPrice / 10f);
        // After a body-part purchase the remembered index becomes the current one, so the badge
        // shows and GoBackApply keeps the part.
        if (currentTuningType == "BodyParts")
        {
            //Buy Parts
            currentArrayNumberToRemember = currentArrayNumber;
            installButton.SetActive(false);
            installedSprite.SetActive(true);
            if (currentPartsName == "REAR BUMPERS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentBackBumperID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            if (currentPartsName == "FRONT BUMPERS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentFrontBumperID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            if (currentPartsName == "HOODS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentHoodID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            if (currentPartsName == "SIDE SKIRTS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentSidePanelID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            // The width is saved for the offset Awake applies on the next visit, and
            // installedWheelWidthX is updated so GoBackApply keeps the new wheel positions.
            if (currentPartsName == "WIDE BODIES")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentWideBodyID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodyWidth", currentShowingArray[currentArrayNumber].GetComponent<WideBodyProperties>().width);
                installedWheelWidthX = currentPartKeeper.wheelPositions[0].transform.localPosition.x;
            }
            if (currentPartsName == "ROOF SCOOPS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentRoofScoopID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            if (currentPartsName == "SPOILERS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentSpoilerID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
            }
            // A rim purchase saves the family, the ID and the tire size chosen with the size
            // buttons, and updates TheManager's tire size so later restores use it.
            if (rimEditing == true)
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentRimType", selectedRimType);
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentRimID", currentShowingArray[currentArrayNumber].GetComponent<PartProperties>().partNo);
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentTireSizeID", selectedTireSizeID);
                TheManager.currentTireSizeID = selectedTireSizeID;
            }
            // Plays a random install clip at half volume.
            installPartAudioSource.PlayOneShot(installPartClips[Random.Range(0, installPartClips.Length)],0.5f);
        }

        if (currentTuningType == "Visual")
        {
            // Full-body paint writes one colour, softness and metallic value to every body panel
            // key, including the spoiler, hood inlet and roof scoop.
            if (currentPartsName == "FULL-BODY PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearBumperColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontBumperColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideSkirtsColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentWideBodyColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentDoorsColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentTrunkLidColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSpoilerColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodInletColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofScoopColor", tuningColorSetter.color.ToColor());

                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "RIM PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRimColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRimSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRimMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "CALIPER PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentCaliperColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentCaliperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentCaliperMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "SPOILER PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSpoilerColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "HOOD PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "ROOF PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "ROOF SCOOP PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofScoopColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "TRUNK LID PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentTrunkLidColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "WIDE BODY PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentWideBodyColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "REAR BUMPER PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearBumperColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "FRONT BUMPER PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontBumperColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "DOORS PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentDoorsColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "SIDE SKIRTS PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideSkirtsColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "HOOD INLET PAINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodInletColor", tuningColorSetter.color.ToColor());
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletMetallic", tuningColorSetter.metallic);
            }

            // The metal items save tuningColorSetter.colorToSet, not the picker colour, together
            // with the chosen softness and metallic values.
            if (currentPartsName == "FULL-BODY METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearBumperColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontBumperColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideSkirtsColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentWideBodyColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentDoorsColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentTrunkLidColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSpoilerColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodInletColor", tuningColorSetter.colorToSet);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofScoopColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsMetallic", tuningColorSetter.metallic);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "RIMS METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRimColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRimSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRimMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "SPOILER METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSpoilerColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSpoilerMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "HOOD METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "ROOF METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "ROOF SCOOP METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRoofScoopColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRoofScoopMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "TRUNK LID METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentTrunkLidColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentTrunkLidMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "WIDE BODY METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentWideBodyColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodySoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentWideBodyMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "REAR BUMPER METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearBumperColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentRearBumperMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "FRONT BUMPER METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontBumperColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentFrontBumperMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "DOORS METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentDoorsColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentDoorsMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "SIDE SKIRTS METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideSkirtsColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentSideSkirtsMetallic", tuningColorSetter.metallic);
            }

            if (currentPartsName == "HOOD INLET METAL")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentHoodInletColor", tuningColorSetter.colorToSet);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletSoftness", tuningColorSetter.softness);
                PlayerPrefs.SetFloat("" + TheManager.currentCar + "CurrentHoodInletMetallic", tuningColorSetter.metallic);
            }

            // A vinyl purchase saves the category, the texture's asset name and the tint, then
            // reloads TheManager's values.
            if (currentPartsName == "PLAIN VINYLS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentVinylType", "Plain");
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentVinylName", currentShowingTextures[currentArrayNumber].name);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentVinylColor", tuningColorSetter.color.ToColor());
                TheManager.GetCurrentCarValues(true);
            }

            if (currentPartsName == "LEGENDARY VINYLS")
            {
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentVinylType", "Legendary");
                PlayerPrefs.SetString("" + TheManager.currentCar + "CurrentVinylName", currentShowingTextures[currentArrayNumber].name);
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentVinylColor", tuningColorSetter.color.ToColor());
                TheManager.GetCurrentCarValues(true);
            }

            // Full tint writes the same colour to the front, rear and side window keys.
            if (currentPartsName == "FULL WINDOW TINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontWindowColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearWindowColor", tuningColorSetter.color.ToColor());
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideWindowColor", tuningColorSetter.color.ToColor());
            }
            if (currentPartsName == "FRONT WINDOW TINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentFrontWindowColor", tuningColorSetter.color.ToColor());
            }
            if (currentPartsName == "REAR WINDOW TINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentRearWindowColor", tuningColorSetter.color.ToColor());
            }
            if (currentPartsName == "SIDE WINDOW TINT")
            {
                PlayerPrefsX.SetColor("" + TheManager.currentCar + "CurrentSideWindowColor", tuningColorSetter.color.ToColor());
            }

            installPartAudioSource.PlayOneShot(visualPaintClip);
            

        }

        // A performance purchase saves the absolute level previewed in SelectorArrow.
        if (currentTuningType == "Performance")
        {
            switch (currentPartsName)
            {
                case "ENGINE":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentEngineLevel", adjustedPerformanceArrayNumber);
                    break;

                case "TRANSMISSION":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentTransmissionLevel", adjustedPerformanceArrayNumber);
                    break;

                case "GEARBOX":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentGearLevel", adjustedPerformanceArrayNumber);
                    break;

                case "NITROUS OXIDE":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentNOSLevel", adjustedPerformanceArrayNumber);
                    break;

                case "TURBOCHARGER":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentTurboLevel", adjustedPerformanceArrayNumber);
                    break;

                case "SUPERCHARGER":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentSuperchargerLevel", adjustedPerformanceArrayNumber);
                    break;

                case "STEERING SYSTEM":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentSteeringLevel", adjustedPerformanceArrayNumber);
                    break;

                case "TIRES":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentTireLevel", adjustedPerformanceArrayNumber);
                    break;

                case "SUSPENSIONS":
                    PlayerPrefs.SetInt("" + TheManager.currentCar + "CurrentSuspensionLevel", adjustedPerformanceArrayNumber);
                    break;
            }

            installPartAudioSource.PlayOneShot(installPartClips[Random.Range(0, installPartClips.Length)],0.5f);
        }
    }

    /// <summary>
    /// Checks the balance before buying. Body parts are priced now, from the previewed prefab
    /// through partPrice; other modes use currentPrice as set when the item or package was chosen.
    /// With 5000 cash and a price of 7000 the not-enough-cash popup appears; when the amounts are
    /// equal the confirm panel opens.
    /// </summary>
    public void AskConfirmation()
    {
        currentCash = PlayerPrefs.GetInt(TheManager.currentPlayerName + "Cash");
        if (currentTuningType == "BodyParts")
        {
            partProperties = currentShowingArray[currentArrayNumber].GetComponent<PartProperties>();
            currentPrice = TheManager.partPrice(partProperties.price);
        }
        if (currentTuningType == "Visual")
        {
        }
        if (currentCash >= currentPrice)
        {
            confirmParent.SetActive(true);
            // The yes and no buttons slide to x = ±100 in 0.2 seconds.
            iTween.MoveTo(yesButton, iTween.Hash("x", 100, "time", 0.2, "isLocal", true, "easeType", "easeOutExpo"));
            iTween.MoveTo(noButton, iTween.Hash("x", -100, "time", 0.2, "isLocal", true, "easeType", "easeOutExpo"));
        }
        else
        {
            notEnoughCashParent.SetActive(true);
            TheManager.AlphaTweener(notEnoughCashParent);
            TheManager.ScaleTweener(notEnoughCashPivot);
        }
        if (installAdvisorArrow.activeInHierarchy)
        {
            installAdvisorArrow.SetActive(false);
        }
    }

    /// <summary>
    /// Hides the confirmation panel and moves the yes and no buttons out to x = ±1500, where
    /// AskConfirmation slides them in from.
    /// </summary>
    public void DisableConfirmation()
    {
        confirmParent.SetActive(false);
        iTween.MoveTo(yesButton, iTween.Hash("x", 1500, "time", 0.2, "isLocal", true));
        iTween.MoveTo(noButton, iTween.Hash("x", -1500, "time", 0.2, "isLocal", true));
    }

    public void LookCar(bool active)
    {
        if (active == true)
        {
        }
    }

    /// <summary>
    /// Fills the main labels from per-player PlayerPrefs. The n0 format adds group separators and
    /// no decimals. Distance is kilometres times mileMultiplier with one decimal, so 100 km shows
    /// as 62.1 when Mile is chosen.
    /// </summary>
    private void UpdateMainLabels()
    {
        mainCashLabel.text = "" + PlayerPrefs.GetInt(TheManager.currentPlayerName + "Cash").ToString("n0");
        mainSpLabel.text = "" + PlayerPrefs.GetInt(TheManager.currentPlayerName + "SP").ToString("n0");
        mainDiamondLabel.text = "" + PlayerPrefs.GetInt(TheManager.currentPlayerName + "Diamond").ToString("n0");
        mainKMLabel.text = "" + (PlayerPrefs.GetFloat(TheManager.currentPlayerName + "DriveKM") * mileMultiplier).ToString("n1");
    }

    /// <summary>
    /// Destroys the fader object that Awake activated.
    /// </summary>
    public void DisableFader()
    {
        Destroy(startFader);
    }

    /// <summary>
    /// Steps the rim size up by one, updates the slider, applies the matching tire ID, shows the
    /// cost and re-checks the size buttons. The level is not clamped here; SetActiveRimSizeButtons
    /// disables this button at level 6.
    /// </summary>
    public void LargerRimButton()
    {
        currentRimSizeLevel += 1;
        SetRimSizeSlider();
        SetRimSize(getTireSizeID(currentRimSizeLevel));
        costParent.SetActive(true);
        SetActiveRimSizeButtons();
    }

    /// <summary>
    /// Mirror of LargerRimButton that steps down; the button is disabled at level 0.
    /// </summary>
    public void SmallerRimButton()
    {
        currentRimSizeLevel -= 1;
        SetRimSizeSlider();
        SetRimSize(getTireSizeID(currentRimSizeLevel));
        costParent.SetActive(true);
        SetActiveRimSizeButtons();
    }

    /// <summary>
    /// Maps levels 0 to 6 onto the slider as level / 6, using 0.166666, so level 3 gives about 0.5
    /// and level 6 about 1.
    /// </summary>
    void SetRimSizeSlider()
    {
        rimSizeBar.value = (currentRimSizeLevel * 0.166666f);
    }

    /// <summary>
    /// Level 0 maps to 070, and each step up lowers the ID by 10, ending at 010 for level 6. Any
    /// other level falls back to 040, the ID for level 3.
    /// </summary>
    string getTireSizeID(int rimSizeLevel)
    {
        switch (rimSizeLevel)
        {
            case 0:
                return "070";
            case 1:
                return "060";             
            case 2:
                return "050";
            case 3:
                return "040";
            case 4:
                return "030";
            case 5:
                return "020";
            case 6:
                return "010";
        }

        return "040";
    }

    /// <summary>
    /// Inverse of getTireSizeID for the seven known IDs, so getRimSizeLevel(getTireSizeID(n))
    /// equals n for n from 0 to 6. An unknown ID gives 3.
    /// </summary>
    int getRimSizeLevel(string tireSizeID)
    {
        switch (tireSizeID)
        {
            case "010":
                return 6;
            case "020":
                return 5;
            case "030":
                return 4;
            case "040":
                return 3;
            case "050":
                return 2;
            case "060":
                return 1;
            case "070":
                return 0;
        }

        return 3;
    }

    /// <summary>
    /// Keeps the size level within 0 to 6 by disabling the larger button at 6 and the smaller
    /// button at 0.
    /// </summary>
    void SetActiveRimSizeButtons()
    {
        largerRimButton.isEnabled = true;
        smallerRimButton.isEnabled = true;

        if (currentRimSizeLevel == 6)
        {
            largerRimButton.isEnabled = false;
        }

        if (currentRimSizeLevel == 0)
        {
            smallerRimButton.isEnabled = false;
        }
    }

    /// <summary>
    /// Called by name through Invoke from ClickedCenterButton on the first visit.
    /// </summary>
    void DisableSwipeAdvisor()
    {
        swipeAdvisorParent.SetActive(false);
    }
}
