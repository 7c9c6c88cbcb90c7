using System;
using System.Collections.Generic;
using FullInspector;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/*
 *The "Level" class is the "main" script of our scene.
 *It creates and injects references of "Level Data"
 *into the various children of our level (ball emitters, goals, camera, etc.)
 */

public class Level : BaseBehavior
{
    //Delegates
    public delegate void LevelEvent(Level level);
    public delegate void TutorialStart(TutorialData tutorialsData, LevelCameras cameras, float duration, Action onTutorialComplete);

    //Events
    //* Used for initializing UI, balls, and in-game timer and requesting tutorial (if any).	
    public static event LevelEvent OnLevelInit = delegate { };
    //* Used for centralized scripts to handle "reset" functionality.	 
    public static event LevelEvent OnLevelReset = delegate { };
    //* Used for starting the 3 second countdown before the level.	
    public static event LevelEvent OnCountdownStart = delegate { };
    //* Used for starting the tutorial slides before the level.
    public static event TutorialStart OnTutorialStart = delegate { };
    //* Triggered when gameplay starts, after the countdown or the tutorial.
    public static event LevelEvent OnGameplayStart = delegate { };
    //* Triggered when the level ends after success or when the player declines to continue.
    public static event LevelEvent OnLevelEnd = delegate { };
    //* Triggered when the time runs out before all goals are filled.
    public static event LevelEvent OnLevelFail = delegate { };
    //* Triggered when all goals have reached their capacity.
    public static event LevelEvent OnLevelSuccess = delegate { };
    //* Used to start the 3 second countdown before gameplay when the player continues the level
    public static event LevelEvent OnLevelContinueCountdownStart = delegate { };
    //* Triggered when gameplay resumes after the continue countdown.
    public static event LevelEvent OnLevelContinueGameplayStart = delegate { };

    // Constants
    public const float COUNT_DOWN_TIME = 3f;
    public const float TUTORIAL_TIME = 3f;
    public const float CAMERA_TRANSITION_TIME = 4f;
    public const float END_OF_LEVEL_SEQUENCE_TRANSITION_TIME = 1.5f;
    public const float END_OF_LEVEL_SEQUENCE_TRANSITION_BACK_TIME = 2.5f;
    public const float CONTINUE_TIME_INCREASE = 10f;
    //------------------

    //Seriailized Attributes
    [SerializeField]
    private SceneData m_sceneData;
    //List of BallEmitters, backed up by "BallEmitterData" objects for storing information about each instance.
    [SerializeField]
    private List<BallEmitterLevelData> m_emitterDatas = new List<BallEmitterLevelData>();
    //List of BallGoals, backed up by BallGoalData object for storing info about each.
    [SerializeField]
    private List<BallGoalLevelData> m_ballGoalDatas = new List<BallGoalLevelData>();
    //Scale factor for the balls when the level starts if our settings call for a smaller/larger ball
    [SerializeField]
    private float m_ballScaleFactor = 1.0f;
    //---------------------------------

    //Instance Level Attributes
    //Holds info about SceneData, # of balls and time limit
    private LevelData m_levelData;
    //Dynamically added in awake (and attached to same gameobject as this script)
    private LevelAudio m_levelAudio;
    //Instance of levelCameras that lead into eachother as the main level starts
    private LevelCameras m_levelCameras;
    //Controller for the end of level slow motion sequence
    private EndOfLevelSequence m_endOfLevelSequence;
    //Timer responsible for initial countdown (3 2 1) at the beginning of the level before gameplay has started
    private Timer m_countdownTimer;
    //Floating point for remaining time of the level. When this reaches 0 the level is over
    private float m_timeLeft;
    //Is there a level actually running that requires the player's time
    private bool m_running;
    //Whether the level is in it's initial countdown or a continue countdown (called after time is out)
    private bool m_continueCountdownActive;
    //Flag to detect when a level has been continued
    private bool m_levelHasBeenContinued; 
    //----------------------------

    /* Getters for the various private fields */
    public float TimeLeft { get { return m_timeLeft; } }
    //Time left on the level's 3 second countdown start
    public float CountdownTimeLeft { get { return COUNT_DOWN_TIME - m_countdownTimer.Elapsed; } }
    //True if all goals have reached their capacity
    public bool SuccessfullyCompleted { get { return AllGoalsAtCapacity(m_ballGoalDatas); } }
    //Holds info about SceneData, # of balls and time limit
    public LevelData Data { get { return m_levelData; } }
    //Scale of the balls when this level starts
    public Vector3 BallScale { get { return GameController.Instance.BallController.DefaultBallScale * m_ballScaleFactor; } }
    //Flag to detect if there is an active level running at this time
    public bool Running { get { return m_running; } }
    //List of ball's goals necessary to complete this level
    public List<BallGoalLevelData> BallGoalDatas { get { return m_ballGoalDatas; } }

