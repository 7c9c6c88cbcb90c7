/*
 * Debug options exposed as one shared instance, whose public properties and methods are grouped by
 * Category attributes and read or write game settings. These cover level-unlock flags that raise
 * events, a progress reset, splash skipping stored in PlayerPrefs, device quality toggles, the
 * localization language and a safe-area guide overlay. The quality and language properties hold no
 * state of their own; they forward to other systems, so reads show those systems' current values.
 * Nested attribute types carry sort order, display name, numeric range and step, alongside a
 * property-changed event raised through OnPropertyChanged.
 */
using System;
using UnityEngine;
using System.ComponentModel;
using I2.Loc;
using UnityEngine.UI;
using Heyzap;

public class SROptions {
	private const string SKIP_SPLASH_KEY = "SkipSplash";

    /// <summary>
    /// Kept only in memory, so it is false on a new instance until set.
    /// </summary>
    private bool m_lockedLevelsCanBeAccessed = false;
    public event System.Action<bool> OnLockedLevelsCanBeAccessed;

    [Category("Gameplay")]
    public bool LockedLevelsCanBeAccessed {
        get { return m_lockedLevelsCanBeAccessed; }
        set {
            m_lockedLevelsCanBeAccessed = value;
            // Raised on every set, including a set to the same value; the null check skips it when
            // nobody has subscribed.
            if (OnLockedLevelsCanBeAccessed != null) {
                OnLockedLevelsCanBeAccessed(value);
            }
        }
    }

    private bool m_blackUnlocked = false;
    public event System.Action<bool> OnBlackLevelsCanBeAccessed;

    [Category("Gameplay")]
    public bool BlackUnlocked {
        get { return m_blackUnlocked; }
        set {
            m_blackUnlocked = value;
            // Raised with the new value on every set, whether or not the value changed.
            if (OnBlackLevelsCanBeAccessed != null) {
                OnBlackLevelsCanBeAccessed(value);
            }
        }
    }

    [Category("Gameplay")]
    public void ResetPlayerProgress() {
        // Clears saved game data and achievements, then consumes an Android in-app purchase so
        // that it can be bought again.
        GameController.Instance.GameData.Reset();
        GameController.Instance.GameServices.ResetAchievements();
        AndroidInAppPurchaseManager.Client.Consume("com.alvivik.alvivik.black");
    }

    [Category("Gameplay")]
	public bool SkipSplashScreens {
		// Stored as 1 or 0; a missing key reads as 0, so the option reads false until it is set.
		get { return PlayerPrefs.GetInt(SKIP_SPLASH_KEY, 0) == 1; }
		set { PlayerPrefs.SetInt(SKIP_SPLASH_KEY, value ? 1 : 0); }
    }

    [Category("Gameplay")]
    public void ShowAdTest() {
        HeyzapAds.ShowMediationTestSuite();
    }

    [Category("Quality")]
    public bool DecalsEnabled {
        get { return GameController.Instance.DeviceQuality.DecalsEnabled; }
        set { GameController.Instance.DeviceQuality.DecalsEnabled = value; }
    }

    [Category("Quality")]
    public bool AntiAliasingEnabled {
        get { return GameController.Instance.DeviceQuality.AntiAliasingEnabled; }
        set { GameController.Instance.DeviceQuality.AntiAliasingEnabled = value; }
    }
    
    [Category("Quality")]
    public bool AdditionalPostFxEnabled {
        get { return GameController.Instance.DeviceQuality.AdditionalPostFxEnabled; }
        set { GameController.Instance.DeviceQuality.AdditionalPostFxEnabled = value; }
    }
    
    [Category("Quality")]
    public bool SixtyFps {
        get { return GameController.Instance.DeviceQuality.SixtyFps; }
        set { GameController.Instance.DeviceQuality.SixtyFps = value; }
    }

    [Category("Quality")]
    [NumberRange(2, 4)]
    public int QualityLevel {
        get { return GameController.Instance.DeviceQuality.QualitySetting; }
        set { GameController.Instance.DeviceQuality.QualitySetting = value; }
    }


    /// <summary>
    /// Static, so it is subscribed through the type rather than through Current; it is raised after
    /// every language set, even a set to the same language.
    /// </summary>
    public static event System.Action OnLanguageChanged;

    [Category("Language")] 
    public LanguageName Language {
        // Names the switch does not recognise read back as English.
        get { return StringToEnum(LocalizationManager.CurrentLanguage); }
        set {
            LocalizationManager.CurrentLanguage = EnumToString(value);
            if (OnLanguageChanged != null) {
                OnLanguageChanged();
            }
        }
    }

