/*
 * Sets up the game's controllers and drives its first load. Awake stores this object as Instance,
 * keeps it across scene loads, gathers the controllers on its own object and creates the privacy
 * and billing controllers. The Start coroutine then raises LoadPhase once a frame over three
 * frames, creating and signing in the game services on the way. It finally sets Loaded and shows
 * the SmartPassCheck screen. Level initialisation records the current level, which the restart and
 * continue calls are passed to; the ad calls depend on whether the black product has been bought.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in the Systems scene and is kept across scene loads. It holds the game's controllers,
/// loads the game in phases (the Loading canvas shows them), then shows the first screen, and
/// joins the level flow, the store and the ads.
/// </summary>
public class GameController : MonoBehaviour
{
	/// <summary>
	/// One product unlocks the black levels and removes the ads; it is listed as not consumable, so
	/// it stays owned.
	/// </summary>
	public const string BLACK_PRODUCT_ID = "com.alvivik.alvivik.black";
	private const string SYSTEMS_SCENE_NAME = "Systems";

	/// <summary>
	/// Set by the most recent Awake and cleared only by the instance it points to.
	/// </summary>
	private static GameController s_instance;

	[SerializeField] private UIController m_uiController;

	private GameData m_gameData;
	private ContinueController m_continueController;
	private BillingController m_billingController;
	private PrivacyController m_privacyController;
	private DeviceQuality m_deviceQuality;
	private RecordingController m_recordingController;
	private AdsController m_adsController;
	private InteractiveElementController m_interactiveElementController;
	private LastBallTriggerController m_lastBallTriggerController;
	private BallController m_ballController;
	private LoadingController m_loadingController;
	private IGameServices m_gameServices;
	private LevelData m_currentLevelData;
	private Level m_currentLevel;
	private bool m_loaded;
	private int m_loadPhase;

	public static GameController Instance { get { return s_instance; } }

	public GameData GameData { get { return m_gameData; } }
	public UIController UIController { get { return m_uiController; } }
	public ContinueController ContinueController { get { return m_continueController; } }
	public BillingController BillingController { get { return m_billingController; } }
	public PrivacyController PrivacyController { get { return m_privacyController; } }
	public DeviceQuality DeviceQuality { get { return m_deviceQuality; } }
	public RecordingController RecordingController { get { return m_recordingController; } }
	/// <summary>
	/// Null until InitialiseAds.
	/// </summary>
	public AdsController AdsController { get { return m_adsController; } }
	public InteractiveElementController InteractiveElementController { get { return m_interactiveElementController; } }
	public LastBallTriggerController LastBallTriggerController { get { return m_lastBallTriggerController; } }
	public BallController BallController { get { return m_ballController; } }
	public LoadingController LoadingController { get { return m_loadingController; } }
	public IGameServices GameServices { get { return m_gameServices; } }
	public LevelData CurrentLevelData { get { return m_currentLevelData; } }
	public Level CurrentLevel { get { return m_currentLevel; } }
	public bool Loaded { get { return m_loaded; } }
	public int LoadPhase { get { return m_loadPhase; } }

	/// <summary>
	/// A level scene played on its own has no Systems set-up, so it is made here.
	/// </summary>
	public static void ForceCreate()
	{
		if (s_instance == null)
		{
			// Additive, so the level scene being played stays loaded beside Systems.
			SceneManager.LoadScene(SYSTEMS_SCENE_NAME, LoadSceneMode.Additive);
		}
	}

	protected void Awake()
	{
		// No check for an existing instance: the latest GameController to wake becomes Instance.
		s_instance = this;
		DontDestroyOnLoad(gameObject);

		m_gameData = GetComponent<GameData>();
		m_continueController = GetComponent<ContinueController>();
		m_deviceQuality = GetComponent<DeviceQuality>();
		m_recordingController = GetComponent<RecordingController>();
		m_interactiveElementController = GetComponent<InteractiveElementController>();
		m_lastBallTriggerController = GetComponent<LastBallTriggerController>();
		m_ballController = GetComponent<BallController>();
		m_loadingController = GetComponent<LoadingController>();
		// The privacy and billing controllers are plain classes, so they are made here rather than
		// fetched as components.
		m_privacyController = new PrivacyController();
		// The first entry is the black product; the continue packs are consumable, so they can be
		// bought again.
		m_billingController = new BillingController(new BillingProduct[]
		{
			new BillingProduct(BLACK_PRODUCT_ID, false),
			new BillingProduct("com.alvivik.alvivik.5continues", true),
			new BillingProduct("com.alvivik.alvivik.20continues", true),
			new BillingProduct("com.alvivik.alvivik.100continues", true),
			new BillingProduct("com.alvivik.alvivik.1000continues", true)
		}, AlvivikBilling.RaisePurchaseStateChanged);

		// Keeps CurrentLevel pointing at the level that initialised last; OnDestroy removes the
		// handler.
		Level.OnLevelInit += HandleLevelInit;
	}

	protected void OnDestroy()
	{
		Level.OnLevelInit -= HandleLevelInit;
		// Clearing only when still current stops an older copy being destroyed from wiping a newer
		// Instance.
		if (s_instance == this)
		{
			s_instance = null;
		}
	}

	protected IEnumerator Start()
	{
		// One part a frame, so the Loading canvas can show each phase.
		yield return null;
		// Each yield waits one frame, so LoadPhase goes 1, 2, 3 on successive frames.
		m_loadPhase++;
		m_gameServices = CreateGameServices();
		m_gameServices.Initialise(new LeaderboardBase[0], new Achievement[0],
			() => DEBUG.LOG("Game services signed in"),
			() => DEBUG.LOG("Game services sign in failed"),
			() => DEBUG.LOG("Game services signed out"));
		m_gameServices.SignIn();
		yield return null;
		m_loadPhase++;
		yield return null;
		m_loadPhase++;
		m_loaded = true;
		// The first screen is shown only once Loaded is true.
		m_uiController.ShowScreen(UIController.ScreenType.SmartPassCheck);
	}

	private IGameServices CreateGameServices()
	{
		// The editor gets the dummy; any other platform that is not iPhone gets the Google Play
		// services.
		if (Application.isEditor)
		{
			return new GameServices_EditorDummy();
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			return new GameServices_iOS();
		}
		return new GameServices_GooglePlay();
	}

	private void HandleLevelInit(Level level)
	{
		m_currentLevel = level;
	}

	public void SetLevel(LevelData levelData)
	{
		m_currentLevelData = levelData;
	}

	public void LoadCurrentlySetLevel()
	{
		// Needs SetLevel first; the scene's build index is looked up from the level's scene name.
		m_loadingController.Load(SceneReference.SceneIndexFromName(m_currentLevelData.SceneData.Scene.Name));
	}

	public void RestartLevel()
	{
		// Needs a level to have raised OnLevelInit, otherwise CurrentLevel is null.
		m_currentLevel.Restart();
	}

	public void ContinueLevel()
	{
		m_currentLevel.Continue();
	}

	public void CancelContinue()
	{
		m_currentLevel.CancelContinue();
	}

	/// <summary>
	/// Anything but a completed level counts as a failed one towards the next ad.
	/// </summary>
	public void TryShowAd(bool levelComplete = false)
	{
		// Before InitialiseAds has run there is no ads controller and the call does nothing.
		if (m_adsController != null)
		{
			m_adsController.TryShow(levelComplete);
		}
	}

	/// <summary>
	/// Buying the black levels also removes the ads.
	/// </summary>
	public bool CanShowAds()
	{
		// True until the black product is bought.
		return !m_billingController.IsPurchased(BLACK_PRODUCT_ID);
	}

	public void PurchaseNoAds()
	{
		m_billingController.Purchase(BLACK_PRODUCT_ID);
	}

	public bool BlackLevelsAvailable()
	{
		// A debug option can also unlock the black levels without a purchase.
		return m_billingController.IsPurchased(BLACK_PRODUCT_ID) || SROptions.Current.BlackUnlocked;
	}

	public void InitialiseAds()
	{
		// Repeat calls keep the one AdsController already added.
		if (m_adsController == null)
		{
			m_adsController = gameObject.AddComponent<AdsController>();
		}
	}

	public bool GameLanguageIsEnglish()
	{
		return SROptions.Current.Language == SROptions.LanguageName.English;
	}
}