    /// <summary>
    /// Called as the level initially comes online
    /// Creates the level audio object
    /// Gathers reference to the level cameras
    /// </summary>
    protected void Awake()
    {
        m_levelAudio = gameObject.AddComponent<LevelAudio>();
        m_levelCameras = gameObject.GetComponentInChildren<LevelCameras>();
    }

    /// <summary>
    /// Called immediately after Awake(). This happens before ANY update calls on this script
    /// </summary>
    protected void Start()
    {
        // Ensures the GameController singleton exists before anything reads
        // GameController.Instance, so the scene can also be played on its own without the normal
        // game flow.
        GameController.ForceCreate();

        m_levelAudio.Reset();

        BallEmitterLevelData.ValidateEmitterDatas(m_emitterDatas);
        BallGoalLevelData.ValidateGoalDatas(m_ballGoalDatas);
        m_countdownTimer = gameObject.AddComponent<Timer>();
        // The countdown timer is built once here and reused; StartCountdown and
        // HandleContinueCountdownStart only Reset/StartTimer it, and both end in
        // TimerCountdownComplete.
        m_countdownTimer.Reset(COUNT_DOWN_TIME, false, false, TimerCountdownComplete);
        m_endOfLevelSequence = new EndOfLevelSequence(m_levelCameras);
        
        // Level data must be resolved before OnLevelInit and Reset, because Reset reads
        // m_levelData.SceneData.TimeLimit.
        ResetLevelData();
       
        OnLevelInit(this);
        //0 out & initialize the level.
        Reset();

        // A null CurrentLevelData means the scene was opened directly rather than through the
        // game's level flow, so the level starts itself here.
        if (GameController.Instance.CurrentLevelData == null)
        {
            GameController.Instance.UIController.HideFadePanel();

            TweenToGameCameraAndThenStartCountdown(null);
        }   
    }
    
    /// <summary>
    /// Reset the level and start the countdown again
    /// </summary>
    public void Restart()
    {
        Reset();
        StartCountdown();
    }

    /// <summary>
    /// Start the continue countdown, after which gameplay resumes
    /// </summary>
    public void Continue()
    {
        HandleContinueCountdownStart();
    }

    /// <summary>
    /// Player declined to continue, end the level
    /// </summary>
    public void CancelContinue()
    {
        HandleLevelEnd();
    }

    /// <summary>
    /// Reset the time, emitters, goals and end of level sequence
    /// </summary>
    public void Reset()
    {
        SceneData levelSceneData = m_levelData.SceneData;
        m_timeLeft = levelSceneData.TimeLimit;
        m_running = false;

        m_emitterDatas.ForEach(data => data.ApplyDataToEmitter());
        m_ballGoalDatas.ForEach(goalData => goalData.ApplyDataToGoal());

        m_endOfLevelSequence.Reset();
        m_continueCountdownActive = false;

        OnLevelReset(this);
    }

    /// <summary>
    /// Tween to the game camera and after a short delay start the initial countdown
    /// </summary>
    public void TweenToGameCameraAndThenStartCountdown(Action OnComplete)
    {
        if (m_levelCameras != null)
        {
            m_levelCameras.TweenToGameCamera(CAMERA_TRANSITION_TIME, null);
        }

        Timer.DelayedCall(1f, () =>
        {
            StartCountdown();
			if (OnComplete != null) OnComplete();
        });
    }

    /// <summary>
    /// Start a timer for the level that is 3 seconds long. Once time is reached it will set the level to active and allow the balls
    /// to start emitting and drop into the level
    /// </summary>
    public void StartCountdown()
    {
        m_countdownTimer.Reset();
        m_countdownTimer.StartTimer();

        m_ballGoalDatas.ForEach(goalData => goalData.Goal.StartLightAnimation());

        OnCountdownStart(this);
    }

    /// <summary>
    /// Return how many balls are still needed by all our goals
    /// </summary>
    /// <returns>Sum of the balls to go of all BallGoals in master list</returns>
    public int BallsToGo()
    {
        int ballsToGo = 0;

        foreach (BallGoalLevelData goalData in m_ballGoalDatas)
        {
            ballsToGo += goalData.Goal.BallsToGo();
        }

        return ballsToGo;
    }

    /// <summary>
    /// Start the end of level slow motion sequence at the position of the last ball used in the level
    /// </summary>
    /// <param name="lastBall">Final ball used in the level</param>
    public void StartEndOfLevelSequence(Ball lastBall, float slowedTimeScale, bool zoom)
    {
        m_endOfLevelSequence.StartTransition(lastBall.transform.position, slowedTimeScale, zoom, END_OF_LEVEL_SEQUENCE_TRANSITION_TIME);
    }
    
    /// <summary>
    /// Queries GameController for the current level to auto-detect running this scene as standalone
    /// If this data it stil null, create it on the fly
    /// </summary>
    void ResetLevelData()
    {
        m_levelData = GameController.Instance.CurrentLevelData;

        if (m_levelData == null)
        {
            m_levelData = GameController.Instance.GameData.LevelDataForScene(m_sceneData);
        }

        if (m_levelData == null)
        {
            m_levelData = ScriptableObject.CreateInstance<LevelData>();
            m_levelData.Init(m_sceneData);
        }
    }

