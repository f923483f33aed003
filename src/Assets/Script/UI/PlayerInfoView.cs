/*
 * Drives the main lobby screen: player name, coins, level bar, a five-slot stamina meter with
 * countdown, and the match, tour, ball, shop, rank and championship panels. Awake loads the saved
 * profile from PlayerInfoConfig.json, credits stamina regained while away from stored timestamps,
 * and settles level-ups from the experience table. The results live in shared singleton models
 * (PlayerInfoModel, TourGameModel, BasketBallModel). FixedUpdate counts down the shared
 * ConfigHelper.leftTime and grants a stamina point when it expires; when a network is reachable
 * and the profile is flagged as changed, it uploads the profile with an MD5 sign. Server replies
 * come back through callbacks passed to RequestCookie.
 */
using UnityEngine;
using System.IO;
using System;
using System.Collections;
using System.Collections.Generic;
using Games.UnityBall.Entity;
using Entity;
using Entity.Response;
using Entity.Enums;
using System.Text;
using System.Security.Cryptography;
using Entity.Enum;
/// <summary>
/// Lobby view reached by other scripts through GetInstance, since Awake stores the live instance in
/// _instance. The tab buttons and panel objects are public fields wired in the scene.
/// </summary>
public class PlayerInfoView : BaseScript
{
    private static PlayerInfoView _instance = null;
    public UILabel playerName;
    public UILabel playerlevel;

    public UILabel playerCoin;
    public UIProgressBar progressbar;
    public UIButton TourBtn;
    public UIButton matchBtn;
    public UIButton ballBtn;
    public UIButton shopBtn;
    /// <summary>
    /// Each tab handler deselects the button held here before selecting its own, so the previous
    /// tab's highlight is cleared. Start seeds it with matchBtn.
    /// </summary>
    private UIButton _lastClickButton;

    public GameObject matchWidget;
    public GameObject rankWidget;
    public GameObject competitionWidget;
    public GameObject ballWidget;
    public GameObject shopWidget;
    public GameObject tourWidget;
    public GameObject setingWidget;

    public GameObject ball1;//篮球0
    public GameObject ball2;//篮球1

    public GameObject ball3;//篮球2 
    public GameObject ball4;
    public GameObject ball5;//篮球4

    /// <summary>
    /// The five stamina slots, left to right. onShowStrengLeft gives the first N slots the filled
    /// sprite when stamina is N.
    /// </summary>
    public UISprite spTili1;//体力
    public UISprite spTili2;
    public UISprite spTili3;
    public UISprite spTili4;
    public UISprite spTili5;
    public UILabel leftTimeLabel;