    private LanguageName StringToEnum(string lang) {
        // This initial value is always overwritten, because the default branch maps any unmatched
        // name, including null, to English, e.g. "Dutch" yields English.
        LanguageName langName = LanguageName.NumLanguages;

        switch (lang) {
            case "English":
                langName = LanguageName.English;
                break;
            case "German":
                langName = LanguageName.German;
                break;
            case "Italian":
                langName = LanguageName.Italian;
                break;
            case "Spanish":
                langName = LanguageName.Spanish;
                break;
            case "Portuguese":
                langName = LanguageName.Portuguese;
                break;
            case "French":
                langName = LanguageName.French;
                break;
            case "Chinese (Traditional)":
                langName = LanguageName.ChineseT;
                break;
            case "Chinese (Simplified)":
                langName = LanguageName.ChineseS;
                break;
            case "Japanese":
                langName = LanguageName.Japanese;
                break;
            case "Korean":
                langName = LanguageName.Korean;
                break;
            case "Russian":
                langName = LanguageName.Russian;
                break;
            default:
                langName = LanguageName.English;
                break;
        }

        return langName;
    }

    private string EnumToString(LanguageName lang) {
        // Mirrors StringToEnum; NumLanguages, which is also InvalidLanguage, falls to the default
        // branch and becomes "English".
        string langString = string.Empty;

        switch (lang) {
            case LanguageName.English:
                langString = "English";
                break;
            case LanguageName.German:
                langString = "German";
                break;
            case LanguageName.Italian:
                langString = "Italian";
                break;
            case LanguageName.Spanish:
                langString = "Spanish";
                break;
            case LanguageName.Portuguese:
                langString = "Portuguese";
                break;
            case LanguageName.French:
                langString = "French";
                break;
            case LanguageName.ChineseT:
                langString = "Chinese (Traditional)";
                break;
            case LanguageName.ChineseS:
                langString = "Chinese (Simplified)";
                break;
            case LanguageName.Japanese:
                langString = "Japanese";
                break;
            case LanguageName.Korean:
                langString = "Korean";
                break;
            case LanguageName.Russian:
                langString = "Russian";
                break;
            default:
                langString = "English";
                break;
        }

        return langString;
    }

    [Category("UI")] 
    public bool iPhoneXSafeArea {
        // Reports false until the guide exists, and also while the guide or any of its parents is
        // inactive.
        get { return m_iphoneXDebugGuide != null && m_iphoneXDebugGuide.activeInHierarchy; }
        set {
            // Created from Resources on the first set, even a set to false, and kept across scene
            // loads; later sets only toggle it.
            if (m_iphoneXDebugGuide == null) {
                var prefab = Resources.Load<GameObject>("Prefabs/iPhoneXDebugGuide");
                m_iphoneXDebugGuide = GameObject.Instantiate(prefab);
                GameObject.DontDestroyOnLoad(m_iphoneXDebugGuide);
            }
            m_iphoneXDebugGuide.SetActive(value);
        }
    }

    private GameObject	m_iphoneXDebugGuide	= null;
	
	// Singleton
	static readonly SROptions _current = new SROptions();

	public static SROptions Current
	{
		get { return _current; }
	}

    // Sort attribute
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    // Display name attribute
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            Name = name;
        }
    }

    // Property changed event

	public event SROptionsPropertyChanged PropertyChanged;

	/// <summary>
	/// Raises PropertyChanged with this instance as sender; no setter in this class calls it, so it
	/// fires only when invoked explicitly.
	/// </summary>
	public void OnPropertyChanged(string propertyName)
    {
		if (PropertyChanged != null)
			PropertyChanged(this, propertyName);
	}

    // Number range attribute

    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
	{
		/// <summary>
		/// Stored as doubles; the int arguments in [NumberRange(2, 4)] on QualityLevel convert
		/// implicitly.
		/// </summary>
		public readonly double Max;
		public readonly double Min;

		public NumberRangeAttribute(double min, double max)
		{
			Min = min;
			Max = max;
		}
	}

	// Increment attribute

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class IncrementAttribute : Attribute
	{
		public readonly double Increment;

		public IncrementAttribute(double increment)
		{
			Increment = increment;
		}
	}

    /// <summary>
    /// ChineseS comes before ChineseT here, and conversion goes by name in the switches above, not
    /// by numeric value.
    /// </summary>
    public enum LanguageName {
        English,
        German,
        Italian,
        Spanish,
        Portuguese,
        French,
        ChineseS,
        ChineseT,
        Japanese,
        Korean,
        Russian,
        NumLanguages,
        /// <summary>
        /// Alias sharing NumLanguages's value, which equals the count of real languages listed
        /// above it (11).
        /// </summary>
        InvalidLanguage = NumLanguages
    }
}

/// <summary>
/// Signature of SROptions.PropertyChanged: sender is the options instance and propertyName is the
/// name passed to OnPropertyChanged.
/// </summary>
public delegate void SROptionsPropertyChanged(object sender, string propertyName);