    /// <summary>
    /// After 3 second countdown, start gameplay--if a tutorial is pending, trigger the tutorial first
    /// Otherwise start gameplay immediately 
    /// </summary>
    void TimerCountdownComplete()
    {
        // Cleared on every countdown end so only a countdown that came from a continue sets it
        // back to true below; it decides whether finishing the level may grant a continue.
        m_levelHasBeenContinued = false;

        // A pending tutorial takes priority over the continue branch, and StartGameplay is passed
        // as its completion callback so play begins only once the slides are done.
        if (GameController.Instance.GameData.TutorialData.TutorialPendingForLevel(m_levelData))
        {
            OnTutorialStart(GameController.Instance.GameData.TutorialData, m_levelCameras, TUTORIAL_TIME, StartGameplay);
        }
        else if (m_continueCountdownActive)
        {
            HandleContinueGameplayStart();
            // Cleared after resuming so a later Restart countdown is treated as a fresh start
            // rather than another continue.
            m_continueCountdownActive = false;
            m_levelHasBeenContinued = true;
        }
        else
        {
            StartGameplay();
        }
    }

    /// <summary>
    /// Allow emitters to resume spawning balls
    /// </summary>
    void StartGameplay()
    {
        m_running = true;

        m_emitterDatas.ForEach(data => data.Emitter.StartEmitting());

        OnGameplayStart(this);
    }
    
    //*Monobehavior*
    //Update is called once per frame
    //Determine time left on the level and detect if the objectives were met so we can end the level
    protected void Update()
    {
        if (m_running)
        {
            // Time.deltaTime is scaled, so while timeScale is 0 after a failure the clock stops
            // even if m_running were set.
            m_timeLeft -= Time.deltaTime;

            bool goalSuccess = AllGoalsAtCapacity(m_ballGoalDatas);
            bool timeRanOut = m_timeLeft <= 0f;

            //End the level if either of these conditions are met
            m_running = !goalSuccess && !timeRanOut;

			if (!m_running)
			{
                if (timeRanOut)
                {
				    HandleLevelFailed();
                }
                else
                {
                    HandleLevelSuccess();
                }

                // Finishing a level without having used a continue lets the controller try to add
                // a continue; a level finished after a continue does not.
                if (!m_levelHasBeenContinued)
                {
                    GameController.Instance.ContinueController.TryIncreaseContinues();
                }
			}
        }
    }

    /// <summary>
    /// Time ran out: freeze time
    /// Broadcast that the level has failed
    /// </summary>
    void HandleLevelFailed()
    {
        // Freezing timeScale halts physics and balls while the continue offer is shown;
        // HandleContinueGameplayStart or HandleLevelEnd set it back to 1.
        Time.timeScale = 0f;
               
        OnLevelFail(this);
    }
    /// <summary>
    /// Level success: all goals are at capacity, broadcast it and end the level
    /// </summary>
    void HandleLevelSuccess()
    {
        OnLevelSuccess(this);

        HandleLevelEnd();
    }

    /// <summary>
    /// Add extra time and start the continue countdown, after which gameplay resumes
    /// </summary>
    void HandleContinueCountdownStart()
    {
        m_continueCountdownActive = true;
        // Extra time is added on top of what is left, which is zero or slightly below after a
        // time-out, e.g. -0.02 + 10 gives 9.98 seconds.
        m_timeLeft += CONTINUE_TIME_INCREASE;
        m_countdownTimer.Reset();
        m_countdownTimer.StartTimer();

        OnLevelContinueCountdownStart(this);
    }
    
    /// <summary>
    /// Called when the continue countdown is complete
    /// Restores time and lets the player take control again
    /// </summary>
    void HandleContinueGameplayStart()
    {
        Time.timeScale = 1f;
        m_running = true;
        
        OnLevelContinueGameplayStart(this);
    }

    void HandleLevelEnd()
    {
        // Time scale is restored first because a failed level ends here with time still frozen at
        // 0.
        Time.timeScale = 1f;

        m_endOfLevelSequence.StartTransitionBack(END_OF_LEVEL_SEQUENCE_TRANSITION_BACK_TIME);

        m_emitterDatas.ForEach(data => data.Emitter.StopEmitting());

        OnLevelEnd(this);
    }

    /// <summary>
    /// Convenience function to detect if all the goals were filled
    /// </summary>
    /// <param name="ballGoalDatas">List of BallGoals owned by this level</param>
    /// <returns>True if all goals are at capacity</returns>
    bool AllGoalsAtCapacity(List<BallGoalLevelData> ballGoalDatas)
    {
        // TrueForAll returns true for an empty list, so a level with no goals succeeds on the
        // first running frame.
        return ballGoalDatas.TrueForAll(goalData => goalData.Goal.HasReachedCapacity());
    }
}