    public GameObject mySterious;
    public GameObject newPresentOb;
    public GameObject newPresentOb2;
    private GameObject firstParticleOb;
    private GameObject secondParticleOb;
    private GameObject planeOb;
    /// <summary>
    /// Set only by ReadFileInfo. While it is still null, ReadFileExp recomputes the level but does
    /// not write it back to PlayerInfoConfig.json.
    /// </summary>
    private PlayerInfoConfig PlayerInfoConfiginfo;//本地金币等级配置
    public GameObject playerNameSect;
    public UIInput playerNameSectName;
    /// <summary>
    /// Raised when onNoNetWorkMessage grants stamina for elapsed time. The next FixedUpdate stores
    /// the current timestamp as the new reference and lowers the flag, so the next offline
    /// calculation measures from that moment.
    /// </summary>
    private bool isLocalLeftTime = false;
    private bool b_isLeftTime = false;
    public GameObject activityView;
    /// <summary>
    /// Starts at 1 and is advanced by onShowBall each time it runs.
    /// </summary>
    private int m_IndexBall = 1;
    public void onClickViewStart()
    {
        PlayerInfoModel.getInstance().setISCloseView(true);
    }
    /// <summary>
    /// Each time the lobby becomes active, the AudioSource on the object named Main Camera is
    /// stopped or restarted to match the player's music setting. An object with that name and an
    /// AudioSource must exist.
    /// </summary>
    void OnEnable()
    {
        AudioSource audioSource = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
        if (MusicManageModel.getInstance().getIsclose())
        {
            audioSource.Stop();
        }
        else
        {
            audioSource.Play();
        }

    }
    private BallListRange LocalBallListRange = null;
    private string FileVectorList = null;
    private string FileVector = null;
    /// <summary>
    /// Copies each level and experience pair out of the server response into LocalList. It then
    /// serializes the whole response with LitJson and writes it to a fixed file path, replacing any
    /// earlier copy. A non-success code does nothing.
    /// </summary>
    private void GetExp(GetAllExpConfigResponse info)
    {

        if (info.Code == (int)RTCode.SUCCESS)
        {

            List<ConfigUserupgradeEntity> LocalList = new List<ConfigUserupgradeEntity>();
            for (int i = 0; i < info.List.Count; i++)
            {
                ConfigUserupgradeEntity tempData = new ConfigUserupgradeEntity();
                tempData.Exp = info.List[i].Exp;
                tempData.Level = info.List[i].Level;
                LocalList.Add(tempData);
            }

            string jsonstr = LitJson.JsonMapper.ToJson(info);
            File.WriteAllText(@"D:\PlayerExpConfig.json", jsonstr);

        }

    }
    /// <summary>
    /// Loads the experience table, which holds one Exp threshold per level index, and spends
    /// accumulated experience on level-ups. A WWW error leaves level and experience untouched.
    /// </summary>
    IEnumerator ReadFileExp(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string FileVectorExp = www.text;

            GetAllExpConfigResponse _listExp = LitJson.JsonMapper.ToObject<GetAllExpConfigResponse>(FileVectorExp);

            // Each pass compares held experience with the threshold at the current level index. If
            // there is enough, the threshold is subtracted and the level rises by one; the 80-pass
            // cap bounds the loop. Example: level 2 with 150 experience, List[2].Exp 100 and
            // List[3].Exp 200, gives level 3 with 50 left, and the next pass stops.
            int index = 0;
            while (index < 80)
            {
                index++;
                int exp = _listExp.List[PlayerInfoModel.getInstance().getMyLevel()].Exp;
                if (PlayerInfoModel.getInstance().getHaveExp() >= exp)
                {
                    PlayerInfoModel.getInstance().setHaveExp(PlayerInfoModel.getInstance().getHaveExp() - exp);
                    PlayerInfoModel.getInstance().setMyLevel(PlayerInfoModel.getInstance().getMyLevel() + 1);
                }
                else
                {
                    break;
                }
            }
            playerlevel.text = "LV:" + PlayerInfoModel.getInstance().getMyLevel();

            // The fill fraction is leftover experience over the threshold for the new level; with
            // the numbers above, 50 / 200 = 0.25. The cast to float keeps integer division from
            // truncating it to 0.
            progressbar.value = (float)PlayerInfoModel.getInstance().getHaveExp() / _listExp.List[PlayerInfoModel.getInstance().getMyLevel()].Exp;
            // Saves the recomputed profile and sets PlayerInfoId to "1". That is the value
            // onChangeData looks for, so the next online fixed step uploads it.
            if (PlayerInfoConfiginfo != null)
            {
                PlayerInfoConfig playerinfo = new PlayerInfoConfig();
                playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
                playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
                playerinfo.LocalSumExp = _listExp.List[PlayerInfoModel.getInstance().getMyLevel()].Exp;
                playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
                playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
                string str = LitJson.JsonMapper.ToJson(playerinfo);

                ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", str);
                XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
                LoginHandlerModel.getInstance().setPlayerInfoId("1");
            }
        }
    }
    /// <summary>
    /// Loads the saved profile into PlayerInfoModel and the stamina count into TourGameModel. It
    /// then calls onNoNetWorkMessage so stamina regained while the game was closed is added before
    /// the lobby shows it.
    /// </summary>
    IEnumerator ReadFileInfo(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string FileVectorinfo = www.text;
            PlayerInfoConfiginfo = LitJson.JsonMapper.ToObject<PlayerInfoConfig>(FileVectorinfo);
            PlayerInfoModel.getInstance().setMyCoin(PlayerInfoConfiginfo.LocalCoin);
            PlayerInfoModel.getInstance().setMyLevel(PlayerInfoConfiginfo.LocalLevel);
            PlayerInfoModel.getInstance().setSumExp(PlayerInfoConfiginfo.LocalSumExp);
            PlayerInfoModel.getInstance().setHaveExp(PlayerInfoConfiginfo.LocalHaveExp);
            print("----1");
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(PlayerInfoConfiginfo.LocalStrengLeft);
            onNoNetWorkMessage();




        }
    }
    /// <summary>
    /// Adds stamina regained while away, one point per 180 seconds, capped at 5. result is the
    /// seconds between the current timestamp and the stored reference, with empty strings counting
    /// as 0. Each band above a multiple of 180 adds that many points, and leftTime is set to how
    /// far result passes the band's lower edge. Example: result 600 falls in the over-540 band
    /// (three points), so stamina 1 becomes 4 and leftTime is 600 - 540 = 60.
    /// </summary>
    private void onNoNetWorkMessage()
    {
        int time;
        if (ConfigHelper.GetTimeStamp() != string.Empty)
        {
            time = int.Parse(ConfigHelper.GetTimeStamp());
        }
        else
        {
            time = 0;
        }
        int localtime;
        if (LoginHandlerModel.getInstance().getPlayerInfoleftTime() != string.Empty)
        {
            localtime = int.Parse(LoginHandlerModel.getInstance().getPlayerInfoleftTime());
        }
        else
        {
            localtime = 0;
        }

        if (LoginHandlerModel.getInstance().getLocalLeftTime() != string.Empty)
        {

        }

        int result = (time - localtime);
        // A negative difference, for example a stored time later than the current one, is replaced
        // by 180. That value lands in the final branch, which leaves stamina as it is and sets
        // leftTime to 180 - 180 = 0.
        if (result < 0)
        {
            result = 180;
        }
        print(result + "==result == " + time + "  ==== " + localtime + "  tili " + TourGameModel.getInstance().getSurplusChallengeStrengLetf() + " leftTime ");
        // Over 900 seconds means at least five points are due, so stamina is filled outright and
        // the countdown restarts at a full 180 seconds.
        if (result > 900)
        {
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(5);
            ConfigHelper.leftTime = Math.Abs(180);
            writeXmlLeftStrength();
            isLocalLeftTime = true;

        }
        else if (result > 720)
        {
            // Between 721 and 900 seconds four points are due: any stamina of 1 or more becomes 5,
            // and 0 becomes 4.
            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 1)
            {
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(5);
            }
            else
            {
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(4);
            }
            ConfigHelper.leftTime = Math.Abs(result - 720);
            writeXmlLeftStrength();
            isLocalLeftTime = true;

        }
        else if (result > 540)
        {
            // Three points are due here: 2 or more becomes 5, 1 becomes 4 and 0 becomes 3.
            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 2)
            {
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(5);
            }
            else
            {
                if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 0)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(3);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 1)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(4);
                }
            }
            ConfigHelper.leftTime = Math.Abs(result - 540);
            writeXmlLeftStrength();
            isLocalLeftTime = true;
        }
        else if (result > 360)
        {
            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 3)
            {
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(5);
            }
            else
            {
                if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 0)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(2);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 1)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(3);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 2)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(4);
                }
            }
            ConfigHelper.leftTime = Math.Abs(result - 360);
            writeXmlLeftStrength();
            isLocalLeftTime = true;
        }
        else if (result > 180)
        {
            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 4)
            {
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(5);
            }
            else
            {
                if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 0)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(1);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 1)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(2);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 2)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(3);
                }
                else if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() == 3)
                {
                    TourGameModel.getInstance().setSurplusChallengeStrengLetf(4);
                }
            }
            ConfigHelper.leftTime = Math.Abs(result - 180);
            writeXmlLeftStrength();
            isLocalLeftTime = true;
        }
        else
        {
            // At 180 seconds or less no point is due, so stamina is unchanged. leftTime becomes
            // the rest of the 180-second interval; for example, result 50 leaves 130.
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf());
            if (result < 0)
            {
                result = Math.Abs(150); ;
            }
            else
            {
                ConfigHelper.leftTime = Math.Abs(180 - result);

            }
        }
        // The coin text and stamina sprites are refreshed in every branch, so the lobby shows the
        // values just computed.
        playerCoin.text = "" + PlayerInfoModel.getInstance().getMyCoin();
        onShowStrengLeft();
        b_isLeftTime = true;
    }
    /// <summary>
    /// Saves the profile two seconds later rather than at once.
    /// </summary>
    private void writeXmlLeftStrength()
    {
        StartCoroutine(writeXmlLeftStrengthIEnumerator(2));
    }
    IEnumerator writeXmlLeftStrengthIEnumerator(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        // The snapshot is taken after the wait, so any coin, level or stamina change made during
        // those two seconds is included in the file.
        PlayerInfoConfig playerinfo = new PlayerInfoConfig();
        playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
        playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
        playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
        playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
        playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        string str = LitJson.JsonMapper.ToJson(playerinfo);
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", str);
        print("更新体力到文件里面去了" + playerinfo.LocalStrengLeft);
    }
    /// <summary>
    /// Parses a ball list file into LocalBallListRange. On a WWW error the previous value stays.
    /// </summary>
    IEnumerator ReadFileList(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            FileVectorList = www.text;

            LocalBallListRange = LitJson.JsonMapper.ToObject<BallListRange>(FileVectorList);



        }
    }
    /// <summary>
    /// Returns the view registered in Awake; it is null before any instance has woken.
    /// </summary>
    public static PlayerInfoView GetInstance()
    {
        return _instance;
    }
    /// <summary>
    /// Reads the saved profile, decides whether to reuse or ask for the player's name, and loads
    /// the experience table. The profile under _xmlPath is preferred only when the file exists and
    /// PlayerInfoId is "1"; otherwise the copy under TxtSavePath is read.
    /// </summary>
    void Awake()
    {
        _instance = this;
        XMLRAndW.getInstance().showXml();
        // Keeps the game updating while it lacks focus, so the stamina countdown in FixedUpdate
        // keeps running.
        Application.runInBackground = true;
        string filepath = ConfigHelper._xmlPath + "/PlayerInfoConfig.json";
        
        if (File.Exists(filepath) && LoginHandlerModel.getInstance().getPlayerInfoId() == "1")
        {
            filepath = "file:///" + ConfigHelper._xmlPath + "/PlayerInfoConfig.json";
            StartCoroutine(ReadFileInfo(filepath));
        }
        else
        {
            filepath = ConfigHelper.TxtSavePath + "/PlayerInfoConfig.json";
            StartCoroutine(ReadFileInfo(filepath));
        }

        if (PlayerInfoConfiginfo != null)
        {
            PlayerInfoModel.getInstance().setMyCoin(PlayerInfoConfiginfo.LocalCoin);
            PlayerInfoModel.getInstance().setMyLevel(PlayerInfoConfiginfo.LocalLevel);
            PlayerInfoModel.getInstance().setSumExp(PlayerInfoConfiginfo.LocalSumExp);
            PlayerInfoModel.getInstance().setHaveExp(PlayerInfoConfiginfo.LocalHaveExp);
            print("这个时候体力是多少 ---------" + TourGameModel.getInstance().getSurplusChallengeStrengLetf());
        }
        // Offline, a TouristId of "1" means a name was already accepted, so the naming panel is
        // hidden. Otherwise the current name is kept and the player is marked as registered in
        // memory and through UpdateRegXml.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            if (LoginHandlerModel.getInstance().getTouristId() == "1")
            {
                SetPlayerName();
                playerNameSect.SetActive(false);
            }
            else
            {
                SetPlayerName();
                LoginHandlerModel.getInstance().setTouristId("1");
                XMLRAndW.getInstance().UpdateRegXml("1");
            }
        }
        else
        {
            // Online with an accepted name, the name is sent again to User/s, and the RTBase
            // overload of GetManagerCallback is picked by the RTBase type argument. Without an
            // accepted name, the naming panel opens with a random suggestion.
            if (LoginHandlerModel.getInstance().getTouristId() == "1")
            {
                SetPlayerName();
                playerNameSect.SetActive(false);
                XMLRAndW.getInstance().UpdateRegXml("1");
                RequestParameter parameter = new RequestParameter();
                parameter.Add("n", System.Uri.EscapeUriString(PlayerInfoModel.getInstance().getPlayerName()));
                string Url = RequestHelper.BuildRequestUrl("User", "s", parameter);
                RequestCookie<RTBase>(Url, GetManagerCallback, false, true);
            }
            else
            {
                playerNameSect.SetActive(true);
                onShowNameCliack();
            }

        }

        string filepathExp = ConfigHelper.TxtSavePath + "/PlayerExpConfig.json";
        StartCoroutine(ReadFileExp(filepathExp));
    }
    /// <summary>
    /// Requests the player's balls, shows name and coins, hides the lobby particle effects and
    /// picks the opening tab. Match is the default. The tour tab is restored when QuitMainView is
    /// set, and that flag is then cleared so it applies once. The ball panel opens when
    /// IsOnShowBallView is set.
    /// </summary>
    void Start()
    {
        string Url = RequestHelper.BuildRequestUrl("User", "d", null);
        RequestCookie<GetUserBallInfoResponse>(Url, GetBasketBallInfo, false, true);
        SetPlayerName();
        playerCoin.text = "" + PlayerInfoModel.getInstance().getMyCoin();
        onShowBall();
        if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 5)
        {
            leftTimeLabel.text = "";
        }
        if (UserTourEntity.getInstance().Levels != 0 && UserTourEntity.getInstance().MarkId != 0 && TourGameModel.getInstance().getGameType() == 1)
        {
        }
        // GameObject.Find returns only active objects, so these references are found only if the
        // effects are active at this point. onOpenEffect and OnCloseEffect do nothing when any of
        // the three is missing.
        firstParticleOb = GameObject.Find("Particle System");
        secondParticleOb = GameObject.Find("Particle System1");
        planeOb = GameObject.Find("Plane001");
        if (firstParticleOb && secondParticleOb && planeOb)
        {
            firstParticleOb.SetActive(false);
            secondParticleOb.SetActive(false);
            planeOb.SetActive(false);
        }
        _lastClickButton = matchBtn;
        _lastClickButton.Selected(true);
        if (TourGameModel.getInstance().getQuitMainView())
        {
            onSetActiveFlase();
            rankWidget.SetActive(false);
            competitionWidget.SetActive(true);
            if (_lastClickButton != null)
            {
                _lastClickButton.Selected(false);
            }
            _lastClickButton = TourBtn;
            _lastClickButton.Selected(true);
            TourGameModel.getInstance().setQuitMainView(false);


        }
        if (PlayerInfoModel.getInstance().getIsOnShowBallView())
        {
            onSetActiveMatchFlase();
            shopWidget.SetActive(false);
            ballWidget.SetActive(true);
            matchWidget.SetActive(false);
            tourWidget.SetActive(false);
        }
        OnShowPresentIcon();
    }
    /// <summary>
    /// Takes stamina and the recovery end time from the server and sets the countdown to the
    /// seconds from server time until that end. A past end time makes leftTime negative, which
    /// FixedUpdate and LateUpdate treat as expired.
    /// </summary>
    private void GetLeftTime(TourGetChallengeNumberResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            TourGameModel.getInstance().setRecoverEndTime(info.RecoverEndTime);

            TourGameModel.getInstance().setSurplusChallengeStrengLetf(info.ChallengeNumber);
            System.DateTime recoverEndTime = TourGameModel.getInstance().getRecoverEndTime();
            DateTime serverTime = ConfigHelper.GetServerTime(DateTime.Now);
            ConfigHelper.leftTime = (float)(recoverEndTime - serverTime).TotalSeconds;

        }
    }
    //更新体力显示
    private void onShowStrengLeft()
    {
        // Stamina N shows tili1 in the first N slots and tili2 in the rest. Values outside 0 to 5
        // leave the sprites as they were.
        switch (TourGameModel.getInstance().getSurplusChallengeStrengLetf())
        {
            case 0:
                spTili1.spriteName = "tili2";
                spTili2.spriteName = "tili2";
                spTili3.spriteName = "tili2";
                spTili4.spriteName = "tili2";
                spTili5.spriteName = "tili2";
                break;
            case 1:
                spTili1.spriteName = "tili1";
                spTili2.spriteName = "tili2";
                spTili3.spriteName = "tili2";
                spTili4.spriteName = "tili2";
                spTili5.spriteName = "tili2";
                break;
            case 2:

                spTili1.spriteName = "tili1";
                spTili2.spriteName = "tili1";
                spTili3.spriteName = "tili2";
                spTili4.spriteName = "tili2";
                spTili5.spriteName = "tili2";
                break;
            case 3:
                spTili1.spriteName = "tili1";
                spTili2.spriteName = "tili1";
                spTili3.spriteName = "tili1";
                spTili4.spriteName = "tili2";
                spTili5.spriteName = "tili2";
                break;
            case 4:
                spTili1.spriteName = "tili1";
                spTili2.spriteName = "tili1";
                spTili3.spriteName = "tili1";
                spTili4.spriteName = "tili1";
                spTili5.spriteName = "tili2";
                break;
            case 5:
                spTili1.spriteName = "tili1";
                spTili2.spriteName = "tili1";
                spTili3.spriteName = "tili1";
                spTili4.spriteName = "tili1";
                spTili5.spriteName = "tili1";
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Rewinds the TweenScale and plays it forward, so the view scales in from the start the next
    /// time it is shown. A TweenScale component must be on this object.
    /// </summary>
    void OnDisable()
    {
        gameObject.GetComponent<TweenScale>().enabled = true;
        GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().PlayForward();
    }

    /// <summary>
    /// Loads tour progress from the saved UserTourConfig.json when it exists, otherwise from the
    /// copy in StreamingAssets. The tour panel opens once the data is parsed.
    /// </summary>
    public void OnTourClick()
    {
        if (_lastClickButton != null)
        {
            _lastClickButton.Selected(false);
        }
        _lastClickButton = TourBtn;
        _lastClickButton.Selected(true);
        //锦标赛的时候判断进入还是继续上次的

        string path = ConfigHelper._xmlPath + "/UserTourConfig.json";
        if (File.Exists(path))
        {
            path = "file:///" + ConfigHelper._xmlPath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(path));
        }
        else
        {
            path = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(Application.streamingAssetsPath + "/UserTourConfig.json"));
        }
    }
    /// <summary>
    /// Parses tour progress and hands it to onSetData. On a WWW error nothing changes and the tour
    /// panel is not opened.
    /// </summary>
    IEnumerator ReadFile(string path)
    {
        if (!File.Exists(path))
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string FileVectorinfo = www.text;
            GetTourInfoResponseList tourInfo = LitJson.JsonMapper.ToObject<GetTourInfoResponseList>(FileVectorinfo);
            onSetData(tourInfo);
        }

    }
    /// <summary>
    /// Copies each course into a new list for TourGameModel and the user's tour state into the
    /// UserTourEntity singleton. When UserInfo is missing it returns after storing the course list,
    /// so the tour panel is not shown.
    /// </summary>
    private void onSetData(GetTourInfoResponseList info)
    {
        List<UserTourcourseEntity> list = new List<UserTourcourseEntity>();
        if (info.CourseList == null)
        {
            print("  null");
        }
        else
        {
            print(info.CourseList.Count + "  ccoccc");

        }
        for (int i = 0; i < info.CourseList.Count; i++)
        {
            UserTourcourseEntity entity = new UserTourcourseEntity();
            entity.Idx = info.CourseList[i].Idx;
            entity.IsLock = info.CourseList[i].IsLock;
            entity.IsPass = info.CourseList[i].IsPass;
            entity.Levels = info.CourseList[i].Levels;
            entity.MarkId = info.CourseList[i].MarkId;
            entity.MarkSchedule = info.CourseList[i].MarkSchedule;
            entity.ResetNumber = info.CourseList[i].ResetNumber;
            entity.UpdateTime = info.CourseList[i].UpdateTime;
            list.Add(entity);
        }
        TourGameModel.getInstance().setUserTourcourseEntityInfoList(list);
        if (info.UserInfo == null)
        {
            return;
        }
        UserTourEntity.getInstance().BuyNumber = info.UserInfo.BuyNumber;
        UserTourEntity.getInstance().ChallengeNumber = info.UserInfo.ChallengeNumber;
        UserTourEntity.getInstance().CourseInfo = info.UserInfo.CourseInfo;
        UserTourEntity.getInstance().LastDeductTime = info.UserInfo.LastDeductTime;
        UserTourEntity.getInstance().Levels = info.UserInfo.Levels;
        UserTourEntity.getInstance().MarkId = info.UserInfo.MarkId;
        UserTourEntity.getInstance().UpdateTime = info.UserInfo.UpdateTime;

        onSetActiveMatchFlase();
        shopWidget.SetActive(false);
        ballWidget.SetActive(false);
        matchWidget.SetActive(false);
        tourWidget.SetActive(true);


    }
    /// <summary>
    /// On success, stores championship state and the player's current tour position, then opens the
    /// tour panel. MarkId is stored minus one, and getTourInfoList adds the one back when it builds
    /// the m parameter.
    /// </summary>
    private void GetTourManagerCallback(GetTrophyUserResponse manager)
    {
        if (manager.Code == (int)RTCode.SUCCESS)
        {
            ChampionshipModel.getInstance().setChampionshipStatu(manager.Status);
            ChampionshipModel.CourseList = manager.MyCourse;
            TourGameModel.getInstance().setIndexLevel(UserTourEntity.getInstance().Levels);
            TourGameModel.getInstance().setIndexMarkId(UserTourEntity.getInstance().MarkId - 1);
            onSetActiveMatchFlase();
            shopWidget.SetActive(false);
            ballWidget.SetActive(false);
            matchWidget.SetActive(false);
            tourWidget.SetActive(true);
        }
    }
    /// <summary>
    /// Applies a server tour response to the models and copies it into a GetTourInfoResponseList,
    /// which is saved as UserTourConfig.json, the file OnTourClick reads. UserTourId "1" marks the
    /// saved tour data as changed, and onChangeData resets it to "0" once online.
    /// </summary>
    private void getTourInfoList(GetTourInfoResponse info)
    {

        if (info.Code == (int)RTCode.SUCCESS)
        {

            GetTourInfoResponseList rangeLsit = new GetTourInfoResponseList();

            List<UserTourcourseEntity> list = new List<UserTourcourseEntity>();
            if (info.CourseList == null)
            {
                print("  null");
            }
            else
            {
                print(info.CourseList.Count + "  ccoccc");

            }
            for (int i = 0; i < info.CourseList.Count; i++)
            {
                UserTourcourseEntity entity = new UserTourcourseEntity();
                entity.Idx = info.CourseList[i].Idx;
                entity.IsLock = info.CourseList[i].IsLock;
                entity.IsPass = info.CourseList[i].IsPass;
                entity.Levels = info.CourseList[i].Levels;
                entity.MarkId = info.CourseList[i].MarkId;
                entity.MarkSchedule = info.CourseList[i].MarkSchedule;
                entity.ResetNumber = info.CourseList[i].ResetNumber;
                entity.UpdateTime = info.CourseList[i].UpdateTime;
                list.Add(entity);
            }
            rangeLsit.CourseList = list;
            XMLRAndW.getInstance().UpdateVersionUserTourXml("1");
            LoginHandlerModel.getInstance().setUserTourId("1");
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(list);
            //服务器返回给我的信息

            UserTourEntity.getInstance().BuyNumber = info.UserInfo.BuyNumber;
            UserTourEntity.getInstance().ChallengeNumber = info.UserInfo.ChallengeNumber;
            UserTourEntity.getInstance().CourseInfo = info.UserInfo.CourseInfo;
            UserTourEntity.getInstance().LastDeductTime = info.UserInfo.LastDeductTime;
            UserTourEntity.getInstance().Levels = info.UserInfo.Levels;
            UserTourEntity.getInstance().MarkId = info.UserInfo.MarkId;
            UserTourEntity.getInstance().UpdateTime = info.UserInfo.UpdateTime;
            UserTourEntity.getInstance().UserId = info.UserInfo.UserId + "";

            UserTourEntityInfo userInfo = new UserTourEntityInfo();
            userInfo.BuyNumber = info.UserInfo.BuyNumber;
            userInfo.ChallengeNumber = info.UserInfo.ChallengeNumber;
            userInfo.CourseInfo = info.UserInfo.CourseInfo;
            userInfo.LastDeductTime = info.UserInfo.LastDeductTime;
            userInfo.Levels = info.UserInfo.Levels;
            userInfo.MarkId = info.UserInfo.MarkId;
            userInfo.UpdateTime = info.UserInfo.UpdateTime;
            rangeLsit.UserInfo = userInfo;
            // A nonzero Levels and MarkId means a tour is in progress, so match details are
            // fetched and GetTourManagerCallback opens the panel. Otherwise the tour panel opens
            // at once.
            if (UserTourEntity.getInstance().Levels != 0 && UserTourEntity.getInstance().MarkId != 0)
            {
                RequestParameter parameter = new RequestParameter();
                parameter.Add("l", TourGameModel.getInstance().getIndexLevel());
                parameter.Add("&m", TourGameModel.getInstance().getIndexMarkId() + 1);
                string Url = RequestHelper.BuildRequestUrl("Match", "i", parameter);
                RequestCookie<GetTrophyUserResponse>(Url, GetTourManagerCallback, false, true);
            }
            else
            {

                onSetActiveMatchFlase();
                shopWidget.SetActive(false);
                ballWidget.SetActive(false);
                matchWidget.SetActive(false);
                tourWidget.SetActive(true);
            }
            string str = LitJson.JsonMapper.ToJson(rangeLsit);
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", str);

        }
    }
    public void OnMatchClick()
    {
        if (_lastClickButton != null)
        {
            _lastClickButton.Selected(false);
        }
        _lastClickButton = matchBtn;
        _lastClickButton.Selected(true);
        onSetActiveMatchFlase();
        shopWidget.SetActive(false);
        ballWidget.SetActive(false);
        matchWidget.SetActive(true);
        tourWidget.SetActive(false);
    }
    public void OnBallClick()
    {
        // Without a network the ball panel is refused with a message, and the selected tab is left
        // unchanged.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            ShowMessage("网络连接不上，请检查网络连接！");
            return;
        }

        if (_lastClickButton != null)
        {
            _lastClickButton.Selected(false);
        }
        _lastClickButton = ballBtn;
        _lastClickButton.Selected(true);
        onSetActiveMatchFlase();
        shopWidget.SetActive(false);
        ballWidget.SetActive(true);
        matchWidget.SetActive(false);
        tourWidget.SetActive(false);
    }
    /// <summary>
    /// Opens the activity view with present type 9 and also switches to the shop tab.
    /// </summary>
    public void OnOpenShop()
    {
        PlayerInfoModel.getInstance().setPresentType(9);
        activityView.SetActive(true);
        OnShopClick();
    }
    public void OnShopClick()
    {
        if (_lastClickButton != null)
        {
            _lastClickButton.Selected(false);
        }
        _lastClickButton = shopBtn;
        _lastClickButton.Selected(true);
        onSetActiveMatchFlase();
        shopWidget.SetActive(true);
        ballWidget.SetActive(false);
        matchWidget.SetActive(false);
        tourWidget.SetActive(false);
    }
    private void getBallInfoList(DeblockingBallResponse Result)
    {
    }
    /// <summary>
    /// If the ball list is loaded and the current ball's Status is nonzero, sends the current ball
    /// index to User/set. It then requests ranks with s=1 and e=100, answered by GetRank.
    /// getCurrentBallIndex is 1-based, hence the -1 when indexing the list.
    /// </summary>
    public void OnArenaClick()
    {
        print(BasketBallModel.getInstance().getCurrentBallIndex() + "     篮球序号");
        RequestParameter parameter = new RequestParameter();
        if (BasketBallModel.getInstance().getUserBallInfoList() != null && BasketBallModel.getInstance().getUserBallInfoList()[BasketBallModel.getInstance().getCurrentBallIndex() - 1].Status != 0)
        {
            parameter.Add("i", BasketBallModel.getInstance().getCurrentBallIndex());
            string Url = RequestHelper.BuildRequestUrl("User", "set", parameter);
            RequestCookie<DeblockingBallResponse>(Url, getBallInfoList, false, true);
        }
        parameter.Add("s", "1");
        parameter.Add("&e", "100");
        string rankUrl = RequestHelper.BuildRequestUrl("Match", "d", parameter);
        RequestCookie<LadderRankResponse>(rankUrl, GetRank, false, true);
    }
    /// <summary>
    /// Hides the shop, ball and match panels; the rank and competition panels are handled by
    /// onSetActiveMatchFlase.
    /// </summary>
    private void onSetActiveFlase()
    {
        shopWidget.SetActive(false);
        ballWidget.SetActive(false);
        matchWidget.SetActive(false);
    }
    private void onSetActiveMatchFlase()
    {
        rankWidget.SetActive(false);
        competitionWidget.SetActive(false);
    }
    /// <summary>
    /// On success, switches to the rank panel before copying the ladder. A null List therefore
    /// still shows the panel but leaves the earlier ranks and the player's own rank unchanged.
    /// </summary>
    private void GetRank(LadderRankResponse list)
    {
        if (list.Code == (int)RTCode.SUCCESS)
        {
            PlayerInfoModel.getInstance().setCurrentIndexRank(1);
            onSetActiveFlase();
            rankWidget.SetActive(true);
            competitionWidget.SetActive(false);
            List<LadderRankEntity> ladderRankEList = new List<LadderRankEntity>();
            if (list.List == null)
            {
                return;
            }
            for (int i = 0; i < list.List.Count; i++)
            {

                LadderRankEntity ladder = new LadderRankEntity();
                ladder.Name = list.List[i].Name;
                ladder.Rank = list.List[i].Rank;
                ladder.Score = list.List[i].Score;
                ladder.WinRate = list.List[i].WinRate;
                ladderRankEList.Add(ladder);
            }

            PlayerInfoModel.getInstance().setLadderRankEList(ladderRankEList);
            PlayerInfoModel.getInstance().setMyMatchTime(list.SeasonEndTime);
            PlayerInfoModel.getInstance().setMySelfRank(list.MyRank.Rank);
            PlayerInfoModel.getInstance().setMyWinRate(list.MyRank.WinRate);
            PlayerInfoModel.getInstance().setMyArenaScore(list.MyRank.Score);
        }
    }
    /// <summary>
    /// Rebuilds the ball list. The ball whose Status is 1 becomes the current ball, stored as a
    /// 1-based index, so list position 2 gives 3; if several have Status 1 the last one wins. A
    /// null List leaves the stored list alone.
    /// </summary>
    private void GetBasketBallInfo(GetUserBallInfoResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            List<UserBallInfo> userBallInfoList = new List<UserBallInfo>();
            if (info.List == null)
            {
                return;
            }
            for (int i = 0; i < info.List.Count; i++)
            {
                UserBallInfo userBallInfo = new UserBallInfo();
                userBallInfo.Speed = info.List[i].Speed;
                userBallInfo.BallId = info.List[i].BallId;
                userBallInfo.Level = info.List[i].Level;
                userBallInfo.LockLevel = info.List[i].LockLevel;
                userBallInfo.Accurate = info.List[i].Accurate;
                userBallInfo.NextIntensifyCoin = info.List[i].NextIntensifyCoin;
                userBallInfo.Status = info.List[i].Status;
                userBallInfo.MaxAccurate = info.List[i].MaxAccurate;
                userBallInfo.MaxSpeed = info.List[i].MaxSpeed;
                userBallInfoList.Add(userBallInfo);
                if (userBallInfo.Status == 1)
                {
                    BasketBallModel.getInstance().setCurrentBallIndex(i + 1);
                }
            }
            BasketBallModel.getInstance().setUserInfoInfoList(userBallInfoList);
        }
    }
    /// <summary>
    /// Requests championship data. As in OnArenaClick, it also sends the current ball to User/set
    /// when that ball's Status is nonzero.
    /// </summary>
    public void OnChampionshipsClick()
    {
        OnShowMachClick();

        RequestParameter parameter = new RequestParameter();
        if (BasketBallModel.getInstance().getUserBallInfoList() != null && BasketBallModel.getInstance().getUserBallInfoList()[BasketBallModel.getInstance().getCurrentBallIndex() - 1].Status != 0)
        {
            parameter.Add("i", BasketBallModel.getInstance().getCurrentBallIndex());
            string Url = RequestHelper.BuildRequestUrl("User", "set", parameter);
            RequestCookie<DeblockingBallResponse>(Url, getBallInfoList, false, true);
        }
    }
    private void OnShowMachClick()
    {
        string Url = RequestHelper.BuildRequestUrl("Match", "i", null);
        RequestCookie<GetTrophyUserResponse>(Url, GetManagerCallback, false, true);
    }
    /// <summary>
    /// On success, stores championship status and the player's course list and opens the
    /// competition panel. The MSGE_NO_NAME code instead opens the naming panel with a random name.
    /// </summary>
    private void GetManagerCallback(GetTrophyUserResponse manager)
    {
        if (manager.Code == (int)RTCode.SUCCESS)
        {
            ChampionshipModel.getInstance().setChampionshipStatu(manager.Status);
            ChampionshipModel.CourseList = manager.MyCourse;
            if (manager.MyCourse != null)
            {
                print(manager.MyCourse + "   " + manager.MyCourse.Count);
                if (manager.MyCourse.Count == 1)
                {
                    print(manager.MyCourse[0].AwayName + manager.MyCourse[0].WinName);
                }
                if (manager.MyCourse.Count == 2)
                {
                    print(manager.MyCourse[1].AwayName + manager.MyCourse[1].WinName);
                }
                if (manager.MyCourse.Count == 3)
                {
                    print(manager.MyCourse[2].AwayName + manager.MyCourse[2].WinName);
                }

            }
            else
            {
                print("   null");
            }

            onSetActiveFlase();
            rankWidget.SetActive(false);
            competitionWidget.SetActive(true);
        }
        else if (manager.Code == (int)MessageCode.MSGE_NO_NAME)
        {
            playerNameSect.SetActive(true);
            onShowNameCliack();
        }
    }
    /// <summary>
    /// Updates the coin label, reruns the level-up pass from the experience table and saves the
    /// profile at once, setting PlayerInfoId to "1" for upload. The save here happens before
    /// ReadFileExp finishes loading, so it holds pre-level-up values; ReadFileExp saves again
    /// afterwards if the profile was loaded.
    /// </summary>
    public void OnShowCoin()
    {
        playerCoin.text = "" + PlayerInfoModel.getInstance().getMyCoin();
        string filepathExp = ConfigHelper.TxtSavePath + "/PlayerExpConfig.json";
        StartCoroutine(ReadFileExp(filepathExp));
        PlayerInfoConfig playerinfo = new PlayerInfoConfig();
        playerinfo.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
        playerinfo.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
        playerinfo.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
        playerinfo.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
        playerinfo.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        string str = LitJson.JsonMapper.ToJson(playerinfo);
        print(playerinfo.LocalStrengLeft + "   金币" + str + " 体力 " + TourGameModel.getInstance().getSurplusChallengeStrengLetf());
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", str);
        XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
        LoginHandlerModel.getInstance().setPlayerInfoId("1");
    }
    IEnumerator updateXml(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
    }
    /// <summary>
    /// Each fixed step triggers uploads when online, quits on Escape, runs the stamina countdown
    /// and stores the offline reference time. Time.deltaTime inside FixedUpdate is the fixed step
    /// length, so leftTime falls by real seconds.
    /// </summary>
    void FixedUpdate()
    {

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {

        }
        else
        {

            onVokeRepeat();
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            RecvAndroidMessage.Instance.exitGame();
        }
        // A countdown just past zero (between -5 and 0) grants one point when stamina is below 5,
        // saves it through OnShowCoin and resets leftTime to 0. The subtraction at the end of this
        // method makes it negative again, so LateUpdate then recomputes it through
        // onNoNetWorkMessage.
        if (ConfigHelper.leftTime < 0 && ConfigHelper.leftTime > -5)
        {
            leftTimeLabel.text = "";

            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() < 5)
            {
                
                print(ConfigHelper.leftTime+"--------------这个地方i的体力是否更新掉了" + TourGameModel.getInstance().getSurplusChallengeStrengLetf());
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf() + 1);

                OnShowCoin();
                print(ConfigHelper.GetTimeStamp()+"");
                int time;
                if (ConfigHelper.GetTimeStamp() != string.Empty)
                {
                    time = int.Parse(ConfigHelper.GetTimeStamp());
                }
                else
                {
                    time = 0;
                }
                onShowStrengLeft();
                ConfigHelper.leftTime = 0;
            }

        }
        else
        {
            if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() < 5)
            {

                if (TourGameModel.getInstance().getDownTime() != 0)
                {
                    // Splits leftTime into minutes and seconds and pads seconds below 10 with a
                    // zero; for example, 125.7 gives 2 and 5, shown as 2:05. The label only
                    // updates while getDownTime is nonzero.
                    int minite = (int)ConfigHelper.leftTime / 60;
                    int second = (int)ConfigHelper.leftTime - (int)(ConfigHelper.leftTime / 60) * 60;

                    int minutes = minite < 10 ? 0 + minite : minite;
                    int seconds = second < 10 ? 0 + second : second;

                    if (seconds < 10)
                    {
                        leftTimeLabel.text = minutes + ":0" + seconds;
                    }
                    else
                    {
                        leftTimeLabel.text = minutes + ":" + seconds;
                    }
                    ConfigHelper.leftstaticTime = ConfigHelper.leftTime;
                }
            }
            else
            {
                leftTimeLabel.text = "";
            }
        }
        // Stores the current timestamp as the reference time right after an offline grant, so the
        // next offline calculation measures from now.
        if (isLocalLeftTime)
        {

            XMLRAndW.getInstance().UpdateVersionLeftTimeXml(ConfigHelper.GetTimeStamp());
            isLocalLeftTime = false;
        }
        ConfigHelper.leftTime -= Time.deltaTime;
    }

    /// <summary>
    /// Whenever the countdown is negative and stamina is below 5, offline recovery is recomputed
    /// from timestamps, which also sets a fresh leftTime.
    /// </summary>
    void LateUpdate()
    {
        if (ConfigHelper.leftTime < 0 && TourGameModel.getInstance().getSurplusChallengeStrengLetf() < 5)
        {
            onNoNetWorkMessage();
        }
    }
    //显示篮球配置
    private void onShowBall()
    {
        // Adds to m_IndexBall the number of balls up to and including the first one with Status 1.
        // With the selected ball at list position 0, m_IndexBall goes from 1 to 2, and each later
        // call keeps adding from the current value.
        if (BasketBallModel.getInstance().getUserBallInfoList() != null)
        {
            List<UserBallInfo> ballInfo = BasketBallModel.getInstance().getUserBallInfoList();
            foreach (UserBallInfo ball in ballInfo)
            {
                m_IndexBall++;
                if (ball.Status == 1)
                {
                    break;
                }
            }
        }
    }
    /// <summary>
    /// Buys one stamina point for 100 coins on the client side. It is refused when stamina is
    /// already 5 or coins are under 100; otherwise the change is saved through OnShowCoin, which
    /// also flags the profile for upload.
    /// </summary>
    public void OnBuyOpenGameClick()
    {
        if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() >= 5)
        {
            ShowMessage("体力已满无需购买!");
            return;
        }
        if (PlayerInfoModel.getInstance().getMyCoin() < 100)
        {
            Message.Instance.ShowMessage(Ui, "金币不足请去充值", null, null);
            return;
        }
        PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin() - 100);
        TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf() + 1);
        OnShowCoin();
        print(TourGameModel.getInstance().getSurplusChallengeStrengLetf() + " tili jijiji ");
        onShowStrengLeft();
        ShowMessage("体力购买成功!");
    }
    private void GetLeftCoin(TourAddChallengeNumberResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
        }
    }
    /// <summary>
    /// Each present opener only sets the present type for the activity view and shows it: 7 here, 9
    /// for the ten-pack and value offers, 8 for the mystery present.
    /// </summary>
    public void OnBuyPresent()
    {
        PlayerInfoModel.getInstance().setPresentType(7);
        activityView.SetActive(true);
    }
    public void OnBuyTenPresent()
    {
        PlayerInfoModel.getInstance().setPresentType(9);
        activityView.SetActive(true);
    }
    public void OnBuyChaoZhi()
    {
        PlayerInfoModel.getInstance().setPresentType(9);
        activityView.SetActive(true);
    }
    public void OnBuyMysteryPresent()
    {
        PlayerInfoModel.getInstance().setPresentType(8);
        activityView.SetActive(true);
    }
    /// <summary>
    /// Shows the second present icon once the new-player present is claimed or level 10 is reached;
    /// otherwise it opens the activity view on present type 7.
    /// </summary>
    private void OnShowPresent()
    {
        if (PlayerInfoModel.getInstance().getIsNewPresent() || PlayerInfoModel.getInstance().getMyLevel() >= 10)
        {
            newPresentOb2.SetActive(true);
            newPresentOb.SetActive(false);
        }
        else
        {
            PlayerInfoModel.getInstance().setPresentType(7);
            activityView.SetActive(true);
        }
    }
    //神秘显示确认
    private void OnShowPresentIcon()
    {
        // When the mystery present is already flagged, its icon is hidden and the new-present icon
        // moves into its position.
        if (PlayerInfoModel.getInstance().getIsMysteriousPresent())
        {
            mySterious.SetActive(false);
            newPresentOb.transform.localPosition = mySterious.transform.localPosition;
        }
    }
    public void OnSetingClick()
    {
        setingWidget.SetActive(true);
    }
    public void onOpenEffect()
    {
        if (firstParticleOb && secondParticleOb && planeOb)
        {
            firstParticleOb.SetActive(true);
            secondParticleOb.SetActive(true);
            planeOb.SetActive(true);
        }
    }
    public void OnCloseEffect()
    {

        if (firstParticleOb && secondParticleOb && planeOb)
        {
            firstParticleOb.SetActive(false);
            secondParticleOb.SetActive(false);
            planeOb.SetActive(false);
        }
    }
    public void SetPlayerName()
    {
        playerName.text = PlayerInfoModel.getInstance().getPlayerName();
    }
    /// <summary>
    /// Rejects the typed name if the filter's output contains '*'. Otherwise it stores the name in
    /// the model and through XMLRAndW, then sends it URI-escaped to User/s. TouristId becomes "1"
    /// only when the server accepts the name in the RTBase callback.
    /// </summary>
    public void onReqNameClick()
    {
        string result = FilterHelper.Instance.ScanContent(playerNameSectName.value);
        bool filterResult = result.Contains("*");
        Debug.Log(FilterHelper.Instance.ScanContent(playerNameSectName.value) + "   name"+ filterResult);
        if (filterResult)
        {
            Debug.Log("屏蔽字库喽喽-------");
            Message.Instance.ShowMessage(Ui, "名称存在特殊字符，请重新输入", null, null);
            return;
        }
        PlayerInfoModel.getInstance().setPlayerName(playerNameSectName.value);
        //动本地文档的玩家名
        XMLRAndW.getInstance().UpdatePlayerNameXml(playerNameSectName.value);
        XMLRAndW.getInstance().UpdateRegXml("1");
        RequestParameter parameter = new RequestParameter();
        string name = PlayerInfoModel.getInstance().getPlayerName();
        parameter.Add("n", System.Uri.EscapeUriString(name));
        string Url = RequestHelper.BuildRequestUrl("User", "s", parameter);
        RequestCookie<RTBase>(Url, GetManagerCallback, false, true);
    }
    /// <summary>
    /// Runs only on a success code: it shows the accepted name, closes the naming panel and marks
    /// the player as named.
    /// </summary>
    private void GetManagerCallback(RTBase info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            SetPlayerName();
            playerNameSect.SetActive(false);
            LoginHandlerModel.getInstance().setTouristId("1");
        }
    }
    public void onShowNameCliack()
    {
        // Fills the name field with a generated name that the player can edit or accept.
        playerNameSectName.value = Utils.CreateRandomName();
    }
    /// <summary>
    /// Runs onChangeData when the connection is a local network or mobile data. FixedUpdate calls
    /// this only while some connection is reachable.
    /// </summary>
    void onVokeRepeat()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            onChangeData();
        }
        else if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            onChangeData();
        }
    }
    /// <summary>
    /// Once the profile file reads without error, uploads level, coins and experience to User/ua.
    /// The values come from PlayerInfoModel. The sign is the MD5 of the same fields written as a
    /// query string; for example, level 3, 500 coins and 20 experience hash
    /// "l=3&amp;c=500&amp;he=20".
    /// </summary>
    IEnumerator ReadFileInfoNet(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            string FileVectorinfo = www.text;
            PlayerInfoConfig playerinfo = LitJson.JsonMapper.ToObject<PlayerInfoConfig>(FileVectorinfo);

            RequestParameter parameter = new RequestParameter();
            parameter.Add("l", PlayerInfoModel.getInstance().getMyLevel());
            parameter.Add("&c", PlayerInfoModel.getInstance().getMyCoin());
            parameter.Add("&he", PlayerInfoModel.getInstance().getHaveExp());

            string sign = "l=" + PlayerInfoModel.getInstance().getMyLevel() + "&c=" + PlayerInfoModel.getInstance().getMyCoin() + "&he=" + PlayerInfoModel.getInstance().getHaveExp();
            parameter.Add("&sign", PlayerInfoView.Md5(sign));
            string Url = RequestHelper.BuildRequestUrl("User", "ua", parameter);
            RequestCookie<RTBase>(Url, GetPlayerInfoNet, false, true);
        }
    }
    /// <summary>
    /// Acts once per change. A PlayerInfoId of "1" is reset to "0" in memory and on file before the
    /// upload starts, so later fixed steps do not start it again until another save sets the flag.
    /// The tour flag is cleared without an upload.
    /// </summary>
    private void onChangeData()
    {
        if (LoginHandlerModel.getInstance().getPlayerInfoId() == "1")
        {

            XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("0");
            LoginHandlerModel.getInstance().setPlayerInfoId("0");
            string filepath = ConfigHelper._xmlPath + "/PlayerInfoConfig.json";
            if (File.Exists(filepath))
            {
                filepath = "file:///" + ConfigHelper._xmlPath + "/PlayerInfoConfig.json";
                StartCoroutine(ReadFileInfoNet(filepath));
            }
            else
            {
                filepath = ConfigHelper.TxtSavePath + "/PlayerInfoConfig.json";
                StartCoroutine(ReadFileInfoNet(filepath));
            }
        }
        if (LoginHandlerModel.getInstance().getUserTourId() == "1")
        {
            LoginHandlerModel.getInstance().setUserTourId("0");
        }
    }
    private void GetPlayerInfoNet(RTBase info)
    {
    }
    /// <summary>
    /// Hashes the UTF-8 bytes with MD5 and joins each byte as uppercase hex without zero padding,
    /// so 0x0A becomes "A" and 0xFF becomes "FF". The result is 16 to 32 characters long.
    /// </summary>
    public static string Md5(string str)
    {
        string pwd = "";
        MD5 md5 = MD5.Create(); //实例化一个md5对像
        // 加密后是一个字节类型的数组，这里要注意编码UTF8/Unicode等的选择　
        byte[] s = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(str));
        for (int i = 0; i < s.Length; i++)
        {
            // 将得到的字符串使用十六进制类型格式。格式后的字符是小写的字母，如果使用大写（X）则格式后的字符是大写字符 
            pwd = pwd + s[i].ToString("X");
        }
        return pwd;
    }
}
