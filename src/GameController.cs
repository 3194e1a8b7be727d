/*
 * Runs the menus and the flow of each round. Start hooks the UI buttons, restores the saved
 * language and volumes, and routes presses to the start, pause, resume, restart, tutorial and
 * end-of-game actions on other singletons. A normal start passes through
 * StarGameButton_EOnPressEnd, which runs the tutorial on the first launch and otherwise waits in
 * StartGameCoroutine before StartGame. Country buttons write ShooterCountry or DeffenderCountry,
 * depending on ChangeShooterCountry, and UpdateFlags then rebuilds the flags and kit colours from
 * lists indexed by the Country value. Time.timeScale is shared state: Pause sets it to 0, and
 * Resume, Restart, TutorialStart and EndGame set it back to 1.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Singleton reference. It is assigned in Start, not Awake, so reading it from another Awake
    /// finds no reference to this object yet.
    /// </summary>
    public static GameController instance;
    public Country ShooterCountry;
    public Country DeffenderCountry;
    /// <summary>
    /// When true, the country handlers change ShooterCountry; when false, they change
    /// DeffenderCountry. ChangeShooterButton sets it and ChangeDeffenderButton clears it.
    /// </summary>
    public bool ChangeShooterCountry;
    public Button BackToMenu1;
    public Button BackToMenu2;
    public Button BackToMenu3;
    public Button BackToMenu4;
    public Button BackToMenu5;
    public Button BackToMenu6;
    public Button MoreFreeGames1;
    public Button MoreFreeGames2;
    public Button MoreFreeGames3;
    public Button MoreFreeGames4;
    public Button MoreFreeGames5;
    public Panel GameOver;
    public Panel MainMenu;
    public Button PlayAgain;
    public SpriteText InputName;
    public SpriteText InputName2;
    public Button InputButton;
    public Button InputButton2;
    public Button StarGameButton;
    public Button CloseEndGameScreenButton;
    public Button Skip1;
    public Button Skip2;
    public Button Skip3;
    public Button Skip4;
    public Button PauseButton;
    public Button ResumeButton;
    public Button RestartButton;
    public Button anglia;
    public Button chorwacja;
    public Button czechy;
    public Button dania;
    public Button francja;
    public Button grecja;
    public Button hiszpania;
    public Button irlandia;
    public Button niderlandy;
    public Button niemcy;
    public Button polska;
    public Button portugalia;
    public Button rosja;
    public Button szwecja;
    public Button ukraina;
    public Button wlochy;
    public Button ChangeShooterButton;
    public Button ChangeDeffenderButton;
    public Button Tutorial;
    public Button Restore;
    public Transform ShooterFlagposition;
    public Transform DeffenderFlagposition;
    public Material DeffenderShort;
    public Material DeffenderShirt;
    public Material DeffenderShort2;
    public Material DeffenderShirt2;
    public Material ShooterShort;
    public Material ShooterShirt;
    public Animation nextButton1;
    public Animation nextButton2;
    public Animation nextButton3;
    public SpriteText NameToHighScores;
    private Transform ShooterFlag;
    private Transform DeffenderFlag;
    public Panel UIPanel;
    /// <summary>
    /// FlagsPrefabs, ShortsColor and ShirtsColor are all indexed by (int)Country, so each needs one
    /// entry per Country value in the enum's order, or UpdateFlags indexes out of range.
    /// </summary>
    public List<Transform> FlagsPrefabs;
    public List<Color> ShortsColor;
    public List<Color> ShirtsColor;
    public Language language = Language.EN;
    public float SoundValue = 0.5f;
    public float MusicValue = 0.5f;
    /// <summary>
    /// SkipAnimation sets this to end the wait loop in StartGameCoroutine early; the coroutine
    /// clears it on entry and on exit.
    /// </summary>
    private bool animationSkip;

    void Start()
    {
        Input.multiTouchEnabled = false;

        StarGameButton.EOnPressEnd += StarGameButton_EOnPressEnd;
        Skip1.EOnPressEnd += Skip;
        Skip2.EOnPressEnd += Skip;
        Skip3.EOnPressEnd += Skip;
        Skip4.EOnPressEnd += Skip;
        PauseButton.EOnPressEnd += Pause;
        ResumeButton.EOnPressEnd += Resume;
        BackToMenu1.EOnPressEnd += EndGame;
        PlayAgain.EOnPressEnd += Restart;
        Tutorial.EOnPressEnd += TutorialStart;
        RestartButton.EOnPressEnd += Restart;
        CloseEndGameScreenButton.EOnPressEnd += CloseEndGameScreen;
        // PlayAgain already has Restart attached above, so one press both restarts the round and
        // records the score through CloseEndGameScreen.
        PlayAgain.EOnPressEnd += CloseEndGameScreen;
        MoreFreeGames1.EOnPressEnd += MoreFreeGames;
        Restore.EOnPressEnd += RestoreFunc;
        instance = this;
        AttachCountryButtonsEvent();
        // UpdateFlags must run before the next two lines because it creates ShooterFlag and
        // DeffenderFlag, which are null until then. The new flags are hidden right away.
        UpdateFlags();
        ShooterFlag.gameObject.active = false;
        DeffenderFlag.gameObject.active = false;

        // A saved language takes priority. The system language is used only when no MyLanguage key
        // exists, and SwitchLanguage then saves it, so later launches take the first branch.
        if (PlayerPrefs.HasKey("MyLanguage"))
        {
            SwitchLanguage((Language)PlayerPrefs.GetInt("MyLanguage"));
        }
        else
        {
            FirstStartLanguageSetup();
        }
        // Saved volumes default to 0.5 and are clamped into [0, 1]: a stored 1.3 becomes 1 and a
        // stored -0.2 becomes 0.
        SoundValue = Mathf.Min(Mathf.Max(PlayerPrefs.GetFloat("SoundValue", 0.5f), 0), 1);
        MusicValue = Mathf.Min(Mathf.Max(PlayerPrefs.GetFloat("MusicValue", 0.5f), 0), 1);

        // Unlike the other buttons, the two name fields react on press start rather than press
        // end.
        InputButton.EOnPressStart += KeyboardButton;
        InputButton2.EOnPressStart += KeyboardButton2;
    }
    /// <summary>
    /// Maps the device language to a Language value. English and every language not listed here
    /// both give EN, and the result is persisted through SwitchLanguage.
    /// </summary>
    public void FirstStartLanguageSetup()
    {
        Language lang = Language.EN;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.English:
                lang = Language.EN;
                break;
            case SystemLanguage.German:
                lang = Language.DE;
                break;
            case SystemLanguage.Spanish:
                lang = Language.ES;
                break;
            case SystemLanguage.French:
                lang = Language.FR;
                break;
            case SystemLanguage.Italian:
                lang = Language.IT;
                break;
            case SystemLanguage.Japanese:
                lang = Language.JA;
                break;
            case SystemLanguage.Korean:
                lang = Language.KO;
                break;
            case SystemLanguage.Dutch:
                lang = Language.NL;
                break;
            case SystemLanguage.Polish:
                lang = Language.PL;
                break;
            case SystemLanguage.Portuguese:
                lang = Language.PT;
                break;
            case SystemLanguage.Russian:
                lang = Language.RU;
                break;
            case SystemLanguage.Chinese:
                lang = Language.ZH;
                break;
            default:
                lang = Language.EN;
                break;
        }
        SwitchLanguage(lang);
    }

    public void RestoreFunc(Camera PressedCamera)
    {
        Sruginy.instance.Restore();
    }

    /// <summary>
    /// Calls HideLives, then adds a Score built from the current PointsValue and the name typed
    /// into NameToHighScores.
    /// </summary>
    public void CloseEndGameScreen(Camera PressedCamera)
    {
        UI.instance.HideLives();
        HighScores.instance.AddScore(new Score(UI.instance.PointsValue, NameToHighScores.text));
    }
    /// <summary>
    /// timeScale is restored first because Invoke counts scaled time. If Pause has left it at 0,
    /// the 0.01-second delay would never elapse and StartGame would not run.
    /// </summary>
    public void Restart(Camera PressedCamera)
    {
        Time.timeScale = 1f;
        CameraRotator.instance.Camera.gameObject.active = false;
        Invoke("StartGame", 0.01f);
    }
    /// <summary>
    /// Unlike Restart, this starts the tutorial in the same call, with no Invoke delay.
    /// </summary>
    public void TutorialStart(Camera PressedCamera)
    {
        Time.timeScale = 1f;
        CameraRotator.instance.Camera.gameObject.active = false;
        StartTutorial();
    }

    public void Resume(Camera PressedCamera)
    {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// A timeScale of 0 also stops scaled-time waits such as Invoke, so Restart and EndGame reset
    /// it before doing anything else.
    /// </summary>
    public void Pause(Camera PressedCamera)
    {
        Time.timeScale = 0f;
    }
    void MoreFreeGames(Camera PressedCamera)
    {
        Debug.Log("NOT IMPLEMENTED YET");
    }
    /// <summary>
    /// On the first launch there is no FirstStart key: the key is stored and the tutorial starts
    /// after 4 scaled seconds. On later launches StartGameCoroutine runs instead.
    /// </summary>
    void StarGameButton_EOnPressEnd(Camera PressedCamera)
    {
        PanelManager.instance.HideCurrent();
        CameraRotator.instance.AnimationStart();

        if (PlayerPrefs.HasKey("FirstStart"))
        {
            StartCoroutine("StartGameCoroutine");
        }
        else
        {
            PlayerPrefs.SetFloat("FirstStart", 1);
            Invoke("StartTutorial", 4);
        }
    }
    void OnApplicationPause()
    {
        PlayerPrefs.DeleteKey("FirstStart");
    }
    /// <summary>
    /// Plays the show-off animation and then starts the same skippable 4-second wait that a normal
    /// start uses.
    /// </summary>
    public void Skip(Camera camera)
    {
        KickBall.instance.PlayShowOffAnimation();
        StartCoroutine("StartGameCoroutine");
    }
    public void SkipAnimation()
    {
        animationSkip = true;
        KickBall.instance.BreakShowOffAnimation();
    }
    /// <summary>
    /// Loops until 4 seconds pass or a skip happens, checking once per frame at end of frame. For
    /// example, started at Time.time 10, it loops while 14 &gt; Time.time. Holding mouse button 0
    /// calls SkipAnimation, which ends the loop early. Either way StartGame runs once per coroutine
    /// run. animationSkip is cleared at both ends, so a skip in one run cannot cut short the next
    /// run.
    /// </summary>
    public IEnumerator StartGameCoroutine()
    {
        animationSkip = false;
        float StartTime = Time.time;
        float AnimDuration = 4;
        while (StartTime + AnimDuration > Time.time && !animationSkip)
        {
            Debug.Log("UPDATE!!!!!");
            if (Input.GetMouseButton(0))
            {
                Debug.Log("BUTTON PRESSED");
                SkipAnimation();
            }
            yield return new WaitForEndOfFrame();
        }
        animationSkip = false;
        StartGame();
    }
    /// <summary>
    /// Turns the remaining lives into bonus points at 500 each, so 3 lives add 1500. It then shows
    /// GameOver and resets the camera and the kick.
    /// </summary>
    public void UpdateScores()
    {
        UI.instance.AddPoints(UI.instance.LivesValue * 500);
        Sruginy.instance.GameEnd();
        GameOver.Show();
        UI.instance.ShowBonusPoints();
        CameraRotator.instance.BackToStartPosition();
        KickBall.instance.EndKick();
    }
    /// <summary>
    /// This can be reached from the paused game, so timeScale goes back to 1 first. Unlike
    /// UpdateScores, it adds no lives bonus and returns to MainMenu rather than GameOver.
    /// </summary>
    public void EndGame(Camera camera)
    {
        Time.timeScale = 1f;
        UI.instance.ShowBonusPoints();
        CameraRotator.instance.BackToStartPosition();
        KickBall.instance.EndKick();
        MainMenu.Show();
    }
    /// <summary>
    /// Opens the on-screen keyboard filled with the current name; KeyboardController then mirrors
    /// the typed text into InputName.
    /// </summary>
    public void KeyboardButton(Camera myCamera)
    {
        TouchScreenKeyboard t = TouchScreenKeyboard.Open(InputName.Text);
        StartCoroutine("KeyboardController", t);
    }
    public void KeyboardButton2(Camera myCamera)
    {
        TouchScreenKeyboard t = TouchScreenKeyboard.Open(InputName2.Text);
        StartCoroutine("KeyboardController2", t);
    }
    /// <summary>
    /// BlockInput and BlockInputEnd bracket the whole time the keyboard is open. Each yield return
    /// 0 resumes on the next frame, so InputName shows every keystroke until keyboard.done turns
    /// true.
    /// </summary>
    public IEnumerator KeyboardController(TouchScreenKeyboard keyboard)
    {
        ButtonManager.instace.BlockInput();
        while (!keyboard.done)
        {
            InputName.Text = keyboard.text;
            yield return 0;
        }
        ButtonManager.instace.BlockInputEnd();
    }
    /// <summary>
    /// Same loop as KeyboardController, but it writes into InputName2.
    /// </summary>
    public IEnumerator KeyboardController2(TouchScreenKeyboard keyboard)
    {
        ButtonManager.instace.BlockInput();
        while (!keyboard.done)
        {
            InputName2.Text = keyboard.text;
            yield return 0;
        }
        ButtonManager.instace.BlockInputEnd();
    }
    /// <summary>
    /// The language is saved as its integer value and Start casts that integer back, so reordering
    /// the Language members would change which language a saved value loads.
    /// </summary>
    public void SwitchLanguage(Language language)
    {
        this.language = language;
        LocalizationsController.instance.MainMenuUpdates();
        PlayerPrefs.SetInt("MyLanguage", (int)language);
    }
    /// <summary>
    /// Destroys the previous flags before creating new ones, so repeated country changes leave
    /// exactly two flag objects. Each flag is placed at its anchor's world position and then
    /// parented to that anchor.
    /// </summary>
    public void UpdateFlags()
    {
        if (ShooterFlag != null)
        {
            Destroy(ShooterFlag.gameObject);
        }
        if (DeffenderFlag != null)
        {
            Destroy(DeffenderFlag.gameObject);
        }
        ShooterFlag = Instantiate(FlagsPrefabs[(int)ShooterCountry], ShooterFlagposition.position, Quaternion.identity) as Transform;
        DeffenderFlag = Instantiate(FlagsPrefabs[(int)DeffenderCountry], DeffenderFlagposition.position, Quaternion.identity) as Transform;
        ShooterFlag.parent = ShooterFlagposition;
        DeffenderFlag.parent = DeffenderFlagposition;
        // Integer Random.Range excludes the upper bound, so with n colours the index runs from 0
        // to n-1. This re-rolls on every UpdateFlags call.
        DeffenderShort.color = ShortsColor[UnityEngine.Random.Range(0, ShortsColor.Count)];
        DeffenderShirt.color = ShirtsColor[UnityEngine.Random.Range(0, ShortsColor.Count)];
        // The second defender kit takes the shooter country's colours, and the shooter kit takes
        // the defender country's colours. Setting color on a Material changes every renderer that
        // uses that Material.
        DeffenderShort2.color = ShortsColor[(int)ShooterCountry];
        DeffenderShirt2.color = ShirtsColor[(int)ShooterCountry];
        ShooterShort.color = ShortsColor[(int)DeffenderCountry];
        ShooterShirt.color = ShirtsColor[(int)DeffenderCountry];
    }
    /// <summary>
    /// Normal-mode start: resets the UI for StageType.Normal, resets lives and sets currentStage to
    /// 0, then calls KickBall.StartGame with no stage argument.
    /// </summary>
    public void StartGame()
    {
        Sruginy.instance.StartGame();
        Debug.Log("Restart Game");
        UI.instance.RestartUI(StageType.Normal);
        UI.instance.RestartLives();
        LevelDefinitions.instance.currentStage = 0;
        KickBall.instance.StartGame();
    }
    /// <summary>
    /// Differs from StartGame only in calling Sruginy.StartTutorial, using StageType.Tutorial, and
    /// passing TutorialStage to KickBall.
    /// </summary>
    public void StartTutorial()
    {
        Sruginy.instance.StartTutorial();
        UI.instance.RestartUI(StageType.Tutorial);
        UI.instance.RestartLives();
        LevelDefinitions.instance.currentStage = 0;
        KickBall.instance.StartGame(LevelDefinitions.instance.TutorialStage);
    }

    void Update()
    {

    }
    /// <summary>
    /// Hooks all sixteen country buttons to handlers that set the country for the side chosen by
    /// ChangeShooterCountry. The shooter side is chosen on EOnPress and the defender side on
    /// EOnPressEnd.
    /// </summary>
    void AttachCountryButtonsEvent()
    {
        anglia.EOnPressEnd += anglia_EOnPressEnd;
        chorwacja.EOnPressEnd += chorwacja_EOnPressEnd;
        czechy.EOnPressEnd += czechy_EOnPressEnd;
        dania.EOnPressEnd += dania_EOnPressEnd;
        francja.EOnPressEnd += francja_EOnPressEnd;
        grecja.EOnPressEnd += grecja_EOnPressEnd;
        hiszpania.EOnPressEnd += hiszpania_EOnPressEnd;
        irlandia.EOnPressEnd += irlandia_EOnPressEnd;
        niderlandy.EOnPressEnd += niderlandy_EOnPressEnd;
        niemcy.EOnPressEnd += niemcy_EOnPressEnd;
        polska.EOnPressEnd += polska_EOnPressEnd;
        portugalia.EOnPressEnd += portugalia_EOnPressEnd;
        rosja.EOnPressEnd += rosja_EOnPressEnd;
        szwecja.EOnPressEnd += szwecja_EOnPressEnd;
        ukraina.EOnPressEnd += ukraina_EOnPressEnd;
        wlochy.EOnPressEnd += wlochy_EOnPressEnd;
        ChangeShooterButton.EOnPress += ChangeShooterButton_EOnPress;
        ChangeDeffenderButton.EOnPressEnd += ChangeDeffenderButton_EOnPressEnd;

    }

    void ChangeDeffenderButton_EOnPressEnd(Camera PressedCamera)
    {
        ChangeShooterCountry = false;
    }

    void ChangeShooterButton_EOnPress(Camera PressedCamera)
    {
        ChangeShooterCountry = true;
    }

    /// <summary>
    /// Every country handler follows this pattern: assign the country to the side that
    /// ChangeShooterCountry selects, then call UpdateFlags. That rebuilds both flags and re-rolls
    /// the random first defender kit colours.
    /// </summary>
    void wlochy_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {            
            ShooterCountry = Country.wlochy;
        }
        else
        {
            DeffenderCountry = Country.wlochy;
        }
        UpdateFlags();
    }

    void ukraina_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.ukraina;
        }
        else
        {
            DeffenderCountry = Country.ukraina;
        }
        UpdateFlags();
    }

    void szwecja_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.szwecja;
        }
        else
        {
            DeffenderCountry = Country.szwecja;
        }
        UpdateFlags();
    }

    void rosja_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.rosja;
        }
        else
        {
            DeffenderCountry = Country.rosja;
        }
        UpdateFlags();
    }

    void portugalia_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.portugalia;
        }
        else
        {
            DeffenderCountry = Country.portugalia;
        }
        UpdateFlags();
    }

    void polska_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.polska;
        }
        else
        {
            DeffenderCountry = Country.polska;
        }
        UpdateFlags();
    }

    void niemcy_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.niemcy;
        }
        else
        {
            DeffenderCountry = Country.niemcy;
        }
        UpdateFlags();
    }

    void niderlandy_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.niderlandy;
        }
        else
        {
            DeffenderCountry = Country.niderlandy;
        }
        UpdateFlags();
    }

    void irlandia_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.irlandia;
        }
        else
        {
            DeffenderCountry = Country.irlandia;
        }
        UpdateFlags();
    }

    void hiszpania_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.hiszpania;
        }
        else
        {
            DeffenderCountry = Country.hiszpania;
        }
        UpdateFlags();
    }

    void grecja_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.grecja;
        }
        else
        {
            DeffenderCountry = Country.grecja;
        }
        UpdateFlags();
    }

    void francja_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.francja;
        }
        else
        {
            DeffenderCountry = Country.francja;
        }
        UpdateFlags();
    }

    void dania_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.dania;
        }
        else
        {
            DeffenderCountry = Country.dania;
        }
        UpdateFlags();        
    }

    void czechy_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.czechy;
        }
        else
        {
            DeffenderCountry = Country.czechy;
        }
        UpdateFlags();
    }

    void chorwacja_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.chorwacja;
        }
        else
        {
            DeffenderCountry = Country.chorwacja;
        }
        UpdateFlags();
    }

    /// <summary>
    /// Nothing compares the two sides, so the shooter and defender can be set to the same country.
    /// </summary>
    void anglia_EOnPressEnd(Camera PressedCamera)
    {
        if (ChangeShooterCountry)
        {
            ShooterCountry = Country.anglia;
        }
        else
        {
            DeffenderCountry = Country.anglia;
        }
        UpdateFlags();
    }
   
}
