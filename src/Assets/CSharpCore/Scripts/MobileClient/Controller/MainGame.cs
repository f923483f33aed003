/*
 * Runs one ball-shooting match scene for the local player against a bot or a remote rival. Awake
 * loads the saved tour progress and ball list asynchronously, picks both ball prefabs and seeds
 * the timers. Update then drives a 3-second pre-match countdown, followed by the player's swipe
 * shots, the rival's shots (random for a bot, server drop points for a remote rival), camera
 * follow, server polling, and the ConfigHelper destroy timers that remove each ball so a new one
 * can spawn. When the match clock ends, game type 1 settles the result locally through
 * GetLocalTourResultInfo or GetLocalTourResultFailInfo, which rewrite UserTourConfig.json and
 * PlayerInfoConfig.json. Other modes report to the server and show the reply in
 * GetMatchResultInfo. Time.timeScale doubles as the pause switch, with m_buyTime and bIsTouch
 * deciding whether play may run; several static fields keep end-of-match state across scene
 * reloads, so Awake resets them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Games.UnityBall.Entity;
using UnityEngine;
using Entity;
using Games.UnityBall;
using Entity.Response;
using System.Linq.Expressions;
using LitJson;
using System.IO;
using Entity.Enum;

public class MainGame : BaseScript
{
    /// <summary>
    /// Gates the PlayerInfoConfig.json write in the three result handlers
    /// (GetLocalTourResultFailInfo, GetLocalTourResultInfo, GetMatchResultInfo). Each writes only
    /// while this is true and then clears it, so at most one of them writes per scene instance.
    /// GetDoubelExp, onStartClick and onQuitClick write without checking it.
    /// </summary>
    private bool isWriteFile = true;

    /// <summary>
    /// Ball prefabs picked in Awake by a ball id of 1 to 8, with any other id falling back to
    /// clone1. When the user is the home side, the chosen prefab becomes the player's ball;
    /// otherwise it becomes the rival's ball.
    /// </summary>
    public GameObject clone1;
    public GameObject clone2;
    public GameObject clone3;
    public GameObject clone4;
    public GameObject clone5;
    public GameObject clone6;
    public GameObject clone7;
    public GameObject clone8;

    /// <summary>
    /// Second prefab set, picked in Awake by the away ball id with cloneAi1 as fallback. It
    /// supplies the rival's ball when the user is home and the player's own ball when the user is
    /// away.
    /// </summary>
    public GameObject cloneAi1;
    public GameObject cloneAi2;
    public GameObject cloneAi3;
    public GameObject cloneAi4;
    public GameObject cloneAi5;
    public GameObject cloneAi6;
    public GameObject cloneAi7;
    public GameObject cloneAi8;

    public GameObject sp;
    public GameObject sl;
    public GameObject sb;

    /// <summary>
    /// Reward labels on the spJf2 panel, filled either from the tour config table or from the
    /// server reply when the match type is 2.
    /// </summary>
    public UILabel cion;
    public UILabel exp;
    public GameObject spBtn;
    public UILabel myNameLabel;//自己的昵称
    public UILabel otherNameLabel;//对手的名字
    public UILabel scoreLabel;//比赛获取积分

    /// <summary>
    /// The result handlers switch on exactly one of these two panels: spJf2 for tour results and
    /// match type 2, spJf1 (with cion1, exp1 and scoreLabel) for other server results.
    /// </summary>
    public GameObject spJf1;
    public GameObject spJf2;

    public UILabel cion1;
    public UILabel exp1;

    /// <summary>
    /// Activated only in the equal-score branches of the result handlers and switched off in every
    /// other branch.
    /// </summary>
    public GameObject pingju;

    public UILabel MyFenshu;//自己的分数
    public UILabel OtherFenshu;//对手分数
    /// <summary>
    /// Prefab the player's own shots are spawned from; the live instance is kept in clone.
    /// </summary>
    GameObject ball;
    public Camera cam;
    /// <summary>
    /// Screen position where the current touch began, stored on TouchPhase.Began. MobileInput
    /// subtracts the end position from it to get the swipe.
    /// </summary>
    private Vector2 m_screenpos=new Vector2() ;
    public GameObject Target;
    /// <summary>
    /// Aim point for both sides, copied once in Start from Target. The camera also lerps toward it
    /// in onCameraFollow, and findInitialVelocity uses its height for the arc peak.
    /// </summary>
    Vector3 targetPosition;
    /// <summary>
    /// The player's live ball. While it is non-null, MobileCanBall spawns nothing; onMyDestory
    /// destroys it and sets it back to null.
    /// </summary>
    GameObject clone;
    /// <summary>
    /// Spawn points indexed by a spawn number. The player draws from 0 to 10, and the rival's first
    /// shot without server data uses 11, so the array needs at least 12 entries.
    /// </summary>
    public GameObject[] objBallPosList;//发球区id
    /// <summary>
    /// Running count of the player's spawned balls, sent with each shot report as the "&amp;i"
    /// parameter.
    /// </summary>
    private int m_BallIndex;
    /// <summary>
    /// Spawn permission for the player's ball. It is cleared the moment a ball is spawned and set
    /// again only when onMyDestory removes it, so one ball exists at a time.
    /// </summary>
    private bool isCanBall = true;
    /// <summary>
    /// Set once a result has been applied; the periodic Match/f status poll in Update stops while
    /// it is true.
    /// </summary>
    private bool IsEnd = false;

    /// <summary>
    /// Spawn permission for the rival's ball, cleared on spawn in onAutomaticAI and restored by
    /// onDestoryAI, mirroring isCanBall.
    /// </summary>
    private bool isCanBallAI = true;
    private GameObject cloneAI;
    public GameObject ballAI;
    private int m_OnBallAI = 0;
    /// <summary>
    /// Counted down by a fixed 0.02 per Update frame, not by elapsed time. When it drops below 0
    /// against a non-bot rival, a PollMessage request goes out and it resets to 1, about every 50
    /// frames (roughly 0.8 s at 60 fps).
    /// </summary>
    private float m_ShotTime = 1;  //射门时间
    /// <summary>
    /// Allows the end-of-match block in Update to run. It is cleared once a tour result is applied,
    /// a server result arrives or the Match/end reply comes back, so the final request is not
    /// repeated every frame.
    /// </summary>
    private bool openReq = true;  //判断是否请求
    /// <summary>
    /// Throttle for the end-of-match block, decremented by deltaTime. The block only runs once this
    /// is at or below 0; the tour win branch sets it back to 1.
    /// </summary>
    private float m_Time = 1f; 

    private float m_BotShootTime = 1f;

    /// <summary>
    /// True until the player's first spawn, which always uses spawn point 0; later spawns pick a
    /// random point.
    /// </summary>
    bool onlyIndex = true;
    /// <summary>
    /// True until the rival's first spawn without server data, which uses spawn point 11; later
    /// ones are random in 0 to 10.
    /// </summary>
    bool onlyIndexAI = true;
    /// <summary>
    /// Seconds of play counted against getMatchEndTime. It starts at tickBad (3) and only grows
    /// after the countdown, so the play time is matchEnd minus 3. For example, a match end of 40
    /// gives 37 seconds of play.
    /// </summary>
    private float endTime=0f;
    /// <summary>
    /// Set when a shot is fired so onCameraFollow chases the ball, and cleared when the ball drops
    /// below height 0.2 or a new ball spawns.
    /// </summary>
    bool resetCamera = false;
    float cameraPosX;

    Vector3 myBallVelocity;


    public UILabel timeDown;
    /// <summary>
    /// Seconds remaining on the visible match clock, decremented in OnShowTime and overwritten when
    /// overtime is granted or a new tour match starts.
    /// </summary>
    private float leftTime;
    private static bool timeClose = false;
    /// <summary>
    /// Static, so it survives scene reloads; Awake zeroes it. After the clock runs out in non-tour
    /// modes it accumulates deltaTime, and past 10 seconds the final Match/g request is sent.
    /// GetMatchInfos can set it to -590, which delays that point by 600 seconds.
    /// </summary>
    private static float onlyEndTime = 0f;
    /// <summary>
    /// Static fallback countdown for closing the scene in non-tour modes. The value 100000000000 is
    /// large enough that it never reaches zero during play; it is set to 5 after the Match/end
    /// request and to 600 by GetMatchInfos, and reaching below 0 starts onCloseView.
    /// </summary>
    private static float endTimePvp = 100000000000;

    /// <summary>
    /// Waiting label, shown by GetMatchInfos when the local clock has ended in a user PVP match but
    /// the server has not reported the finishing status.
    /// </summary>
    public GameObject labeWaite;

    private int m_Accuray = 0;

    /// <summary>
    /// Anchor whose position the timer label is moved to in Awake.
    /// </summary>
    public GameObject tagerLabel;

    /// <summary>
    /// Pre-match countdown in seconds, starting at 3. OnShowTime1 lowers it by a fixed 0.02 per
    /// FixedUpdate, so it takes 150 fixed steps to reach 0; while it is above 0, Update freezes
    /// play and only spawns the balls.
    /// </summary>
    private float startLeftTime;

    /// <summary>
    /// Aim-assist amount taken from the player's ball accuracy. OnMouseButtonDown subtracts it from
    /// the size of the sideways aim offset, pulling each shot toward the centre.
    /// </summary>
    private float accuracy=0;

    /// <summary>
    /// Set once the launched ball falls below height 0.2, which stops onCameraFollow from moving
    /// the camera until the next spawn clears it.
    /// </summary>
    bool ballCam=false;
    float ballCamTime = 0f;

    /// <summary>
    /// Static one-shot guard for the scene-closing path in non-tour modes. It is reset to true in
    /// Awake and cleared once the close has been started or a result applied.
    /// </summary>
    private static bool onlyEnd = true;
    /// <summary>
    /// Interval in seconds between Match/f status polls; pvpStartTime is the running countdown to
    /// the next one. Both are static, and Awake does not reset them.
    /// </summary>
    private static float pvpTime = 1f;
    private static float pvpStartTime = 1f;

    /// <summary>
    /// Starts as the inspector material, which Awake pushes into RenderSettings. It is then
    /// replaced by the StarryNight resource placed on the camera's own Skybox component.
    /// </summary>
    public Material sky01;

    public GameObject doubleLabelExp;
    /// <summary>
    /// Shown on losing results and hidden on wins and draws.
    /// </summary>
    public GameObject strongBall;

    /// <summary>
    /// The result handlers activate exactly one of these two back buttons per outcome.
    /// </summary>
    public GameObject btnBack;
    public GameObject btnBack1;


    /// <summary>
    /// AudioSource on the object named "Main Camera"; Awake plays or stops it according to the
    /// music setting.
    /// </summary>
    AudioSource source;
    /// <summary>
    /// m_BAddtime allows the overtime offer only once per scene. m_BAddtime1 stays true while that
    /// dialog is open, and during that time Update skips the play steps.
    /// </summary>
    bool m_BAddtime = true;
    bool m_BAddtime1 = false;

    public GameObject activityView;
    public GameObject activityViewPlane;
    /// <summary>
    /// Clip played by OnShowTime in the last second of the match clock.
    /// </summary>
    public AudioClip audioClicpFive;

    private string FileVector;
    public GameObject puseBtn;
    /// <summary>
    /// Tour progress parsed from UserTourConfig.json by ReadFile. It stays null until that
    /// coroutine finishes, and both local tour result handlers mutate and re-save it, so they need
    /// the read to have completed.
    /// </summary>
    private GetTourInfoResponseList LocalUserTour;

    /// <summary>
    /// Per-ball scatter table parsed from BallList.json by ReadFileList; OnMouseButtonDown walks it
    /// on every shot, so it must be loaded before the first shot.
    /// </summary>
    private BallListRange LocalBallListRange;
    private string FileVectorList;
    /// <summary>
    /// True from the moment the player's ball is launched until onMyDestory removes it;
    /// checkIfNextTurn only runs its destroy timer while this holds.
    /// </summary>
    private bool isMyBallRunning;

    /// <summary>
    /// False until the first onShowAIDown coroutine completes. Until then the rival's first ball
    /// waits 3 seconds before it is launched; afterwards rival balls are launched as soon as they
    /// spawn.
    /// </summary>
    private bool isonShowAIDown;
    /// <summary>
    /// Spacing in seconds between the end-of-clock sounds; it starts at 2 and is reset to 1 after
    /// each sound.
    /// </summary>
    private float audioTime = 2;

    public UILabel labelOKBall;
    /// <summary>
    /// Stays 0 until the first accepted swipe. While it is 0, MobileInput replaces the real touch
    /// points with fixed ones, so the first shot always follows the same swipe.
    /// </summary>
    int indexlabelOKBall = 0;

    /// <summary>
    /// Pause overlay, shown by onPuseClick and hidden when play resumes.
    /// </summary>
    public GameObject stopSprite;

    /// <summary>
    /// Prepares the scene before Start: it starts the two JSON reads, sets music and skybox, and
    /// derives accuracy and the timers. It also chooses the two ball prefabs by home or away role,
    /// resets the static end-of-match state left over from a previous match and hides the result
    /// panels.
    /// </summary>
    void Awake()
    {
        if (TourGameModel.getInstance().getGameType() == 0)
        {
            puseBtn.SetActive(false);
        }
        string FilePath = ConfigHelper._xmlPath + "/UserTourConfig.json";
        if (File.Exists(FilePath))
        {
            FilePath = "file:///" + ConfigHelper._xmlPath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }
        else
        {
            FilePath = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }

        string FilePathList = ConfigHelper._xmlPath + "/BallList.json";
        if (File.Exists(FilePathList))
        {
            FilePathList = "file:///" + ConfigHelper._xmlPath + "/BallList.json";
            StartCoroutine(ReadFileList(FilePathList));
        }
        else
        {
            FilePathList = ConfigHelper.TxtSavePath + "/BallList.json";
            StartCoroutine(ReadFileList(FilePathList));
        }
        // "Main Camera" must exist with an AudioSource, otherwise the lookup or the Stop and Play
        // calls throw.
        source = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
        if (MusicManageModel.getInstance().getIsclose())
        {
            source.Stop();
        }
        else
        {
            source.Play();
        }
        ConfigHelper.isGameOver = false;
        // The loaded StarryNight material ends up on a Skybox component added to the camera; a
        // camera Skybox component takes precedence over RenderSettings.skybox, which only receives
        // the inspector material.
        Material NewSkyBox = (Material)Resources.Load("StarryNight");
        RenderSettings.skybox = sky01;
        sky01 = NewSkyBox;
        cam = GameObject.Find("Main Camera").GetComponent<Camera>();
        GameObject.Find("Main Camera").AddComponent<Skybox>().material = sky01;
        // Three seconds seeds the countdown (startLeftTime), the starting endTime, and the amount
        // taken off leftTime.
        float tickBad = 3;
        if (tickBad < 0) tickBad = 0;
        // Accuracy is the ball stat divided by 100000. In the last tour session it is boosted by a
        // further tenth of that. For example, a stat of 20000 gives 0.2 normally and 0.2 + 0 +
        // 0.02 = 0.22 in the last session, since accuracy still holds its initial 0.
        if (TourGameModel.getInstance().getGameType() == 1)
        {
            if (TourGameModel.getInstance().getIsLastSession())
            {
                accuracy = PlayerInfoModel.getInstance().GetPlayerBallAccruacy() / 100000f + accuracy + PlayerInfoModel.getInstance().GetPlayerBallAccruacy() / 100000f * 0.1f;
            }
            else
            {
                accuracy = PlayerInfoModel.getInstance().GetPlayerBallAccruacy() / 100000f;
            }
        }
        else
        {
            accuracy = PlayerInfoModel.getInstance().GetPlayerBallAccruacy() / 100000f;
        }


        // Moves the timer label onto the anchor and turns it 180 degrees about Y, in red.
        timeDown.transform.position = tagerLabel.transform.position;
        timeDown.transform.Rotate(0, -180, 0);
        timeDown.color = Color.red;

        // For example, a match end of 40 gives 37 seconds on the clock once the 3-second countdown
        // is over.
        leftTime = PlayerInfoModel.getInstance().getMatchEndTime()- tickBad;

        startLeftTime = tickBad;

        endTime = tickBad;

        // The user id string is compared with the home id turned into a string. A match selects
        // the player's ball from the clone set and the rival's from the cloneAi set; otherwise the
        // sets swap roles, so each side keeps its own prefab family.
        if (PlayerInfoModel.getInstance().getUserId() == (PlayerInfoModel.getInstance().getHomeUserId()) + string.Empty)
        {
            switch (PlayerInfoModel.getInstance().getPlayerBallId())
            {
                case 1:
                    ball = clone1;
                    break;
                case 2:
                    ball = clone2;
                    break;
                case 3:
                    ball = clone3;
                    break;
                case 4:
                    ball = clone4;
                    break;
                case 5:
                    ball = clone5;
                    break;
                case 6:
                    ball = clone6;
                    break;
                case 7:
                    ball = clone7;
                    break;
                case 8:
                    ball = clone8;
                    break;
                default:
                    ball = clone1;
                    break;
            }
            switch (PlayerInfoModel.getInstance().getAwayBallId())
            {
                case 1:
                    ballAI = cloneAi1;
                    break;
                case 2:
                    ballAI = cloneAi2;
                    break;
                case 3:
                    ballAI = cloneAi3;
                    break;
                case 4:
                    ballAI = cloneAi4;
                    break;
                case 5:
                    ballAI = cloneAi5;
                    break;
                case 6:
                    ballAI = cloneAi6;
                    break;
                case 7:
                    ballAI = cloneAi7;
                    break;
                case 8:
                    ballAI = cloneAi8;
                    break;
                default:
                    ballAI = cloneAi1;
                    break;
            }
        }
        else
        {
            switch (PlayerInfoModel.getInstance().getPlayerBallId())
            {
                case 1:
                    ballAI = clone1;
                    break;
                case 2:
                    ballAI = clone2;
                    break;
                case 3:
                    ballAI = clone3;
                    break;
                case 4:
                    ballAI = clone4;
                    break;
                case 5:
                    ballAI = clone5;
                    break;
                case 6:
                    ballAI = clone6;
                    break;
                case 7:
                    ballAI = clone7;
                    break;
                case 8:
                    ballAI = clone8;
                    break;
                default:
                    ballAI = clone1;
                    break;
            }
            switch (PlayerInfoModel.getInstance().getAwayBallId())
            {
                case 1:
                    ball = cloneAi1;
                    break;
                case 2:
                    ball = cloneAi2;
                    break;
                case 3:
                    ball = cloneAi3;
                    break;
                case 4:
                    ball = cloneAi4;
                    break;
                case 5:
                    ball = cloneAi5;
                    break;
                case 6:
                    ball = cloneAi6;
                    break;
                case 7:
                    ball = cloneAi7;
                    break;
                case 8:
                    ball = cloneAi8;
                    break;
                default:
                    ball = cloneAi1;
                    break;
            }
        }

        // These statics outlive the previous scene, so they are reset here; without it a finished
        // match would leave onlyEnd false and the closing logic would not run again.
        IsEnd = false;
        onlyEnd = true;
        onlyEndTime = 0f;
        endTimePvp = 100000000000;

        // Result panels stay hidden until one of the result handlers switches the right ones on.
        sp.SetActive(false);

        sb.SetActive(false);

        sl.SetActive(false);

        spBtn.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // With multi-touch off, at most one touch is reported, which MobileInput relies on when it
        // checks for exactly one touch.
        Input.multiTouchEnabled = false;

        // The target position is read once here, so moving Target during play does not change
        // where shots aim.
        targetPosition = Target.transform.position;
        // Looks up the object by this name and stops its animation; the object must exist or
        // GetComponent on a null result throws.
        GameObject.Find("qw").GetComponent<Animation>().Stop();
    }
    /// <summary>
    /// Ticks the match clock by deltaTime and shows only whole seconds modulo 60 as two digits. For
    /// example, 37.6 shows "37", 7.2 shows "07" and 75.4 shows "15", because minutes are not
    /// displayed. Below zero it pins the label to "00".
    /// </summary>
    public void OnShowTime()
    {
        leftTime -= Time.deltaTime;

        int fen = (int)leftTime / 60;
        int miao = (int)leftTime - ((int)leftTime / 60 * 60);

        int haomiao = (int)(leftTime * 100) - ((int)(leftTime * 100) / 100 * 100);

        if (leftTime >= 0)
        {
            timeDown.text = miao < 10 ? "0" + miao : miao + string.Empty;
            timeDown.color = Color.red;

            audioTime -= Time.deltaTime;

            // Plays the clip once leftTime is at or below 1 and the spacing timer has run out,
            // then waits at least another second before the next sound.
            if (leftTime <= 1 && audioTime <= 0)
            {
                audioTime = 1f;
                AudioSource.PlayClipAtPoint(audioClicpFive, new Vector3(1, 1, 1),0.5f);
            }

        }
        else
        {
            timeDown.text = "00";
            timeDown.color = Color.red;
        }
    }
    /// <summary>
    /// Ticks the pre-match countdown by a fixed 0.02 per call instead of deltaTime and shows it as
    /// "0" plus the whole seconds. "GO" appears only when fewer than 1 second is left and the
    /// current time plus ConfigHelper.TimeTickBad is still before the match start time. For
    /// example, 2.5 shows "02".
    /// </summary>
    public void OnShowTime1()
    {
        startLeftTime -= 0.02f;

        int fen = (int)startLeftTime / 60;
        int miao = (int)startLeftTime - ((int)startLeftTime / 60 * 60);

        int haomiao = (int)(startLeftTime * 100) - ((int)(startLeftTime * 100) / 100 * 100);
        if ((startLeftTime) >= 1f || System.DateTime.Now.AddSeconds(ConfigHelper.TimeTickBad) >= PlayerInfoModel.getInstance().getMatchStartTime())
        {
            timeDown.text = "0" + miao;
            timeDown.color = Color.red;
        }
        else
        {
            timeDown.text = "GO";
            timeDown.color = Color.yellow;
        }
    }

    // FixedUpdate is called after a constant time interval
    void FixedUpdate()
    {
        // When the pointer is over an NGUI widget the whole fixed step is skipped, clocks
        // included. Otherwise timeScale follows m_buyTime, and the clock shown depends on whether
        // the countdown is still running; nothing ticks while bIsTouch is false (paused).
        if (UICamera.Raycast(Input.mousePosition))
        {
            return;
        }
        if (m_buyTime)
        {
            Time.timeScale = 1;
        }else{
            Time.timeScale=0;
        }
        //比赛是否开始
        if (!bIsTouch)
        {
        }
        else if ((startLeftTime) > 0)
        {
            OnShowTime1();
        }
        else
        {
            OnShowTime();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Skips the frame when the pointer is over an NGUI widget, so a button tap is not also
        // read as a shot. When bIsTouch is false, nothing below runs except the final timeScale
        // restore.
        if (UICamera.Raycast(Input.mousePosition)) return;
        // <<< 关闭窗口
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The escape key (Android back) exits through the platform bridge.
            RecvAndroidMessage.Instance.exitGame();
        }
        // >>> 关闭窗口

        if (!bIsTouch)
        {
        }
        else if ((startLeftTime) > 0)
        {
            // During the countdown, input axes are reset and time is frozen. Both balls are still
            // spawned, and both goal flags are cleared every frame so the countdown starts from
            // zero goals.
            Input.ResetInputAxes();
            Time.timeScale = 0;
            MobileCanBall();     //手机键入
            onAutomaticAI();     //AI射门

            ConfigHelper.MyBallIsGoals = 0;
            ConfigHelper.AiBallIsGoals = 0;

        }
        else
        {
            if (m_buyTime)
            {
                Time.timeScale = 1;
            }
            else
            {
                Time.timeScale = 0;
            }
            // Offers overtime once in game type 1 when overtime is enabled, fewer than 11 seconds
            // remain and the player trails the rival. For example, with a match end of 40 and
            // endTime 29.5, 10.5 seconds remain, so the dialog appears if the player is behind.
            if (PlayerInfoModel.getInstance().getMatchEndTime() - endTime < 11.0f
             && TourGameModel.getInstance().getIsOpenOvertime()    //是否有加时赛
             && (TourGameModel.getInstance().getGameType() == 1)   //巅峰赛
             && m_BAddtime
             && PlayerInfoModel.getInstance().getPlayerScore() < PlayerInfoModel.getInstance().getRivalScore()) //玩家分数小于机器人分数
            {
                m_BAddtime1 = true;
                m_BAddtime = false;
                isOnClick = false; //不可点击
                Time.timeScale = 0;
                // OK starts the paid purchase through GetLocalAddRime and sets m_buyTime to false,
                // which holds timeScale at 0 until a payment callback sets it back. Cancel grants
                // 10 more seconds by resetting the end time, the clock and endTime, and resumes
                // after 0.5 seconds.
                Message.Instance.ShowMessage(Ui, "很遗憾，您功亏一篑，将返回1/4回合。\n 花费2元可获得10秒加时赛，力挽狂澜。",
                    EnumMessageButtons.OKReturnCancel,
                    delegate()
                    {
                        isOnClick = true;
                        m_BAddtime1 = false;
                        RequestParameter parameters = new RequestParameter();
                        parameters.Add("l", TourGameModel.getInstance().getIndexLevel());
                        parameters.Add("&m", TourGameModel.getInstance().getIndexMarkId() + 1);

                        GetLocalAddRime();

                        m_buyTime = false;
                        Message.Instance.CloseMessage();
                    },

                    delegate()
                    {
                        isOnClick = true;
                        m_BAddtime1 = false;
                        StartCoroutine(onReplyCallBack(0.5f));//恢复时间  
                        PlayerInfoModel.getInstance().setMatchEndTime(10);
                        leftTime = 10;
                        endTime = 0;

                        Message.Instance.CloseMessage();
                    });
            }
            else
            {
                // While the overtime dialog is open, the play steps are skipped; only m_BAddtime
                // is cleared again.
                if (m_BAddtime1)
                {
                    print("--- 1");
                    m_BAddtime = false;
                }
                else
                {
                    timeClose = false;
                    if (startLeftTime <= 0)
                    {
                        MobileInput();      //手机键入
                        onCameraFollow();   //摄像机跟随
                    }
                    if (endTime < PlayerInfoModel.getInstance().getMatchEndTime())
                    {
                        onAutomaticAI();     //AI射门
                    }


                    // Polling against a remote rival happens whenever this per-frame counter runs
                    // out; GetMatchInfo then refills the queued enemy shots.
                    m_ShotTime -= 0.02f;

                    if (m_ShotTime < 0 && PlayerInfoModel.getInstance().getRivalIsBot() != 1)
                    {
                        m_ShotTime = 1f;
                        RaycastHit hitinfo;
                        RequestParameter parameters = new RequestParameter();
                        parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                        this.RequestCookie<PollMatchInfoResponse>(RequestHelper.BuildRequestUrl("PollMessage", "b", parameters), new RequestHelper.RequestCallback<PollMatchInfoResponse>(this.GetMatchInfo), false, false);
                    }

                    // endTime only advances here, after the countdown, and the spawn, input,
                    // camera and rival helpers keep running only while it is below the match end.
                    endTime += Time.deltaTime;
                    if (endTime < PlayerInfoModel.getInstance().getMatchEndTime())
                    {
                        MobileCanBall();
                        onCameraFollow();   //摄像机跟随
                        MobileInput();   //手机键入
                        onAutomaticAI();     //AI射门
                    }
                    m_Time -= Time.deltaTime;
                    // Runs once the clock has passed the match end, openReq still allows it and
                    // the 1-second throttle has elapsed; which request or local settlement happens
                    // depends on game type and rival kind.
                    if (endTime >= PlayerInfoModel.getInstance().getMatchEndTime() && openReq && m_Time <= 0)
                    {
                        // In game type 1 the result is settled locally. On an equal score nothing
                        // is settled and the rival keeps shooting; openReq stays true, so the
                        // check repeats every frame until one side leads.
                        if (TourGameModel.getInstance().getGameType() == 1)
                        {
                            RequestParameter parameters = new RequestParameter();
                            parameters.Add("l", TourGameModel.getInstance().getIndexLevel());
                            parameters.Add("&m", TourGameModel.getInstance().getIndexMarkId()+1);
                            parameters.Add("&rn", System.Uri.EscapeUriString(PlayerInfoModel.getInstance().getAwayName()));
                            if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())
                            {
                                int win = 1;
                                parameters.Add("&isw", win);
                                openReq = false;
                                ConfigHelper.isGameOver = true;
                                m_Time = 1f;
                                parameters.Add("&match", PlayerInfoModel.getInstance().getCurrentMatchId());
                                parameters.Add("&bay", 0);
                                GetLocalTourResultInfo();
                            }
                            else if (PlayerInfoModel.getInstance().getPlayerScore() < PlayerInfoModel.getInstance().getRivalScore())
                            {
                                GetLocalTourResultFailInfo();
                            }
                            else if (PlayerInfoModel.getInstance().getPlayerScore() == PlayerInfoModel.getInstance().getRivalScore())
                            {
                                Time.timeScale = 1;
                                onAutomaticAI();     //AI射门
                            }
                        }
                        else if (PlayerInfoModel.getInstance().getRivalIsBot() == 1)
                        {
                            RequestParameter parameters = new RequestParameter();
                            parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                            if (PlayerInfoModel.getInstance().getRivalId() == PlayerInfoModel.getInstance().getHomeUserId())
                            {
                                parameters.Add("&a", PlayerInfoModel.getInstance().getPlayerScore());
                                parameters.Add("&h", PlayerInfoModel.getInstance().getRivalScore());
                            }
                            else
                            {
                                parameters.Add("&a", PlayerInfoModel.getInstance().getRivalScore());
                                parameters.Add("&h", PlayerInfoModel.getInstance().getPlayerScore());
                            }

                            this.RequestCookie<GetMatchResultResponse>(RequestHelper.BuildRequestUrl("Match", "h", parameters), new RequestHelper.RequestCallback<GetMatchResultResponse>(GetMatchResultInfo), false, false);
                        }
                        else
                        {
                            // Against a remote rival the client asks the server to end the match
                            // (EndMyMatchStatus clears openReq on reply) and starts a 5-second
                            // fallback before the scene closes.
                            RequestParameter parameters = new RequestParameter();
                            parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                            this.RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "end", parameters), new RequestHelper.RequestCallback<RTBase>(EndMyMatchStatus), false, false);
                            endTimePvp = 5;
                        }
                    }

                    // In non-tour matches against a remote rival, polls the match status every
                    // pvpTime seconds until IsEnd; GetMatchInfos decides whether to wait, fetch
                    // the result or postpone closing.
                    pvpStartTime -= Time.deltaTime;
                    if (pvpStartTime < 0 && PlayerInfoModel.getInstance().getRivalIsBot() == 0 && !IsEnd && TourGameModel.getInstance().getGameType() != 1)
                    {
                        pvpStartTime = pvpTime;

                        RequestParameter parameters = new RequestParameter();
                        parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                        this.RequestCookie<GetMatchInfoResponse>(RequestHelper.BuildRequestUrl("Match", "f", parameters), new RequestHelper.RequestCallback<GetMatchInfoResponse>(GetMatchInfos), false, false);
                    }
                    if (endTimePvp > 0 && TourGameModel.getInstance().getGameType() != 1)
                    {
                        endTimePvp -= Time.deltaTime;
                    }
                    // When the fallback countdown has run out, the scene close starts; onCloseView
                    // immediately pushes endTimePvp back up, so it is not started again on the
                    // next frame.
                    if (endTimePvp < 0 && onlyEnd && TourGameModel.getInstance().getGameType() != 1)
                    {
                        StartCoroutine(onCloseView(1));
                    }
                }
                // In non-tour modes, 10 seconds after the clock ends the result is fetched from
                // Match/g and the scene closes after another 2 seconds. onlyEnd is cleared so this
                // happens once.
                if (endTime >= PlayerInfoModel.getInstance().getMatchEndTime() && onlyEnd && TourGameModel.getInstance().getGameType() != 1)
                {
                    onlyEndTime += Time.deltaTime;
                    if (onlyEndTime > 10f)
                    {
                        RequestParameter parameters = new RequestParameter();
                        parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                        this.RequestCookie<GetMatchResultResponse>(RequestHelper.BuildRequestUrl("Match", "g", parameters), new RequestHelper.RequestCallback<GetMatchResultResponse>(GetMatchResultInfo), false, false);
                        if (onlyEnd)
                        {
                            StartCoroutine(onCloseView(2f));
                        }
                        onlyEndTime = 0;
                        onlyEnd = false;
                    }
                }
            }
            if (ball != null)
            {
            }
            // Removes the player's launched ball when its destroy timer runs out, which lets
            // MobileCanBall spawn the next one.
            checkIfNextTurn();


            //机器人销毁
            if (ConfigHelper.BallAiDestroyTime < 20)
            {
                ConfigHelper.BallAiDestroyTime -= Time.deltaTime;
                if (ConfigHelper.BallAiDestroyTime <= 0)
                {
                    onDestoryAI();
                    ConfigHelper.BallAiDestroyTime = 50f;
                }
            }
        }

        // Restores normal speed at the end of each frame unless a paid overtime purchase is
        // pending, so earlier timeScale = 0 assignments in this frame do not persist.
        if (m_buyTime)
        {
            Time.timeScale = 1;
        }
    }
    void checkIfNextTurn()
    {
        // The timer only runs after the ball has been launched; a spawned but unfired ball waits
        // indefinitely.
        if(!isMyBallRunning)
            return;
        // MobileCanBall sets 2.5 seconds at spawn, so a launched ball is removed about 2.5 seconds
        // after the shot. Values of 20 or more leave the timer idle, and 1 is stored after firing.
        if (ConfigHelper.BallDestroyTime < 20)
        {
            ConfigHelper.BallDestroyTime -= Time.deltaTime;
            if (ConfigHelper.BallDestroyTime <= 0)
            {
                onMyDestory();
                ConfigHelper.BallDestroyTime = 1f;
            }
        }

    }
    /// <summary>
    /// Subscribes all three outcome handlers to the static platform delegates before requesting the
    /// fee. Each handler removes all three again, so a later purchase does not trigger them twice.
    /// </summary>
    private void GetLocalAddRime(){
        RecvAndroidMessage.callBackSuccessFunDelegate += onCallBackSuccess;
        RecvAndroidMessage.callBackFailFunDelegate += onCallBackFail;
        RecvAndroidMessage.callBackCancleFunDelegate += onCallBackCancle;
        RecvAndroidMessage.Instance.getFee("008", "绝地反击");
    }
    /// <summary>
    /// A completed purchase grants 21 seconds: the match end, the clock and endTime are reset
    /// together, and time runs again because m_buyTime is true.
    /// </summary>
    private void onCallBackSuccess()
    {
        m_buyTime = true;
        Time.timeScale = 1;
        PlayerInfoModel.getInstance().setMatchEndTime(21);
        leftTime = 21;
        endTime = 0;
        RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
        RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
        RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
    }
    /// <summary>
    /// A failed purchase only resumes play and shows a message. The match end is unchanged, so the
    /// end-of-match check runs as soon as play continues.
    /// </summary>
    private void onCallBackFail()
    {
        m_buyTime = true;
        Time.timeScale = 1;
        ShowMessage("购买失败");
        RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
        RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
        RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
    }
    /// <summary>
    /// A cancelled purchase resumes play without extra time, like a failure but with no message.
    /// </summary>
    private void onCallBackCancle()
    {
        m_buyTime = true;
        Time.timeScale = 1;
        RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
        RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
        RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
    }
    private void GetAddTime(RTBase info)
    {
        if (info.Code == 0)
        {
            PlayerInfoModel.getInstance().setMatchEndTime(40);
            leftTime = 20;
            endTime = 0;
        }
    }

    /// <summary>
    /// Applies a tour loss locally, stops play, and shows the panels chosen by score and home or
    /// away role. It credits LoseGold and LoseExp, resets the current course's round progress, and
    /// saves both the tour and player files. It indexes the config and course lists with
    /// getIsOver(), so that value must be a valid index, and LocalUserTour must already be loaded.
    /// </summary>
    private void GetLocalTourResultFailInfo()
    {
        Message.Instance.CloseMessage();
        // Pushing the fallback timer far out, freezing time and clearing openReq and onlyEnd stops
        // every end-of-match path in Update from firing again.
        endTimePvp = 100000000000;
        Time.timeScale = 0;
        openReq = false;
        onlyEnd = false;
        timeClose = true;

        IsEnd = true;

        spBtn.SetActive(true);

        myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
        otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
        List<ConfigMarkEntity> configMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();

        doubleLabelExp.SetActive(false);
        strongBall.SetActive(false);

        // Equal scores show the draw object; otherwise the display depends on whether the user is
        // the home side, with the win and loss layouts swapped for the away side.
        if (PlayerInfoModel.getInstance().getPlayerScore() == PlayerInfoModel.getInstance().getRivalScore())
        {
            pingju.SetActive(true);
            sp.SetActive(true);
            sb.SetActive(false);
            sl.SetActive(false);
            cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseGold + string.Empty;
            exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp + string.Empty;
            btnBack1.SetActive(false);
            btnBack.SetActive(true);
        }
        else if (PlayerInfoModel.getInstance().getUserId().ToString() == PlayerInfoModel.getInstance().getHomeUserId().ToString())
        {
            if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(true);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinExp + string.Empty;

                strongBall.SetActive(false);
                btnBack1.SetActive(true);
                btnBack.SetActive(false);
            }
            else
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(true);
                sl.SetActive(false);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp + string.Empty;

                btnBack.SetActive(true);
                btnBack1.SetActive(false);

                strongBall.SetActive(true);
            }
        }
        else
        {
            if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(true);
                sl.SetActive(false);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp + string.Empty;

                strongBall.SetActive(false);
                btnBack1.SetActive(true);
                btnBack.SetActive(false);
            }
            else
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(true);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinExp + string.Empty;
                btnBack.SetActive(true);
                btnBack1.SetActive(false);

                strongBall.SetActive(true);
            }
        }
        spJf2.SetActive(true);
        spJf1.SetActive(false);

        MyFenshu.text = PlayerInfoModel.getInstance().getPlayerScore() + string.Empty;
        OtherFenshu.text = PlayerInfoModel.getInstance().getRivalScore() + string.Empty;

        // The coin and experience credit always uses the lose amounts from the config row,
        // whichever display branch ran above.
        PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin() + configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseGold);

        PlayerInfoModel.getInstance().setMyExperience(PlayerInfoModel.getInstance().getMyExperience() + configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp);

        PlayerInfoModel.getInstance().setHaveExp(PlayerInfoModel.getInstance().getHaveExp() + configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp);

        List<UserTourcourseEntity> userTourcourseEntityInfoList = new List<UserTourcourseEntity>();
        GetTourInfoResponseList tour = LocalUserTour;

        // Adds one to the current course's round progress, but the loop below sets it to 0 for
        // that course when its level matches, so a loss resets it. For example, progress 1 becomes
        // 2 and then 0.
        tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule = tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule + 1;
        print(TourGameModel.getInstance().getIndexMarkId()+ " 关卡id");
        print(TourGameModel.getInstance().getSurplusChallengeStrengLetf() + " ==TourGameModel.getInstance().getSurplusChallengeStrengLetf()"
            + tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule);
        // Snapshot of the player's coin, level and experience that is serialized to
        // PlayerInfoConfig.json below.
        PlayerInfoConfig playerinfo = new PlayerInfoConfig();
        playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
        playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
        playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
        playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();

        if (tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
        {
        }

        playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        // Rebuilds the course list entry by entry into fresh objects. For the current course, Idx
        // comes from the config table, so both lists must be at least as long as CourseList.
        for (int i = 0; i < tour.CourseList.Count; i++)
        {
            UserTourcourseEntity info = new UserTourcourseEntity();
            if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[i].Levels && i == TourGameModel.getInstance().getIsOver())
            {
                info.Idx = configMarkEntityInfoList[i].Idx;
                
                tour.CourseList[i].MarkSchedule = 0;
                info.IsLock = tour.CourseList[i].IsLock;
                info.IsPass = tour.CourseList[i].IsPass;
                info.Levels = tour.CourseList[i].Levels;
                info.MarkId = tour.CourseList[i].MarkId;
                info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                info.ResetNumber = tour.CourseList[i].ResetNumber;
                info.UpdateTime = tour.CourseList[i].UpdateTime;
                tour.CourseList[i].IsLock = tour.CourseList[i].IsLock;
                print(i + " iii "+ tour.CourseList[i].MarkId);
            }
            else
            {
                info.Idx = tour.CourseList[i].Idx;
                info.IsLock = tour.CourseList[i].IsLock;
                info.IsPass = tour.CourseList[i].IsPass;
                info.Levels = tour.CourseList[i].Levels;
                info.MarkId = tour.CourseList[i].MarkId;
                info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                info.ResetNumber = tour.CourseList[i].ResetNumber;
                info.UpdateTime = tour.CourseList[i].UpdateTime;
            }
            userTourcourseEntityInfoList.Add(info);
        }
        // The rebuilt list is stored in TourGameModel and also replaces the list inside
        // LocalUserTour, so the saved JSON and the in-memory model match.
        TourGameModel.getInstance().setUserTourcourseEntityInfoList(userTourcourseEntityInfoList);
        tour.CourseList = userTourcourseEntityInfoList;
        
        // Copies the tour's user info into the UserTourEntity singleton and into a fresh
        // UserTourEntityInfo that replaces tour.UserInfo before serialization.
        UserTourEntity.getInstance().BuyNumber = tour.UserInfo.BuyNumber;
        UserTourEntity.getInstance().ChallengeNumber = tour.UserInfo.ChallengeNumber;
        UserTourEntity.getInstance().CourseInfo = tour.UserInfo.CourseInfo;
        UserTourEntity.getInstance().LastDeductTime = tour.UserInfo.LastDeductTime;
        UserTourEntity.getInstance().Levels = tour.UserInfo.Levels;
        UserTourEntity.getInstance().MarkId = tour.UserInfo.MarkId;
        UserTourEntity.getInstance().UpdateTime = tour.UserInfo.UpdateTime;

        UserTourEntityInfo User = new UserTourEntityInfo();

            User.BuyNumber = tour.UserInfo.BuyNumber;
            User.ChallengeNumber = tour.UserInfo.ChallengeNumber;
            User.CourseInfo = tour.UserInfo.CourseInfo;
            User.LastDeductTime = tour.UserInfo.LastDeductTime;
            User.Levels = tour.UserInfo.Levels;
            User.MarkId = tour.UserInfo.MarkId;
            User.UpdateTime = tour.UserInfo.UpdateTime;
            tour.UserInfo = User;

        // Writes the updated tour to _xmlPath/UserTourConfig.json, which is the copy Awake prefers
        // on the next load, and marks the local files as changed with version "1".
        string resulttourInfo = JsonMapper.ToJson(tour);
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", resulttourInfo);
        ConfigHelper.isLocalFileChange = true;
        XMLRAndW.getInstance().UpdateVersionUserTourXml("1");
        LoginHandlerModel.getInstance().setUserTourId("1");

        string result = JsonMapper.ToJson(playerinfo);

        if (isWriteFile)
        {
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
            isWriteFile = false;
        }
        XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
        LoginHandlerModel.getInstance().setPlayerInfoId("1");

        // Sets the flag TourGameModel exposes for opening the tour view.
        TourGameModel.getInstance().setOpenTourView(true);
    }

    private void GetBuyTourResultInfo(TourMatchEndResponse info)
    {
        if (info.Code == 0)
        {
            Message.Instance.CloseMessage();
            endTimePvp = 100000000000;
            Time.timeScale = 0;
            openReq = false;
            onlyEnd = false;
            timeClose = true;

            IsEnd = true;

            spBtn.SetActive(true);
            TourGameModel.getInstance().setIsPass(info.IsPass);
            myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
            otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
            List<ConfigMarkEntity> configMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();

            doubleLabelExp.SetActive(false);
            strongBall.SetActive(false);

            if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())//ccc
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(true);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinExp + string.Empty;

                btnBack.SetActive(false);
                btnBack1.SetActive(true);
            }
            else if (PlayerInfoModel.getInstance().getPlayerScore() == PlayerInfoModel.getInstance().getRivalScore())//ddd
            {
                pingju.SetActive(true);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(false);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].LoseGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].LoseExp + string.Empty;

                btnBack1.SetActive(false);
                btnBack.SetActive(true);
            }
            else if (PlayerInfoModel.getInstance().getPlayerScore() < PlayerInfoModel.getInstance().getRivalScore())//eee
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(true);
                sl.SetActive(false);

                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinExp + string.Empty;

                strongBall.SetActive(true);
                btnBack1.SetActive(false);
                btnBack.SetActive(true);
            }

            spJf2.SetActive(true);
            spJf1.SetActive(false);

            MyFenshu.text = PlayerInfoModel.getInstance().getPlayerScore() + string.Empty;
            OtherFenshu.text = PlayerInfoModel.getInstance().getRivalScore() + string.Empty;
            List<UserTourcourseEntity> userTourcourseEntityInfoList = new List<UserTourcourseEntity>();
            for (int i = 0; i < info.CourseList.Count; i++)
            {
                UserTourcourseEntity x = new UserTourcourseEntity();
                x.Idx = info.CourseList[i].Idx;
                x.IsLock = info.CourseList[i].IsLock;
                x.IsPass = info.CourseList[i].IsPass;
                x.Levels = info.CourseList[i].Levels;
                x.MarkId = info.CourseList[i].MarkId;
                x.MarkSchedule = info.CourseList[i].MarkSchedule;
                x.ResetNumber = info.CourseList[i].ResetNumber;
                x.UpdateTime = info.CourseList[i].UpdateTime;
                userTourcourseEntityInfoList.Add(x);
            }
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(userTourcourseEntityInfoList);
            UserTourEntity.getInstance().BuyNumber = info.UserTour.BuyNumber;
            UserTourEntity.getInstance().ChallengeNumber = info.UserTour.ChallengeNumber;
            UserTourEntity.getInstance().CourseInfo = info.UserTour.CourseInfo;
            UserTourEntity.getInstance().LastDeductTime = info.UserTour.LastDeductTime;
            UserTourEntity.getInstance().Levels = info.UserTour.Levels;
            UserTourEntity.getInstance().MarkId = info.UserTour.MarkId;
            UserTourEntity.getInstance().UpdateTime = info.UserTour.UpdateTime;
            UserTourEntity.getInstance().UserId = info.UserTour.UserId+string.Empty;

                TourGameModel.getInstance().setOpenTourView(true);
        }
    }

    /// <summary>
    /// Applies a tour win locally: it stops play, shows the win panels, credits WinGold and WinExp,
    /// and advances the current course's round progress. At three rounds it marks the course
    /// passed, unlocks the next one and adds ChampionGold to the saved coin, then saves both files.
    /// Like the loss handler, it needs LocalUserTour loaded and getIsOver() in range.
    /// </summary>
    private void GetLocalTourResultInfo()
    {
        endTimePvp = 100000000000;
        Time.timeScale = 0;
        openReq = false;
        onlyEnd = false;
        timeClose = true;

        IsEnd = true;

        spBtn.SetActive(true);

        myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
        otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
        List<ConfigMarkEntity> configMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();

        doubleLabelExp.SetActive(false);
        strongBall.SetActive(false);

        // Only the greater-score branch normally applies here, because Update calls this handler
        // only when the player leads; the other branches mirror the loss layout.
        if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())//ccc
        {
            pingju.SetActive(false);
            sp.SetActive(true);
            sb.SetActive(false);
            sl.SetActive(true);
            cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinGold + string.Empty;
            exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinExp + string.Empty;

            btnBack.SetActive(false);
            btnBack1.SetActive(true);
        }
        else if (PlayerInfoModel.getInstance().getPlayerScore() == PlayerInfoModel.getInstance().getRivalScore())//ddd
        {
            pingju.SetActive(true);
            sp.SetActive(true);
            sb.SetActive(false);
            sl.SetActive(false);

            cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseGold + string.Empty;
            exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].LoseExp + string.Empty;

            btnBack1.SetActive(false);
            btnBack.SetActive(true);
        }
        else if (PlayerInfoModel.getInstance().getPlayerScore() < PlayerInfoModel.getInstance().getRivalScore())//eee
        {
            pingju.SetActive(false);
            sp.SetActive(true);
            sb.SetActive(true);
            sl.SetActive(false);

            cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinGold + string.Empty;
            exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinExp + string.Empty;

            strongBall.SetActive(true);
            btnBack1.SetActive(false);
            btnBack.SetActive(true);
        }

        spJf2.SetActive(true);
        spJf1.SetActive(false);

        MyFenshu.text = PlayerInfoModel.getInstance().getPlayerScore() + string.Empty;
        OtherFenshu.text = PlayerInfoModel.getInstance().getRivalScore() + string.Empty;
        // Coin rises by WinGold and HaveExp by WinExp; SumExp is left as it was.
        PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin()+
            configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinGold);

        PlayerInfoModel.getInstance().setHaveExp(PlayerInfoModel.getInstance().getHaveExp() +
            configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].WinExp);

        

        List<UserTourcourseEntity> userTourcourseEntityInfoList = new List<UserTourcourseEntity>();
        GetTourInfoResponseList tour = LocalUserTour;



        // Adds one to the current course's round progress. Reaching 3 counts as finishing the
        // course; for example, 2 becomes 3 and triggers the branch below.
        tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule = tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule + 1;
       
        PlayerInfoConfig playerinfo = new PlayerInfoConfig();
        playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
        playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
        playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
        playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();

        if (tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            // On completion the mark id moves up by one, unless it is already 9 on a level above
            // 1. This raised id is what the loop below compares against.
            if (TourGameModel.getInstance().getIndexMarkId() != 9 || TourGameModel.getInstance().getIndexLevel() <= 1)
            {
                TourGameModel.getInstance().setIndexMarkId(TourGameModel.getInstance().getIndexMarkId() + 1);
            }
            

            // ChampionGold goes only into the saved snapshot's coin, not into PlayerInfoModel's
            // coin.
            playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin() + 
                configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].ChampionGold;
        }
        else if (tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
        {
        }

        playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        // Rebuilds every course entry. Courses matched below get their pass or lock flag set on
        // the live tour entry before copying, and all others are copied unchanged.
        for (int i = 0; i < tour.CourseList.Count; i++)
        {
            UserTourcourseEntity info = new UserTourcourseEntity();
            // Level 1 is matched by mark id. The course whose MarkId equals the raised mark id is
            // marked passed when the course just before it in the list has progress 3, and the
            // course one mark further is marked locked.
            if (TourGameModel.getInstance().getIndexLevel() == 1)
            {
                if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[i].Levels
                    && tour.CourseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId()
                    && tour.CourseList[TourGameModel.getInstance().getIndexMarkId()-1].MarkSchedule == 3)
                {
                    info.Idx = configMarkEntityInfoList[i].Idx;
                    tour.CourseList[i].IsPass = true;
                    info.IsLock = tour.CourseList[i].IsLock;
                    info.IsPass = tour.CourseList[i].IsPass;
                    info.Levels = tour.CourseList[i].Levels;
                    info.MarkId = tour.CourseList[i].MarkId;
                    info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                    info.ResetNumber = tour.CourseList[i].ResetNumber;
                    info.UpdateTime = tour.CourseList[i].UpdateTime;
                    print(tour.CourseList[i].MarkId+"info.CourseList[i].MarkId ");
                    // Passing mark 9 moves the model to the next level at mark 0. Later loop
                    // iterations then compare against the new level and mark.
                    if (tour.CourseList[i].MarkId == 9)
                    {

                        TourGameModel.getInstance().setIndexLevel(TourGameModel.getInstance().getIndexLevel() + 1);
                        TourGameModel.getInstance().setIndexMarkId(0);
                    }
                }
                else if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[i].Levels &&
                    tour.CourseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId() + 1)
                {
                    // Sets IsLock on the following course of the same level. The flag is copied as
                    // stored; its meaning comes from the tour data.
                    info.Idx = configMarkEntityInfoList[i].Idx;
                    tour.CourseList[i].IsLock = true;
                    info.IsLock = tour.CourseList[i].IsLock;
                    info.IsPass = tour.CourseList[i].IsPass;
                    info.Levels = tour.CourseList[i].Levels;
                    info.MarkId = tour.CourseList[i].MarkId;
                    info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                    info.ResetNumber = tour.CourseList[i].ResetNumber;
                    info.UpdateTime = tour.CourseList[i].UpdateTime;
                }
                else
                {
                    info.Idx = tour.CourseList[i].Idx;
                    info.IsLock = tour.CourseList[i].IsLock;
                    info.IsPass = tour.CourseList[i].IsPass;
                    info.Levels = tour.CourseList[i].Levels;
                    info.MarkId = tour.CourseList[i].MarkId;
                    info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                    info.ResetNumber = tour.CourseList[i].ResetNumber;
                    info.UpdateTime = tour.CourseList[i].UpdateTime;
                }
            }
            else if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[i].Levels
                    && i == TourGameModel.getInstance().getIsOver()
                    && tour.CourseList[i].MarkSchedule == 3)
            {
                // On levels above 1, the course at position getIsOver() with progress 3 is marked
                // passed, and mark 9 again moves the model to the next level.
                info.Idx = configMarkEntityInfoList[i].Idx;
                tour.CourseList[i].IsPass = true;
                info.IsLock = tour.CourseList[i].IsLock;
                info.IsPass = tour.CourseList[i].IsPass;
                info.Levels = tour.CourseList[i].Levels;
                info.MarkId = tour.CourseList[i].MarkId;
                info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                info.ResetNumber = tour.CourseList[i].ResetNumber;
                info.UpdateTime = tour.CourseList[i].UpdateTime;
                if (tour.CourseList[i].MarkId == 9)
                {

                    TourGameModel.getInstance().setIndexLevel(TourGameModel.getInstance().getIndexLevel() + 1);
                    TourGameModel.getInstance().setIndexMarkId(0);
                }
            }
            else if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[i].Levels &&
                tour.CourseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId())
            {
                // On levels above 1, the course whose MarkId equals the current mark id gets
                // IsLock set.
                info.Idx = configMarkEntityInfoList[i].Idx;
                tour.CourseList[i].IsLock = true;
                info.IsLock = tour.CourseList[i].IsLock;
                info.IsPass = tour.CourseList[i].IsPass;
                info.Levels = tour.CourseList[i].Levels;
                info.MarkId = tour.CourseList[i].MarkId;
                info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                info.ResetNumber = tour.CourseList[i].ResetNumber;
                info.UpdateTime = tour.CourseList[i].UpdateTime;
            }
            else
            {
                info.Idx = tour.CourseList[i].Idx;
                info.IsLock = tour.CourseList[i].IsLock;
                info.IsPass = tour.CourseList[i].IsPass;
                info.Levels = tour.CourseList[i].Levels;
                info.MarkId = tour.CourseList[i].MarkId;
                info.MarkSchedule = tour.CourseList[i].MarkSchedule;
                info.ResetNumber = tour.CourseList[i].ResetNumber;
                info.UpdateTime = tour.CourseList[i].UpdateTime;
            }
            userTourcourseEntityInfoList.Add(info);
        }
        // The rebuilt list replaces both the model's list and LocalUserTour's list before saving.
        TourGameModel.getInstance().setUserTourcourseEntityInfoList(userTourcourseEntityInfoList);
        tour.CourseList = userTourcourseEntityInfoList;

        UserTourEntity.getInstance().BuyNumber = tour.UserInfo.BuyNumber;
        UserTourEntity.getInstance().ChallengeNumber = tour.UserInfo.ChallengeNumber;
        UserTourEntity.getInstance().CourseInfo = tour.UserInfo.CourseInfo;
        UserTourEntity.getInstance().LastDeductTime = tour.UserInfo.LastDeductTime;
        UserTourEntity.getInstance().Levels = tour.UserInfo.Levels;
        UserTourEntity.getInstance().MarkId = tour.UserInfo.MarkId;
        UserTourEntity.getInstance().UpdateTime = tour.UserInfo.UpdateTime;

        UserTourEntityInfo User = new UserTourEntityInfo();

        User.BuyNumber = tour.UserInfo.BuyNumber;
        User.ChallengeNumber = tour.UserInfo.ChallengeNumber;
        User.CourseInfo = tour.UserInfo.CourseInfo;
        User.LastDeductTime = tour.UserInfo.LastDeductTime;
        User.Levels = tour.UserInfo.Levels;
        User.MarkId = tour.UserInfo.MarkId;
        User.UpdateTime = tour.UserInfo.UpdateTime;
        tour.UserInfo = User;

        // Same persistence as the loss path: the tour JSON is rewritten under _xmlPath and the
        // version markers are set to "1".
        string resulttourInfo = JsonMapper.ToJson(tour);
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", resulttourInfo);
        ConfigHelper.isLocalFileChange = true;
        XMLRAndW.getInstance().UpdateVersionUserTourXml("1");
        LoginHandlerModel.getInstance().setUserTourId("1");

        string result = JsonMapper.ToJson(playerinfo);

        // The player file is written only if no other result handler in this scene has written it
        // yet.
        if (isWriteFile)
        {
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
            isWriteFile = false;
        }
        XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
        LoginHandlerModel.getInstance().setPlayerInfoId("1");

        TourGameModel.getInstance().setOpenTourView(true);

        // After saving, when the course reached 3 rounds and the level did not change, the mark id
        // is stepped back by one. For example, 4 was raised to 5 for the loop and returns to 4
        // here.
        if (tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            if (TourGameModel.getInstance().getIndexLevel() == tour.CourseList[TourGameModel.getInstance().getIsOver()].Levels)
            {
                TourGameModel.getInstance().setIndexMarkId(TourGameModel.getInstance().getIndexMarkId() - 1);
            }
           
        }
        else if (tour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
        {
        }
    }


    private void GetTourResultInfo(TourMatchEndResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            TourGameModel.getInstance().setOpenTourView(true);

            if (info.IsReceiveTenCoin)
            {
                PlayerInfoModel.getInstance().setPresentType(10);
                PlayerInfoModel.getInstance().setIsShowRedDot(true);
                ActivityModel.getInstance().setActivityIsResult(true);
            }
            endTimePvp = 100000000000;
            Time.timeScale = 0;
            openReq = false;
            onlyEnd = false;
            timeClose = true;

            IsEnd = true;

            spBtn.SetActive(true);
            TourGameModel.getInstance().setIsPass(info.IsPass);
            myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
            otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
            List<ConfigMarkEntity> configMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();

            doubleLabelExp.SetActive(false);
            strongBall.SetActive(false);

            if (PlayerInfoModel.getInstance().getPlayerScore() > PlayerInfoModel.getInstance().getRivalScore())//ccc
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(true);
                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinExp + string.Empty;

                btnBack.SetActive(false);
                btnBack1.SetActive(true);
            }
            else if (PlayerInfoModel.getInstance().getPlayerScore() == PlayerInfoModel.getInstance().getRivalScore())//ddd
            {
                pingju.SetActive(true);
                sp.SetActive(true);
                sb.SetActive(false);
                sl.SetActive(false);

                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].LoseGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].LoseExp + string.Empty;

                btnBack1.SetActive(false);
                btnBack.SetActive(true);
            }
            else if (PlayerInfoModel.getInstance().getPlayerScore() < PlayerInfoModel.getInstance().getRivalScore())//eee
            {
                pingju.SetActive(false);
                sp.SetActive(true);
                sb.SetActive(true);
                sl.SetActive(false);

                cion.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinGold + string.Empty;
                exp.text = configMarkEntityInfoList[TourGameModel.getInstance().getIndexMarkId()].WinExp + string.Empty;

                strongBall.SetActive(true);
                btnBack1.SetActive(false);
                btnBack.SetActive(true);
            }

            spJf2.SetActive(true);
            spJf1.SetActive(false);

            MyFenshu.text = PlayerInfoModel.getInstance().getPlayerScore() + string.Empty;
            OtherFenshu.text = PlayerInfoModel.getInstance().getRivalScore() + string.Empty;
            List<UserTourcourseEntity> userTourcourseEntityInfoList = new List<UserTourcourseEntity>();
            for (int i = 0; i < info.CourseList.Count; i++)
            {
                UserTourcourseEntity x = new UserTourcourseEntity();
                x.Idx = info.CourseList[i].Idx;
                x.IsLock = info.CourseList[i].IsLock;
                x.IsPass = info.CourseList[i].IsPass;
                x.Levels = info.CourseList[i].Levels;
                x.MarkId = info.CourseList[i].MarkId;
                x.MarkSchedule = info.CourseList[i].MarkSchedule;
                x.ResetNumber = info.CourseList[i].ResetNumber;
                x.UpdateTime = info.CourseList[i].UpdateTime;
                userTourcourseEntityInfoList.Add(x);
            }
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(userTourcourseEntityInfoList);
            UserTourEntity.getInstance().BuyNumber = info.UserTour.BuyNumber;
            UserTourEntity.getInstance().ChallengeNumber = info.UserTour.ChallengeNumber;
            UserTourEntity.getInstance().CourseInfo = info.UserTour.CourseInfo;
            UserTourEntity.getInstance().LastDeductTime = info.UserTour.LastDeductTime;
            UserTourEntity.getInstance().Levels = info.UserTour.Levels;
            UserTourEntity.getInstance().MarkId = info.UserTour.MarkId;
            UserTourEntity.getInstance().UpdateTime = info.UserTour.UpdateTime;
            UserTourEntity.getInstance().UserId = info.UserTour.UserId + string.Empty;
        }
    }

    /// <summary>
    /// Closes the match after waitTime seconds of game time and returns to scene 1. The fallback
    /// timer is pushed out first so Update's close check does not start this coroutine again each
    /// frame. Scores and streak counters are cleared before the load.
    /// </summary>
    IEnumerator onCloseView(float waitTime)
    {
        ActivityModel.getInstance().setActivityIsResult(false);
        endTimePvp = 100000000000;
        timeClose = false;
        yield return new WaitForSeconds(waitTime);
        isCanBallAI = true;
        isCanBall = true;
        isOnClick = true;

        Time.timeScale = 1;
        PlayerInfoModel.getInstance().setPlayerScore(0);
        PlayerInfoModel.getInstance().setRivalScore(0);

        ConfigHelper.m_MyBallIsHot = 0;
        ConfigHelper.m_AiBallIsHot = 0;

        // Only game type 1 sets the flag for returning to the main view.
        if (TourGameModel.getInstance().getGameType() == 1)
        {
            TourGameModel.getInstance().setQuitMainView(true);

        }
        TourGameModel.getInstance().setDownTime(1f);
        Application.LoadLevel(1);
        yield return null;
    }

    /// <summary>
    /// Immediate close for the result screen's button. It clears the same state as onCloseView plus
    /// several ConfigHelper flags, restores timeScale so scene 1 does not start frozen, and loads
    /// scene 1.
    /// </summary>
    public void OnBtnCloseView()
    {
        ActivityModel.getInstance().setActivityIsResult(false);
        ConfigHelper.isOk = true;
        ConfigHelper.isOneBall = true;
        PlayerInfoModel.getInstance().setIsOnShowBallView(false);
        ConfigHelper.isBallActive = true;
        ConfigHelper.m_MyBallIsHot = 0;
        ConfigHelper.m_AiBallIsHot = 0;
        timeClose = false;
        isCanBallAI = true;
        isCanBall = true;
        isOnClick = true;

        Time.timeScale = 1;
        PlayerInfoModel.getInstance().setPlayerScore(0);
        PlayerInfoModel.getInstance().setRivalScore(0);

        if (TourGameModel.getInstance().getGameType() == 1)
        {
            TourGameModel.getInstance().setQuitMainView(true);
        }
        TourGameModel.getInstance().setDownTime(1f);
        Application.LoadLevel(1);
    }
    private void UpdateMatchResultInfo(GetMatchResultResponse poll)
    {

    }

    /// <summary>
    /// Reply to the Match/end request. Clearing openReq stops the end-of-match block from sending
    /// it again, and the poll interval is reset to 1 second.
    /// </summary>
    public void EndMyMatchStatus(RTBase entity)
    {
        pvpTime = 1f;
        openReq = false;
    }

    /// <summary>
    /// Handles the periodic status poll. Status 4 postpones both close timers by about 600 seconds.
    /// Status 3 hides the waiting label and fetches the final result from Match/g. Any other status
    /// freezes time, resets the poll countdown and shows the waiting label once the local clock is
    /// over in a user PVP match.
    /// </summary>
    public void GetMatchInfos(GetMatchInfoResponse response)
    {
        if (response.Code == (int)RTCode.SUCCESS)
        {
            if (response.Entity.Status == 4)
            {
                endTimePvp = 600;
                // -590 plus the 10-second threshold in Update means the Match/g fallback needs 600
                // more seconds, matching the 600 given to endTimePvp.
                onlyEndTime = -590f;
            }
            else
            {
                if (response.Entity.Status == 3)
                {
                    labeWaite.SetActive(false);
                    RequestParameter parameters = new RequestParameter();
                    parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
                    this.RequestCookie<GetMatchResultResponse>(RequestHelper.BuildRequestUrl("Match", "g", parameters), new RequestHelper.RequestCallback<GetMatchResultResponse>(GetMatchResultInfo), false, true);
                }
                else
                {
                    Time.timeScale = 0;
                    pvpStartTime = 1f;
                    if (endTime >= PlayerInfoModel.getInstance().getMatchEndTime() && ConfigHelper.MatchType==EnumMatchType.UserPVP ){
                        labeWaite.SetActive(true);
                    }
                }

            }
        }

    }

    /// <summary>
    /// Shows a server-settled result. It sets the present type and the activity-result flag,
    /// freezes play and blocks further end requests. It adds the reply's coin and replaces both
    /// experience values with the server's, then fills the result panels and saves the player file.
    /// </summary>
    private void GetMatchResultInfo(GetMatchResultResponse poll)
    {
        print("  /// 比赛结果   -----GetMatchResultInfo");
        if (poll.Code == (int)RTCode.SUCCESS)
        {
            //********添加经验 完成获取礼包
            ActivityModel.getInstance().setActivityIsResult(true);
            // Present type 9 is chosen when a new present is pending or the player is level 10 or
            // above; otherwise it is 8.
            if (PlayerInfoModel.getInstance().getIsNewPresent() || PlayerInfoModel.getInstance().getMyLevel() >= 10)
            {
                PlayerInfoModel.getInstance().setPresentType(9);
            }
            else
            {
                PlayerInfoModel.getInstance().setPresentType(8);

            }
            Time.timeScale = 0;

            openReq = false;
            onlyEnd = false;
            timeClose = true;

            IsEnd = true;
            // Coin is credited as a delta, while HaveExp and SumExp are overwritten with the
            // server's absolute values.
            PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin() + poll.Coin);
            PlayerInfoModel.getInstance().setHaveExp(poll.HaveExp);
            PlayerInfoModel.getInstance().setSumExp(poll.SumExp);
            doubleLabelExp.SetActive(false);
            strongBall.SetActive(false);

            btnBack1.SetActive(false);
            btnBack.SetActive(true);


            // Goals come from the home side's view. When the user is home, more home goals gives
            // the win layout; otherwise the comparisons are mirrored so the away user's win also
            // gets the win layout.
            if (PlayerInfoModel.getInstance().getUserId() == (PlayerInfoModel.getInstance().getHomeUserId()) + string.Empty)
            {
                spBtn.SetActive(true);

                if (poll.HomeGoals > poll.AwayGoals)
                {
                    pingju.SetActive(false);
                    sp.SetActive(true);
                    sb.SetActive(false);
                    sl.SetActive(true);
                    // Match type 2 shows coin and exp on spJf2. Every other match type uses spJf1,
                    // which also shows the score earned.
                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }
                    doubleLabelExp.SetActive(true);
                    strongBall.SetActive(false);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);
                }
                else if (poll.HomeGoals == poll.AwayGoals)
                {
                    pingju.SetActive(true);
                    sp.SetActive(true);
                    sb.SetActive(false);
                    sl.SetActive(false);

                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }

                    doubleLabelExp.SetActive(true);
                    strongBall.SetActive(false);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);

                }
                else if (poll.HomeGoals < poll.AwayGoals)
                {
                    pingju.SetActive(false);
                    sp.SetActive(true);
                    sb.SetActive(true);
                    sl.SetActive(false);
                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }

                    doubleLabelExp.SetActive(false);
                    strongBall.SetActive(true);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);
                }
                myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
                otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
            }
            else
            {
                spBtn.SetActive(true);
                if (poll.HomeGoals < poll.AwayGoals)
                {
                    pingju.SetActive(false);
                    sp.SetActive(true);
                    sb.SetActive(false);
                    sl.SetActive(true);

                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }

                    doubleLabelExp.SetActive(true);
                    strongBall.SetActive(false);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);
                }
                else if (poll.HomeGoals == poll.AwayGoals)
                {
                    pingju.SetActive(true);
                    sp.SetActive(true);
                    sb.SetActive(false);
                    sl.SetActive(false);

                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }

                    doubleLabelExp.SetActive(true);
                    strongBall.SetActive(false);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);
                }
                else if (poll.HomeGoals > poll.AwayGoals)
                {
                    pingju.SetActive(false);
                    sp.SetActive(true);
                    sb.SetActive(true);
                    sl.SetActive(false);

                    if (PlayerInfoModel.getInstance().getMatchType() == 2)
                    {
                        spJf2.SetActive(true);
                        spJf1.SetActive(false);
                        cion.text = poll.Coin + string.Empty;
                        exp.text = poll.Exp + string.Empty;
                    }
                    else
                    {
                        spJf2.SetActive(false);
                        spJf1.SetActive(true);
                        cion1.text = poll.Coin + string.Empty;
                        exp1.text = poll.Exp + string.Empty;
                        scoreLabel.text = poll.Score + string.Empty;
                    }

                    doubleLabelExp.SetActive(false);
                    strongBall.SetActive(true);

                    btnBack1.SetActive(false);
                    btnBack.SetActive(true);
                }
                otherNameLabel.text = PlayerInfoModel.getInstance().getAwayName();
                myNameLabel.text = PlayerInfoModel.getInstance().getHomeName();
            }
            // Goals are shown as home and away, in the same slots whichever side the user played.
            MyFenshu.text = poll.HomeGoals + string.Empty;
            OtherFenshu.text = poll.AwayGoals + string.Empty;

            PlayerInfoConfig playerinfo = new PlayerInfoConfig();
            playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
            playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
            playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
            playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
            playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
            string result = JsonMapper.ToJson(playerinfo);
            // Player data is saved only if no earlier result handler in this scene has already
            // written the file.
            if (isWriteFile)
            {
                ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
                isWriteFile = false;
            }
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
        }

    }
    /// <summary>
    /// Converts polled rival shots into EnemyInfo records and replaces EnemyModel's list with them.
    /// A null MatchList leaves the old list in place, and a failed code changes nothing. Queued
    /// entries not yet used by OnMouseButtonDownAI are dropped by the replacement.
    /// </summary>
    private void GetMatchInfo(PollMatchInfoResponse poll)
    {
        if (poll.Code == (int)RTCode.SUCCESS)
        {
            List<EnemyInfo> list = new List<EnemyInfo>();
            if (poll.MatchList == null) return;
            for (int i = 0; i < poll.MatchList.Count; i++)
            {
                EnemyInfo info = new EnemyInfo();
                info.DroppointX = poll.MatchList[i].DroppointX;
                info.DroppointY = poll.MatchList[i].DroppointY;
                info.DroppointZ = poll.MatchList[i].DroppointZ;
                info.Idx = poll.MatchList[i].Idx;
                info.MatchId = poll.MatchList[i].MatchId;
                info.StartPoint = poll.MatchList[i].StartPoint;
                info.UserId = poll.MatchList[i].UserId;//如果不是自己id则发球
                list.Add(info);
            }
            EnemyModel.getInstance().setEnemyInfoList(list);
        }
        else
        {
        }
    }
    /// <summary>
    /// 电脑输入方式
    /// </summary>
    void onDesktopInput()
    {
        if (isCanBall && clone == null)
        {
            ConfigHelper.isCollison = true;
            ConfigHelper.MyBallIsGoals = 0;
            isCanBall = false;
            int indexPosBall;
            if (onlyIndex)
            {
                indexPosBall = 0;
                onlyIndex = false;
            }
            else
            {
                indexPosBall = UnityEngine.Random.Range(0, 11);
            }
            m_BallIndex += 1;
            ConfigHelper.m_BallPos = indexPosBall;
            ConfigHelper.BallDestroyTime = 2.5f;
            isMyBallRunning = false;
            clone = Instantiate(ball, objBallPosList[indexPosBall].transform.position, ball.transform.rotation) as GameObject;
            Transform particle1 = clone.transform.FindChild("Particle System 2");
            Transform particle2 = clone.transform.FindChild("Particle System 3");
            if (ConfigHelper.m_MyBallIsHot >= 3)
            {
                if (ConfigHelper.m_MyBallIsHot >= 5)
                {
                    if (particle1 != null)
                    {
                        particle1.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                    if (particle2 != null)
                    {
                        particle2.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                }
                else
                {
                    if (particle1 != null)
                    {
                        particle1.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                    if (particle2 != null)
                    {
                        particle2.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                }
            }
            else
            {
                if (particle1 != null)
                {
                    particle1.GetComponent<ParticleSystem>().enableEmission = false;
                }
                if (particle2 != null)
                {
                    particle2.GetComponent<ParticleSystem>().enableEmission = false;
                }
            }
            isOnClick = true;
            Vector3 posXTragetPositionDesktop = new Vector3(1, 0, 0);
            Vector3 posTragetPositionDesktop = clone.transform.position;
            float angleDesktop = Vector3.Angle(posTragetPositionDesktop, posXTragetPositionDesktop);
            float focusX = 0;
            float focusY = 0;
            float focusZ = 0;
            switch (indexPosBall)
            {
                case 0:
                    focusZ = 0;
                    focusY = 0.71f;
                    focusX = -6.6f;
                    break;
                case 1:
                    focusZ = 2.32f;
                    focusY = 0.75f;
                    focusX = -6.51f;
                    break;
                case 2:
                    focusZ = 3.95f;
                    focusY = 0.75f;
                    focusX = -7.965f;
                    break;
                case 3:
                    focusZ = 4.12f;
                    focusY = 0.71f;
                    focusX = -10.4f;
                    break;
                case 4:
                    focusZ = 5.5f;
                    focusY = 0.795f;
                    focusX = -8.229f;
                    break;
                case 5:
                    focusZ = 5.87f;
                    focusY = 0.79f;
                    focusX = -9.84f;
                    break;
                case 6:
                    focusZ = -4.27f;
                    focusY = 0.73f;
                    focusX = -10.21f;
                    break;
                case 7:
                    focusZ = -4.14f;
                    focusY = 0.76f;
                    focusX = -7.95f;
                    break;
                case 8:
                    focusZ = -2.78f;
                    focusY = 0.73f;
                    focusX = -7.28f;
                    break;
                case 9:
                    focusZ = -4.75f;
                    focusY = 0.76f;
                    focusX = -9.17f;
                    break;
                case 10:
                    focusZ = -0.532f;
                    focusY = 0.725f;
                    focusX = -6.438f;
                    break;
            }
            cam.transform.forward = -(clone.transform.position - targetPosition).normalized;

            Vector3 initalTarget = clone.transform.position - targetPosition;
            cam.transform.position = new Vector3(focusZ, focusY, focusX);
            resetCamera = false;
            ballCam = false;
        }
        if (Input.GetButtonDown("Fire1") && clone && isOnClick && startLeftTime <= 0)
        {
            isMyBallRunning = true;
            isOnClick = false;
            Vector3 ms = Input.mousePosition;
            ms.z = 10;
            Vector3 mousepos = cam.ScreenToWorldPoint(ms);
            float posX = mousepos.z - clone.transform.position.z;
            resetCamera = true;
            cameraPosX = posX;
            OnMouseButtonDown(posX);
        }
    }
    private bool isOnClick=true;
    /// <summary>
    /// Turns a sideways aim value into a landing point and launches the player's ball. Accuracy
    /// first pulls the value toward 0 without crossing it; for example, 0.5 with accuracy 0.22
    /// becomes 0.28, and 0.1 becomes 0. In non-tour modes the shot is also reported to the server.
    /// </summary>
    void OnMouseButtonDown(float posX)
    {
        if (posX > 0)
        {
            posX -= accuracy;
            if (posX < 0)
            {
                posX = 0;
            }
        }
        else if (posX < 0)
        {
            posX += accuracy;
            if (posX > 0)
            {
                posX = 0;
            }
        }

        // Horizontal vector from the ball to the point (0, 0, target z). Its angle to +X sets how
        // the aim value is split between the two horizontal axes.
        Vector3 targetMyPos = new
    Vector3(0, 0, targetPosition.z) -
    new Vector3(clone.transform.position.x, 0, clone.transform.position.z);

        Vector3 vectorMyBallX = new Vector3(1, 0, 0);
        float angleMyBall = Vector3.Angle(targetMyPos, vectorMyBallX);

        float offsetMyZ = 0;
        // The split uses the angle's distance from 90 degrees. For example, at 120 degrees with an
        // aim of 0.28, offsetMyX is 0.28 × 30/90 ≈ 0.093; since the aim is positive and the angle
        // is at least 90, offsetMyZ becomes 0.28 - 0.093 ≈ 0.187 and offsetMyX becomes -0.093.
        float offsetMyX = Math.Abs(posX * ((angleMyBall - 90) / 90));

        if (posX >= 0)
        {
            if (angleMyBall - 90 >= 0)
            {
                offsetMyZ = posX - offsetMyX;
                offsetMyX = -offsetMyX;
            }
            else
            {
                offsetMyZ = posX + offsetMyX;
            }
        }
        else
        {
            if (angleMyBall - 90 >= 0)
            {
                offsetMyZ = posX + offsetMyX;
            }
            else
            {
                offsetMyZ = posX + offsetMyX;
                offsetMyX = -offsetMyX;
            }
        }

        // Small offsets may be scattered further. The BallList entry matching the player's ball id
        // gives a chance: an integer roll from 0 to 99 at or below RANGE, so RANGE 30 hits 31
        // times in 100. A hit pushes each offset 0.2 to 0.6 further from zero, with a zero offset
        // pushed positive.
        if (Math.Abs(offsetMyZ) < 7 && Math.Abs(offsetMyX) < 7)
        {
            foreach (var item in LocalBallListRange.BallList)
            {
                if (item.Idx == PlayerInfoModel.getInstance().getPlayerBallId())
                {
                    int random = UnityEngine.Random.Range(0, 100);

                    if (random <= item.RANGE)
                    {
                        if (offsetMyZ < 0)
                        {
                            offsetMyZ -= UnityEngine.Random.Range(0.2f, 0.6f);
                        }
                        else
                        {
                            offsetMyZ += UnityEngine.Random.Range(0.2f, 0.6f);
                        }


                        if (offsetMyX < 0)
                        {
                            offsetMyX -= UnityEngine.Random.Range(0.2f, 0.6f);
                        }
                        else
                        {
                            offsetMyX += UnityEngine.Random.Range(0.2f, 0.6f);
                        }
                    }
                }
            }

        }
        // A hot streak above 5 adds a further 0.4 to 0.6 push on both offsets with a roll of 50 or
        // less, which is 51 chances in 100.
        if (ConfigHelper.m_MyBallIsHot > 5 && UnityEngine.Random.Range(0, 100) <= 50)
        {
            if (offsetMyZ < 0)
            {
                offsetMyZ -= UnityEngine.Random.Range(0.4f, 0.6f);
            }
            else
            {
                offsetMyZ += UnityEngine.Random.Range(0.4f, 0.6f);
            }


            if (offsetMyX < 0)
            {
                offsetMyX -= UnityEngine.Random.Range(0.4f, 0.6f);
            }
            else
            {
                offsetMyX += UnityEngine.Random.Range(0.4f, 0.6f);
            }
        }


        // offsetMyZ is applied to x and offsetMyX to z, each halved. With the example above, the
        // point lands about 0.094 along x and -0.047 along z from the target.
        Vector3 forcePoint = new Vector3(targetPosition.x + offsetMyZ / 2, targetPosition.y, targetPosition.z + offsetMyX / 2);

        // Game type 1 reports nothing; other modes send the ball count, spawn index and landing
        // point to Match/e.
        if (TourGameModel.getInstance().getGameType() == 1)
        {
        }
        else
        {
            RequestParameter parameters = new RequestParameter();
            parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId().ToString());
            parameters.Add("&i", m_BallIndex.ToString());
            parameters.Add("&s", ConfigHelper.m_BallPos.ToString());
            parameters.Add("&x", forcePoint.x.ToString());
            parameters.Add("&y", forcePoint.y.ToString());
            parameters.Add("&z", forcePoint.z.ToString());
            parameters.Add("&g", 0);
            this.RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "e", parameters), new RequestHelper.RequestCallback<RTBase>(GetManagerCallback), false, false);
        }
        // The ball is unfrozen only after the launch velocity is set: constraints removed,
        // kinematic mode switched off and the body woken, so physics carries it from there.
        Vector3 initalMyVelocity = findInitialVelocity(clone.transform.position, forcePoint);
        Rigidbody rigidMyClone = clone.GetComponent<Rigidbody>();
        rigidMyClone.velocity = initalMyVelocity;
        myBallVelocity = initalMyVelocity;
        rigidMyClone.constraints = RigidbodyConstraints.None;
        rigidMyClone.isKinematic = false;
        rigidMyClone.WakeUp();
    }

    private void GetManagerCallback(RTBase manager)
    {
        if (manager.Code == (int)RTCode.SUCCESS)
        {
        }
    }

    /// <summary>
    /// Computes a launch velocity for an arc from startPosition that lands on finalPosition. The
    /// peak height is the target height plus maxHeightOffset, raised to half the horizontal range
    /// when that is larger. The vertical speed reaches that peak, and the horizontal speed covers
    /// the range in the rise plus fall time.
    /// </summary>
    Vector3 findInitialVelocity(Vector3 startPosition, Vector3 finalPosition, float maxHeightOffset = 0.6f, float rangeOffset = 0.11f)
    {
        Vector3 initialVelocity;
        initialVelocity = new Vector3();

        Vector3 displacementXZ = new Vector3(finalPosition.x, 0, finalPosition.z) - new Vector3(startPosition.x, 0, startPosition.z);
        float Range = displacementXZ.magnitude;
        // rangeOffset lengthens every shot slightly, so a 3.0 horizontal distance is treated as
        // 3.11.
        Range += rangeOffset;

        Vector3 directionXZ = displacementXZ.normalized;

        // The peak is based on the field targetPosition, not finalPosition, so shots aimed at
        // offset points still peak relative to the target's height. Both square roots below need
        // the peak at or above the start and end heights.
        float maximumYOffset = (targetPosition.y + maxHeightOffset);
        if (Range / 2 > maximumYOffset)
        {
            maximumYOffset = Range / 2;
        }


        // Velocity from v² = 2gh. With gravity -9.81, a start height of 0.5 and a peak of 1.6, h
        // is 1.1, so the vertical speed is √(2 × 9.81 × 1.1) ≈ 4.65.
        initialVelocity.y = Mathf.Sqrt(-2 * Physics.gravity.y * (maximumYOffset - startPosition.y));

        // Rise and fall times from t = √(2h/g). Continuing the example with an end height of 1.0,
        // the rise takes √(2.2/9.81) ≈ 0.474 s and the fall √(1.2/9.81) ≈ 0.350 s, about 0.823 s
        // in total.
        float timeUp = Mathf.Sqrt(-2 * (maximumYOffset - startPosition.y) / Physics.gravity.y);
        float timeDown = Mathf.Sqrt(-2 * (maximumYOffset - finalPosition.y) / Physics.gravity.y);

        float timeTotal = timeUp + timeDown;

        // Horizontal speed is range over flight time, for example 3.11 / 0.823 ≈ 3.78, split along
        // the normalized horizontal direction.
        float veloXZ = Range / timeTotal;

        initialVelocity.x = veloXZ * directionXZ.x;
        initialVelocity.z = veloXZ * directionXZ.z;
        return initialVelocity;
    }
    /// <summary>
    /// 销毁我的球
    /// </summary>
    void onMyDestory()
    {
        // Clearing clone and setting isCanBall lets MobileCanBall spawn the next ball. Clearing
        // isMyBallRunning stops the destroy timer until the new ball is fired.
        Destroy(clone);
        clone = null;
        isCanBall = true;
        isMyBallRunning = false;
    }
    IEnumerator onClickTouch(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        isCanBall = true;
    }
    /// <summary>
    /// Spawns the rival's ball when none exists and launches it. The spawn point is 11 the first
    /// time without server data, then random from 0 to 10, or the StartPoint of the first queued
    /// enemy shot, which must be a valid index. The particle effect follows the rival's streak
    /// count, and the rival's destroy timer is armed here.
    /// </summary>
    void onAutomaticAI()
    {
        if (isCanBallAI && cloneAI == null)
        {
            isCanBallAI = false;
            int indexPosBall;
            if (EnemyModel.getInstance().getEnemyInfoList().Count <= 0)
            {
                if (onlyIndexAI)
                {
                    indexPosBall = 11;
                    onlyIndexAI = false;
                }
                else
                {
                    indexPosBall = UnityEngine.Random.Range(0, 11);
                }
            }
            else
            {
                indexPosBall = EnemyModel.getInstance().getEnemyInfoList()[0].StartPoint;
            }
            m_OnBallAI += 1;

            if (PlayerInfoModel.getInstance().getRivalIsBot() == 1)
            {
                cloneAI = Instantiate(ballAI, objBallPosList[indexPosBall].transform.position, ballAI.transform.rotation) as GameObject;
            }
            else
            {
                cloneAI = Instantiate(ballAI, objBallPosList[indexPosBall].transform.position, ballAI.transform.rotation) as GameObject;
            }
            Transform particle1 = cloneAI.transform.FindChild("Particle System 2");
            Transform particle2 = cloneAI.transform.FindChild("Particle System 3");
            // A streak of 5 or more turns on only the second effect, a streak of 3 or 4 only the
            // first, and below 3 neither.
            if (ConfigHelper.m_AiBallIsHot >= 3)
            {
                if (ConfigHelper.m_AiBallIsHot >= 5)
                {
                    if (particle1 != null)
                    {
                        print("Particle System 2222");
                        particle1.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                    if (particle2 != null)
                    {
                        print("Particle System 333");
                        particle2.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                }
                else
                {
                    if (particle1 != null)
                    {
                        print("Particle System 2222");
                        particle1.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                    if (particle2 != null)
                    {
                        print("Particle System 333");
                        particle2.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                }
            }
            else
            {
                if (particle1 != null)
                {
                    print("Particle System 2222");
                    particle1.GetComponent<ParticleSystem>().enableEmission = false;
                }
                if (particle2 != null)
                {
                    print("Particle System 333");
                    particle2.GetComponent<ParticleSystem>().enableEmission = false;
                }
            }
            // The rival's first ball is launched through a 3-second delay. After that, each ball
            // is launched on spawn and the destroy timer is set to 4 seconds; a remote rival with
            // no queued shot gets 1.2 seconds, so the idle ball is removed and a new spawn is
            // tried.
            if (!isonShowAIDown)
            {
                StartCoroutine(onShowAIDown(3f));
            }
            else {
                ConfigHelper.AiBallIsGoals = 0;
                if(cloneAI)
                {
                    if (PlayerInfoModel.getInstance().getRivalIsBot() == 1)
                    {
                        OnMouseButtonDownAI(0.1f);
                        ConfigHelper.BallAiDestroyTime = 4f;
                    }
                    else if(EnemyModel.getInstance().getEnemyInfoList().Count > 0)
                    {
                        OnMouseButtonDownAI(0.1f);
                        ConfigHelper.BallAiDestroyTime = 4f;
                    }else{
                        ConfigHelper.BallAiDestroyTime = 1.2f;//机器人销毁的时间间隔
                    }
                }
            }
           
        }
    }
    /// <summary>
    /// Launches the rival's first ball after waitTime. The cloneAI check covers a ball destroyed
    /// during the wait. The coroutine then arms the 4-second destroy timer and switches
    /// onAutomaticAI to immediate launches.
    /// </summary>
    IEnumerator onShowAIDown(float waitTime) {
        yield return new WaitForSeconds(waitTime);
        ConfigHelper.AiBallIsGoals = 0;
        if(cloneAI)
        {
            OnMouseButtonDownAI(0.1f);
        }
        
        ConfigHelper.BallAiDestroyTime = 4f;
        isonShowAIDown = true;
    }
    /// <summary>
    /// Launches the rival's ball; posX is not read. A bot aims at the target and misses by a random
    /// shift when its roll fails. A remote rival uses the first queued drop point and removes it,
    /// so each polled shot is played once; with no queued shot nothing is launched.
    /// </summary>
    void OnMouseButtonDownAI(float posX)
    {
        ConfigHelper.isAiCollison = true;
        Vector3 initalAIVelocity;
        if (PlayerInfoModel.getInstance().getRivalIsBot() == 1)
        {
            Vector3 forceBotPoint = new Vector3(targetPosition.x, targetPosition.y, targetPosition.z);
            print(TourGameModel.getInstance().getIndexMarkId() + " ----TourGameModel.getInstance().getIndexMarkId()");
            float goalsRandom;
            // The bot's hit chance comes from the tour config row's GoalsRandom in game type 1.
            // Otherwise it is the player's win rate, with a minimum of 30.
            if (TourGameModel.getInstance().getGameType() == 1)
            {
                List<ConfigMarkEntity> configMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();
                goalsRandom = configMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].GoalsRandom;
            }
            else {
                goalsRandom = 30;
                if (PlayerInfoModel.getInstance().getMyWinRate() > 30)
                {
                    goalsRandom = (float)PlayerInfoModel.getInstance().getMyWinRate();
                }
            }
            // A roll of 0 to 99 above the hit chance shifts both x and z by 0.2 to 0.6. For
            // example, with 30 the rolls 31 to 99 miss, 69 in 100.
            if (UnityEngine.Random.Range(0, 100) > goalsRandom)
            {
                forceBotPoint.x += UnityEngine.Random.Range(0.2f, 0.6f);
                forceBotPoint.z += UnityEngine.Random.Range(0.2f, 0.6f);
            }

            initalAIVelocity = findInitialVelocity(cloneAI.transform.position, forceBotPoint);
            Rigidbody rigidBotClone = cloneAI.GetComponent<Rigidbody>();
            rigidBotClone.velocity = initalAIVelocity;
            rigidBotClone.constraints = RigidbodyConstraints.None;
            rigidBotClone.isKinematic = false;
            rigidBotClone.WakeUp();
        }
        else if(EnemyModel.getInstance().getEnemyInfoList().Count > 0)
        {
            Vector3 forceBotPoint = new Vector3(EnemyModel.getInstance().getEnemyInfoList()[0].DroppointX,
            EnemyModel.getInstance().getEnemyInfoList()[0].DroppointY,
            EnemyModel.getInstance().getEnemyInfoList()[0].DroppointZ);

            initalAIVelocity = findInitialVelocity(cloneAI.transform.position, forceBotPoint);
            EnemyModel.getInstance().getEnemyInfoList().RemoveAt(0);
            Rigidbody rigidBotClone = cloneAI.GetComponent<Rigidbody>();
            rigidBotClone.velocity = initalAIVelocity;
            rigidBotClone.constraints = RigidbodyConstraints.None;
            rigidBotClone.isKinematic = false;
            rigidBotClone.WakeUp();
        }

    }
    void onDestoryAI()
    {
        // Clearing cloneAI and restoring isCanBallAI lets onAutomaticAI spawn the next rival ball.
        Destroy(cloneAI);
        cloneAI = null;
        isCanBallAI = true;
    }
    IEnumerator onClickTouchAI(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        isCanBall = true;
    }
    /// <summary>
    /// Spawns the player's next ball when none exists. The first ball goes to spawn point 0 and
    /// later ones to a random point from 0 to 10. It counts the ball, records the spawn index for
    /// the shot report, arms the 2.5-second destroy timer, sets the streak effect, enables one shot
    /// and moves the camera to that spawn point's fixed view.
    /// </summary>
    void MobileCanBall()
    {
        if (isCanBall && clone == null)
        {
            ConfigHelper.isCollison = true;
            ConfigHelper.MyBallIsGoals = 0;
            isCanBall = false;
            int indexPosBall;
            if (onlyIndex)
            {
                indexPosBall = 0;
                onlyIndex = false;
            }
            else
            {
                indexPosBall = UnityEngine.Random.Range(0, 11);
            }
            m_BallIndex += 1;
            ConfigHelper.m_BallPos = indexPosBall;
            // The timer is armed here but only counts down once isMyBallRunning becomes true at
            // launch.
            ConfigHelper.BallDestroyTime = 2.5f;
            isMyBallRunning = false;
            clone = Instantiate(ball, objBallPosList[indexPosBall].transform.position, ball.transform.rotation) as GameObject;
            Transform particle1 = clone.transform.FindChild("Particle System 2");
            Transform particle2 = clone.transform.FindChild("Particle System 3");
            // As for the rival: a streak of 5 or more shows only the second effect, 3 or 4 only
            // the first, below 3 neither.
            if (ConfigHelper.m_MyBallIsHot >= 3)
            {
                if (ConfigHelper.m_MyBallIsHot >= 5)
                {
                    if (particle1 != null)
                    {
                        particle1.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                    if (particle2 != null)
                    {
                        particle2.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                }
                else
                {
                    if (particle1 != null)
                    {
                        particle1.GetComponent<ParticleSystem>().enableEmission = true;
                    }
                    if (particle2 != null)
                    {
                        particle2.GetComponent<ParticleSystem>().enableEmission = false;
                    }
                }
            }
            else
            {
                if (particle1 != null)
                {
                    particle1.GetComponent<ParticleSystem>().enableEmission = false;
                }
                if (particle2 != null)
                {
                    particle2.GetComponent<ParticleSystem>().enableEmission = false;
                }
            }
            isOnClick = true;
            Vector3 posXTragetPosition = new Vector3(1f, 0, 0);
            Vector3 posTragetPosition = clone.transform.position;
            float angle = Vector3.Angle(posTragetPosition, posXTragetPosition);
            float focusX = 0;
            float focusY = 0;
            float focusZ = 0;
            switch (indexPosBall)
            {
                case 0:
                    focusZ = 0;
                    focusY = 0.71f;
                    focusX = -6.6f;
                    break;
                case 1:
                    focusZ = 2.32f;
                    focusY = 0.75f;
                    focusX = -6.51f;
                    break;
                case 2:
                    focusZ = 3.95f;
                    focusY = 0.75f;
                    focusX = -7.965f;
                    break;
                case 3:
                    focusZ = 4.12f;
                    focusY = 0.71f;
                    focusX = -10.4f;
                    break;
                case 4:
                    focusZ = 5.5f;
                    focusY = 0.795f;
                    focusX = -8.229f;
                    break;
                case 5:
                    focusZ = 5.87f;
                    focusY = 0.79f;
                    focusX = -9.84f;
                    break;
                case 6:
                    focusZ = -4.27f;
                    focusY = 0.73f;
                    focusX = -10.21f;
                    break;
                case 7:
                    focusZ = -4.14f;
                    focusY = 0.76f;
                    focusX = -7.95f;
                    break;
                case 8:
                    focusZ = -2.78f;
                    focusY = 0.73f;
                    focusX = -7.28f;
                    break;
                case 9:
                    focusZ = -4.75f;
                    focusY = 0.76f;
                    focusX = -9.17f;
                    break;
                case 10:
                    focusZ = -0.532f;
                    focusY = 0.725f;
                    focusX = -6.438f;
                    break;
            }
            // Points the camera along the line from the ball toward the target before placing it
            // at the spawn point's fixed position.
            cam.transform.forward = -(clone.transform.position - targetPosition).normalized;

            Vector3 initalTarget = clone.transform.position - targetPosition;
            // The table values are placed as x = focusZ, y = focusY, z = focusX; for spawn point 3
            // the camera goes to (4.12, 0.71, -10.4). An index outside 0 to 10 leaves all three at
            // 0.
            cam.transform.position = new Vector3(focusZ, focusY, focusX);
            resetCamera = false;
            ballCam = false;
        }
    }

    IEnumerator onAgainBallWaitTime(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        isOnClick = true;//下一次点击可发球
    }

    void MobileInput()
    {
        // Requires the countdown to be strictly below 0, so a single-finger swipe is read only
        // after play has started.
        if (startLeftTime < 0)
        {
            if (Input.touchCount > 0)
            {
                if (Input.touchCount == 1)
                {
                    if (Input.touches[0].phase == TouchPhase.Began)
                    {
                        m_screenpos = Input.touches[0].position;
                    }
                    float screenMovex = 0;
                    float screenMovey = 0;

                    // A shot is read when the finger lifts. The first accepted shot uses fixed
                    // points (486.5, 141.7) to (482.5, 303.4): 161.7 px upward, which passes the
                    // 50 px check, and a sideways value of 4 / 85 ≈ 0.047.
                    if (Input.touches[0].phase == TouchPhase.Ended && Input.touches[0].phase != TouchPhase.Canceled)
                    {
                        Vector2 endPos = Input.touches[0].position;
                        if (indexlabelOKBall == 0)
                        {
                            m_screenpos = new Vector2(486.5f, 141.7f);
                            endPos = new Vector2(482.5f, 303.4f);
                        }
                        screenMovex = m_screenpos.x - endPos.x;
                        screenMovey = m_screenpos.y - endPos.y;

                        // Swipes that move less than 50 px up the screen are ignored, and the ball
                        // stays ready.
                        if (endPos.y - m_screenpos.y <= 50) return;
                        // The horizontal swipe is scaled down by 85, so a 170 px swipe to the left
                        // gives an aim value of 2. isOnClick is cleared so the same ball cannot be
                        // shot twice.
                        if (isOnClick && startLeftTime <= 0)
                        {
                            isMyBallRunning = true;
                            indexlabelOKBall = 1;
                            OnMouseButtonDown(screenMovex/85);
                            resetCamera = true;
                            isOnClick = false;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// After a shot, eases the camera toward the target by 0.3 × deltaTime of the remaining
    /// distance per frame and turns it toward the ball. Following stops once the ball drops below
    /// height 0.2.
    /// </summary>
    void onCameraFollow()
    {
        if (clone == null) return;
        if (resetCamera && clone && !ballCam)
        {
            Quaternion toLookAt = Quaternion.LookRotation(clone.transform.position - cam.transform.position);
            cam.transform.position = Vector3.Lerp(cam.transform.position, targetPosition, 0.3f * Time.deltaTime);
            cam.transform.rotation = Quaternion.Slerp(cam.transform.rotation, toLookAt, 3 * Time.deltaTime);

            if (clone.transform.position.y < 0.2)
            {
                resetCamera = false;
                ballCam = true;
            }
        }
    }

    /// <summary>
    /// Asks the server to double this match's experience; the reply is handled by GetDoubelExp.
    /// </summary>
    public void OnRequireDoubleExp() {
        RequestParameter parameters = new RequestParameter();
        parameters.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId());
        this.RequestCookie<DoubleExpResponse>(RequestHelper.BuildRequestUrl("Match", "doubleexp", parameters), new RequestHelper.RequestCallback<DoubleExpResponse>(GetDoubelExp), false, false);
    }

    /// <summary>
    /// On success, replaces coin, level and both experience values with the server's, saves the
    /// player file and shows a confirmation whose OK closes the match view.
    /// </summary>
    private void GetDoubelExp(DoubleExpResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            PlayerInfoModel.getInstance().setMyCoin(info.Coin);
            PlayerInfoModel.getInstance().setMyLevel(info.Level);
            PlayerInfoModel.getInstance().setHaveExp(info.HaveExp);
            PlayerInfoModel.getInstance().setSumExp(info.SumExp);

            PlayerInfoConfig playerinfo = new PlayerInfoConfig();
            playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
            playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
            playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
            playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
            playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
            string result = JsonMapper.ToJson(playerinfo);
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
            Message.Instance.ShowMessage(Ui, "是否获取双倍经验",
                EnumMessageButtons.OKCancel,
                delegate()
                {
                    OnBtnCloseView();
                },
                null);
        }
    }


    /// <summary>
    /// Leaves the match through OnBtnCloseView, then clears the scores and sets the model flags for
    /// showing the ball view instead of the tour view.
    /// </summary>
    public void OnStrongBall()
    {
        OnBtnCloseView();
        PlayerInfoModel.getInstance().setPlayerScore(0);
        PlayerInfoModel.getInstance().setRivalScore(0);
        PlayerInfoModel.getInstance().setIsOnShowBallView(true);

        TourGameModel.getInstance().setOpenTourView(false);
    }

    /// <summary>
    /// Pausing is ignored during the countdown. Otherwise it sets the present type to 8 and opens
    /// the activity view, then freezes time and clears bIsTouch, which makes FixedUpdate and Update
    /// skip play.
    /// </summary>
    public void onPuseClick()
    {
        if (startLeftTime > 0)
        {
            return;
        }
        ActivityModel.getInstance().setActivityIsResult(true);
        PlayerInfoModel.getInstance().setPresentType(8);
        activityView.SetActive(true);
        activityViewPlane.SetActive(true);
        Time.timeScale = 0;
        stopSprite.SetActive(true);
        bIsTouch = false;
    }

    //继续比赛
    public void onContinueClick()
    {   //恢复比赛时间
        // Resumes after a short delay and sets bIsTouch so the clocks and input run again.
        StartCoroutine(onReplyCallBack(0.5f));
        bIsTouch = true;
        stopSprite.SetActive(false);
    }

    //购买比赛
    public void onStartClick()
    {   //判断道具是否足够，足够 减一个 
        // With no challenge strength left, offers to open the strength purchase view and returns.
        // Otherwise it spends one point, records a time value through XMLRAndW, restarts the match
        // with a 41-second end, resets the score display and streaks, resumes play and saves the
        // player file.
        if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() <= 0)
        {
            Message.Instance.ShowMessage(Ui, "是否补满体力进行比赛？",
                EnumMessageButtons.OKReturnCancel,
                delegate()
                {
                    onBuyStrengthLeft();

                    Message.Instance.CloseMessage();
                },

                delegate()
                {
                    Message.Instance.CloseMessage();
                });
            return;
        }
        else {
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf() - 1);
            // The recorded value is the current stamp minus ConfigHelper.leftstaticTime and the
            // remaining clock, each truncated to whole seconds.
            string time = (ConfigHelper.GetTimeIntStamp() - (int)ConfigHelper.leftstaticTime - (int)leftTime) + string.Empty;
            print(time + " 这个是多少"+ ConfigHelper.GetTimeIntStamp()+ "  long " + ConfigHelper.leftTime + " 节点时间"+ (int)ConfigHelper.leftstaticTime );
            XMLRAndW.getInstance().UpdateVersionLeftTimeXml(time);
            PlayerInfoModel.getInstance().setMatchEndTime(41);
            leftTime = 41;
            endTime = 0;
            // Requires a NetSound object in the scene; its counters and both score labels are
            // reset to 0.
            NetSound net = (NetSound)FindObjectOfType(typeof(NetSound));
            net.nCount = net.otherCount = 0;
            net.mytext.text = net.othertext.text = "0";
            ConfigHelper.m_MyBallIsHot = ConfigHelper.m_AiBallIsHot = 0;
            StartCoroutine(onReplyCallBack(0.5f));
            bIsTouch = true;
            stopSprite.SetActive(false);
            PlayerInfoModel.getInstance().setPlayerScore(0);
            PlayerInfoModel.getInstance().setRivalScore(0);

            PlayerInfoConfig playerinfo = new PlayerInfoConfig();
            playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
            playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
            playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
            playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
            playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
            string result = JsonMapper.ToJson(playerinfo);
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
        }
    }

    /// <summary>
    /// Opens the activity view with present type 9; the strength purchase continues there.
    /// </summary>
    private void onBuyStrengthLeft()
    {
        ActivityModel.getInstance().setActivityIsResult(true);
        PlayerInfoModel.getInstance().setPresentType(9);
        activityView.SetActive(true);
        activityViewPlane.SetActive(true);
    }

    private void onCallBuyStrengthLeft()
    {
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf() - 1);
            string time = (ConfigHelper.GetTimeIntStamp() - (long)ConfigHelper.leftstaticTime - leftTime) + string.Empty;
            XMLRAndW.getInstance().UpdateVersionLeftTimeXml(time);
            PlayerInfoModel.getInstance().setMatchEndTime(40);
            leftTime = 40;
            Time.timeScale = 1;
            bIsTouch = true;
            stopSprite.SetActive(false);
            PlayerInfoModel.getInstance().setPlayerScore(0);
            PlayerInfoModel.getInstance().setRivalScore(0);

            PlayerInfoConfig playerinfo = new PlayerInfoConfig();
            playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
            playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
            playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
            playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
            playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
            string result = JsonMapper.ToJson(playerinfo);
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
            LoginHandlerModel.getInstance().setPlayerInfoId("1");
    }

    //退出比赛
    public void onQuitClick()
    {
        // Saves the player file through CreatPlayerinfoFile and sets the quit flag. It restores
        // timeScale before loading scene 1, because timeScale is global and would otherwise stay
        // at 0 in the next scene.
        PlayerInfoConfig playerinfo = new PlayerInfoConfig();
        playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
        playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
        playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
        playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
        playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        string result = JsonMapper.ToJson(playerinfo);
        ConfigHelper.CreatPlayerinfoFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", result);
        XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
        LoginHandlerModel.getInstance().setPlayerInfoId("1");

        TourGameModel.getInstance().setQuitMainView(true);
        Time.timeScale = 1;
        TourGameModel.getInstance().setDownTime(1f);
        Application.LoadLevel(1);
    }

    /// <summary>
    /// False while paused. FixedUpdate and Update then skip the clocks, input and rival logic.
    /// </summary>
    bool bIsTouch = true;

    /// <summary>
    /// False only while a paid overtime purchase is pending. During that time FixedUpdate and
    /// Update force timeScale to 0, and the payment callbacks set it back to true.
    /// </summary>
    bool m_buyTime = true;
    /// <summary>
    /// Restores normal speed after waitTime of scaled time.
    /// </summary>
    IEnumerator onReplyCallBack(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Time.timeScale = 1;
    }
    /// <summary>
    /// Loads UserTourConfig.json through WWW and parses it into LocalUserTour. On an error the
    /// field keeps its previous value.
    /// </summary>
    IEnumerator ReadFile(string path) {
        if (path == null) yield return null;
        WWW www = new WWW(path);
        yield return www;
        if (String.IsNullOrEmpty(www.error))
        {
            FileVector = www.text;
            LocalUserTour = JsonMapper.ToObject<GetTourInfoResponseList>(FileVector);
        }
    }
    /// <summary>
    /// Loads BallList.json the same way into LocalBallListRange, which OnMouseButtonDown needs for
    /// every shot.
    /// </summary>
    IEnumerator ReadFileList(string path)
    {
        if (path == null) yield return null;
        WWW www = new WWW(path);
        yield return www;
        if (String.IsNullOrEmpty(www.error))
        {
            FileVectorList = www.text;
            LocalBallListRange = JsonMapper.ToObject<BallListRange>(FileVectorList);
        }
    }
}
