/*
 * Drives a tournament detail panel. Start loads the saved tour progress and a table of opponent
 * names from JSON files using WWW coroutines, and Update waits for both before filling the labels
 * in textList (indices 0 to 13) once per enable. Two indices in the TourGameModel singleton steer
 * every lookup: getIsOver() picks the course in the progress and config lists, and
 * getIndexMarkId() picks the row of names; OnNextChampionshipsClick advances both together. The
 * MarkSchedule of a course (0 to 3) sets the round text ("1/4" to "4/4") and which name the next
 * match is played against. The click handlers start a match by filling PlayerInfoModel and loading
 * scene 2, or reset or advance a course by rewriting UserTourConfig.json and reading it back to
 * redraw the labels.
 */
using System;
using System.IO;
using Entity;
using Games.UnityBall.Entity;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using Entity.Response;
using Entity.Enum;
using Random = UnityEngine.Random;

/// <summary>
/// Handlers read LocalUserTour and _list without null checks, so they expect both files to have
/// loaded and both model indices to point at existing entries.
/// </summary>
public class TourDetialView : BaseScript
{

    /// <summary>
    /// text1 to text3 are written only by OnShowInfo, which puts the player's name into the label
    /// matching the championship stage.
    /// </summary>
    public UILabel text1;
    public UILabel text2;
    public UILabel text3;
    /// <summary>
    /// sp is turned on when a course reaches its last step (MarkSchedule 3, or status 4 or three
    /// entries in OnShowInfo); nothing in this class turns it off again.
    /// </summary>
    public GameObject sp;
    /// <summary>
    /// Needs at least 14 labels, since indices 0 to 13 are written. The fill methods treat them in
    /// groups: slots 0/1, 2/3, 4/5 and 6/7 are side-by-side pairs with result slots 8, 9, 10 and 11
    /// in that order, and slots 12 and 13 form a further pair. OnShowInfo shows the mapping most
    /// plainly, putting an entry's AwayName, HomeName and WinName into 0, 1 and 8.
    /// </summary>
    public List<UILabel> textList;
	public GameObject Btn1;

    /// <summary>
    /// pCupOb follows the finished state in ShowTourMissionInfo and is hidden by onCupClick.
    /// </summary>
    public GameObject pCupOb;
    /// <summary>
    /// Wherever this class sets onLabelOb and nextLabelOb, it gives them opposite states:
    /// nextLabelOb shows at MarkSchedule 3, and OnNextChampionshipsClick switches back to
    /// onLabelOb.
    /// </summary>
    public GameObject onLabelOb;
    public GameObject nextLabelOb;

	/// <summary>
	/// spBtn1 is disabled when GetLocalPlayerInfo starts a match launch; nothing here enables it
	/// again.
	/// </summary>
	public UIButton spBtn1;

	/// <summary>
	/// Btn2 shows for a finished course and is hidden right after a paid reset.
	/// </summary>
	public GameObject Btn2;
	
	/// <summary>
	/// loading is shown while the delayed scene load is pending and is hidden in OnDisable.
	/// </summary>
	public GameObject loading;
	public GameObject scorlloview;
	public UILabel labelMatch;

	/// <summary>
	/// player receives the OnShowCoin message after coins change. The method name is matched as a
	/// string at run time, so renaming the receiver is not caught by the compiler.
	/// </summary>
	public GameObject player;

    public GameObject mySterious;

    public GameObject newPresentOb;
    public GameObject newPresentOb2;
    public UILabel tiplabel;
    /// <summary>
    /// spOver shows for a finished course. againName and againNextName hide it before the labels
    /// are redrawn.
    /// </summary>
    public GameObject spOver;

    /// <summary>
    /// Progress parsed from UserTourConfig.json by ReadFile. Its CourseList is indexed by
    /// getIsOver() everywhere it is used; OnshowLocalInfo declares its own local of the same name
    /// instead.
    /// </summary>
    private GetTourInfoResponse LocalUserTour;
    /// <summary>
    /// Name rows parsed from TourNameConfig.json. ReadFileName and ReadFileNextName edit rows in
    /// memory to record the opponent shown.
    /// </summary>
    private List<TourGameNameEntity> _list;

    /// <summary>
    /// Raw text of the last UserTourConfig.json read. ReadFile, ReadFileName and ReadFileNextName
    /// all overwrite it, and only ReadFile's parse goes into LocalUserTour.
    /// </summary>
    private string FileVector = string.Empty;

    /// <summary>
    /// Raw name-table text. Update uses it as the readiness flag for _list.
    /// </summary>
    private string FileVectorName = string.Empty;

    /// <summary>
    /// NumberOneReward is hidden by onShowReward once the course is at schedule 3.
    /// </summary>
    public GameObject NumberOneReward;

    /// <summary>
    /// True while the panel still needs its first draw. Update clears it after ShowTourMissionInfo,
    /// and OnDisable sets it again.
    /// </summary>
    private bool isOnlyOne = true;
    /// <summary>
    /// Purchase count copied from the file on each ReadFile. GetLocalAgainManagerCallback adds one
    /// per reset, and both the reset and next-course handlers save it back.
    /// </summary>
    private int BuyNumber;

	/// <summary>
	/// Hides the cup overlay. ShowTourMissionInfo shows it again on the next draw if the course is
	/// still finished.
	/// </summary>
	public void onCupClick()
	{
		pCupOb.SetActive(false);
	}

    /// <summary>
    /// Starts both loads at once. They can finish in either order, and Update waits for both.
    /// </summary>
    private void Start()
    {
        string str = ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
        if (File.Exists(str))
        {
            str = "file:///" + ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
            StartCoroutine(ReadFile(str));
        }
        else
        {
            str = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(str));
        }
        
        StartCoroutine(ReadTourNameFile(ConfigHelper.TxtSavePath + "/TourNameConfig.json"));
    }

    /// <summary>
    /// Loads UserTourConfig.json through WWW and parses it as GetTourInfoResponse into
    /// LocalUserTour; Start and the reset and next-course handlers all use it to pick up the file.
    /// The field is replaced only when the request completes, so code running in between still sees
    /// the previous LocalUserTour.
    /// </summary>
    IEnumerator ReadFile(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        // On a load error nothing changes: LocalUserTour keeps its prior value, which is null at
        // first and keeps Update waiting.
        if (string.IsNullOrEmpty(www.error))
        {
            FileVector = www.text;
            LocalUserTour = JsonMapper.ToObject<GetTourInfoResponse>(FileVector);
            // BuyNumber is taken from the file on every read, so after a reset it holds the saved,
            // incremented value.
            BuyNumber = LocalUserTour.UserInfo.BuyNumber;
        }
    }

    /// <summary>
    /// Same WWW pattern as ReadFile, for the name table. _list is indexed elsewhere by
    /// getIndexMarkId() and, in ReadFileName, at random rows up to 48.
    /// </summary>
    IEnumerator ReadTourNameFile(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            FileVectorName = www.text;

            // _list is parsed in the same step right after FileVectorName is set, so a non-empty
            // FileVectorName seen by Update means the parse has already run.
            _list = JsonMapper.ToObject<List<TourGameNameEntity>>(FileVectorName);

        }
    }

    /// <summary>
    /// Fills the labels from the course at getIsOver() and the _list row at getIndexMarkId(),
    /// choosing the layout by that course's MarkSchedule. OnNextChampionshipsClick keeps the two
    /// indices in step.
    /// </summary>
    private void OnshowLocalInfo1()
    {
        // A MarkSchedule outside 0 to 3 matches no branch and leaves every label as it was. At
        // schedule 0 the result slots 8 to 13 are blanked, and each higher schedule fills more of
        // them.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 0)
        {
            labelMatch.text = "1/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
            textList[8].text = string.Empty;

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
            textList[9].text = string.Empty;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
            textList[10].text = string.Empty;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
            textList[11].text = string.Empty;

            textList[12].text = string.Empty;
            textList[13].text = string.Empty;

            // Schedules 0 to 2 keep onLabelOb visible. Only schedule 3 switches to nextLabelOb and
            // shows sp.
            onLabelOb.SetActive(true);
            nextLabelOb.SetActive(false);

        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
        {
            // From schedule 1 on, the player's name fills result slot 8, and each other pairing
            // shows its own WinName as the result, so slot 9 repeats slot 2's WinName1.
            labelMatch.text = "2/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[12].text = string.Empty;
            textList[13].text = string.Empty;


            onLabelOb.SetActive(true);
            nextLabelOb.SetActive(false);


        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 2)
        {
            // Schedule 2 adds the next pair: the player's name in slot 12 and WinName2 in slot 13.
            // WinName2 is the same name OnChampionshipsClick uses as the opponent at this
            // schedule.
            labelMatch.text = "3/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;

            onLabelOb.SetActive(true);
            nextLabelOb.SetActive(false);

        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            labelMatch.text = "4/4";


            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
            textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


            sp.SetActive(true);

            onLabelOb.SetActive(false);
            nextLabelOb.SetActive(true);
        }

    }

    /// <summary>
    /// Polls each frame until both coroutines from Start have finished, then fills the panel once.
    /// Start runs only once per object, so after OnDisable re-arms isOnlyOne, re-enabling redraws
    /// from data already loaded, including values later reloaded by ReadFile.
    /// </summary>
    void Update()
    {
        if (isOnlyOne)
        {
            // A failed WWW load leaves its field unset, so the panel never draws.
            if (LocalUserTour != null && FileVectorName != string.Empty)
            {
                ShowTourMissionInfo();
                isOnlyOne = false;
            }
        }
    }

    /// <summary>
    /// Fills the labels, sets the mark title from the config list at getIsOver(), and shows or
    /// hides the finished-course widgets.
    /// </summary>
    private void ShowTourMissionInfo()
    {

        OnshowLocalInfo1();
        List<ConfigMarkEntity> ConfigMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();
        tiplabel.text = ConfigMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].MarkName;
        // A course counts as finished when IsPass is set or MarkSchedule is 3. spOver, Btn2 and
        // pCupOb then show; otherwise all three hide.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].IsPass || LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
			  spOver.SetActive(true);
			  Btn2.SetActive(true);
              pCupOb.SetActive(true);
		}
		else
		{
			  spOver.SetActive(false);
            pCupOb.SetActive(false);
			Btn2.SetActive(false);
		}
    }
    /// <summary>
    /// 显示锦标赛本地信息
    /// </summary>
    private void OnshowLocalInfo()
    {
        // Declares locals named like the fields, so LocalUserTour and _list here come from
        // FileHelper.FromBinFile and the fields keep their values. The name file is the same
        // TourNameConfig.json that ReadTourNameFile reads as JSON.
        GetTourInfoResponse LocalUserTour = FileHelper.FromBinFile<GetTourInfoResponse>("/UserTourConfig.xml");
        List<TourGameNameEntity> _list = FileHelper.FromBinFile<List<TourGameNameEntity>>("/TourNameConfig.json");
        // Both the course and the name row are taken at getIndexMarkId() + 1, not at getIsOver()
        // and getIndexMarkId() as in OnshowLocalInfo1. For example, IndexMarkId 2 reads
        // CourseList[3] and _list[3]. The per-schedule layouts match OnshowLocalInfo1, except that
        // onLabelOb and nextLabelOb are left untouched.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIndexMarkId() + 1].MarkSchedule == 0)
        {
            labelMatch.text = "1/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName;
            textList[8].text = string.Empty;

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName1;
            textList[9].text = string.Empty;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName2;
            textList[10].text = string.Empty;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName3;
            textList[11].text = string.Empty;

            textList[12].text = string.Empty;
            textList[13].text = string.Empty;

        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIndexMarkId() + 1].MarkSchedule == 1)
        {
            labelMatch.text = "2/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[12].text = string.Empty;
            textList[13].text = string.Empty;

        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIndexMarkId() + 1].MarkSchedule == 2)
        {
            labelMatch.text = "3/4";

            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;

        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIndexMarkId() + 1].MarkSchedule == 3)
        {
            labelMatch.text = "4/4";


            textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName;
            textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

            textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;
            textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName1;
            textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName1;


            textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;
            textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName2;
            textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;


            textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].AwayName3;
            textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName3;
            textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
            textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId() + 1].WinName2;

            sp.SetActive(true);
        }
    }

    /// <summary>
    /// 显示联赛四强信息
    /// </summary>
    private void OnShowInfo()
    {
        // Fills the labels from ChampionshipModel's static CourseList instead of the tour files.
        // MatchType 1 entries go to slots 0 to 11 in list order, and the first MatchType 2 entry
        // supplies slot 12. A null or empty list falls back to placeholders, with the player's
        // name placed according to getChampionshipStatu().
        List<TrophyCourse> list = ChampionshipModel.CourseList;
        if (list != null && list.Count > 0)
        {
            // All labels are blanked first, so slots not reached by the count-based blocks below
            // show nothing instead of earlier names.
            List<TrophyCourse> info1 = list.FindAll(r => r.MatchType == 1);
            print(" list1  " + info1.Count);
            textList[0].text = string.Empty;
            textList[1].text = string.Empty;
            textList[8].text = string.Empty;

            textList[2].text = string.Empty;
            textList[3].text = string.Empty;
            textList[9].text = string.Empty;


            textList[4].text = string.Empty;
            textList[5].text = string.Empty;
            textList[10].text = string.Empty;


            textList[6].text = string.Empty;
            textList[7].text = string.Empty;
            textList[11].text = string.Empty;
            textList[12].text = string.Empty;
            textList[13].text = string.Empty;
            #region 吧
            print(ChampionshipModel.getInstance().getChampionshipStatu() + "状态手机多少");
            // These checks are cumulative, not exclusive, so the last true one wins. With 2
            // entries the label goes "2/4" then "3/4", text2 and text3 both get the player's name,
            // and sp stays as it was. Three or more entries reach "4/4" and show sp.
            if (info1.Count >= 1)
            {
                labelMatch.text = "2/4";
                text2.text = PlayerInfoModel.getInstance().getPlayerName();
            }
            if (info1.Count >= 2)
            {
                labelMatch.text = "3/4";
                text3.text = PlayerInfoModel.getInstance().getPlayerName();
            }
            if (info1.Count >= 3)
            {
                labelMatch.text = "4/4";

                sp.SetActive(true);
            }

            if (info1.Count >= 1)
            {
                print(info1[0].AwayName);
                print(info1[0].HomeName);
                print(info1[0].WinName);
                // Each block picks one of two name lists with a coin flip (Random.Range(0, 2)
                // gives 0 or 1), then draws indices 1 to 99 from the returned list, because the
                // integer upper bound is exclusive. Entry 0 is never drawn.
                int type = UnityEngine.Random.Range(0, 2);
                List<string> names;
                if (type == 0)
                {
                    names = NameHelper.GetNames(true, 100);
                }
                else
                {
                    names = NameHelper.GetNames(false, 100);
                }
                // A name equal to "-1" is swapped for a randomly drawn name; any other string,
                // empty included, is shown as it is. Each slot draws separately, so the same
                // random name can appear twice.
                if (info1[0].AwayName == "-1")
                {
                    textList[0].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[0].text = info1[0].AwayName;
                }
                if (info1[0].HomeName == "-1")
                {
                    textList[1].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[1].text = info1[0].HomeName;
                }
                if (info1[0].WinName == "-1")
                {
                    textList[8].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[8].text = info1[0].WinName;
                }
                // Pairings not yet covered by an entry get placeholder text, and their result
                // slots copy the pair's second label. Later blocks overwrite these as more entries
                // exist; with one entry, slots 2 to 7 and 9 to 11 keep placeholders.
                textList[2].text = "???";
                textList[3].text = "????";
                textList[9].text = textList[3].text;
                textList[4].text = "????";
                textList[5].text = "???";
                textList[10].text = textList[5].text;
                textList[6].text = "????";
                textList[7].text = "???";
                textList[11].text = textList[7].text;
            }
            // The second entry fills slots 2, 3 and 9 and resets the later pairings' placeholders.
            // Blocks run in order, so this overwrites what the first block left there.
            if (info1.Count >= 2)
            {
                int type = UnityEngine.Random.Range(0, 2);
                List<string> names;
                if (type == 0)
                {
                    names = NameHelper.GetNames(true, 100);
                }
                else
                {
                    names = NameHelper.GetNames(false, 100);
                }
                if (info1[1].AwayName == "-1")
                {
                    textList[2].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[2].text = info1[1].AwayName;
                }
                if (info1[1].HomeName == "-1")
                {
                    textList[3].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[3].text = info1[1].HomeName;
                }
                if (info1[1].WinName == "-1")
                {
                    textList[9].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[9].text = info1[1].WinName;
                }

                textList[4].text = "????";
                textList[5].text = "???";
                textList[10].text = textList[5].text;
                textList[6].text = "????";
                textList[7].text = "???";
                textList[11].text = textList[7].text;
            }
            if (info1.Count >= 3)
            {
                int type = UnityEngine.Random.Range(0, 2);
                List<string> names;
                if (type == 0)
                {
                    names = NameHelper.GetNames(true, 100);
                }
                else
                {
                    names = NameHelper.GetNames(false, 100);
                }
                if (info1[2].AwayName == "-1")
                {
                    textList[4].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[4].text = info1[2].AwayName;
                }
                if (info1[2].HomeName == "-1")
                {
                    textList[5].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[5].text = info1[2].HomeName;
                }
                if (info1[2].WinName == "-1")
                {
                    textList[10].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[10].text = info1[2].WinName;
                }

                textList[6].text = "???";
                textList[7].text = "????";
                textList[11].text = textList[7].text;
            }
            // With four or more entries, every pairing is filled again from entries 0 to 3, this
            // time treating "-1" to "-4" alike as a cue for a random name. Names drawn by the
            // earlier blocks are therefore redrawn, and entries past the fourth are ignored.
            if (info1.Count >= 4)
            {
                print(info1[3].AwayName);
                print(info1[3].HomeName);
                print(info1[3].WinName);
                int type = UnityEngine.Random.Range(0, 2);
                List<string> names;
                if (type == 0)
                {
                    names = NameHelper.GetNames(true, 100);
                }
                else
                {
                    names = NameHelper.GetNames(false, 100);
                }

                if (info1[0].AwayName == "-1")
                {
                    textList[0].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].AwayName == "-2")
                {
                    textList[0].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].AwayName == "-3")
                {
                    textList[0].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].AwayName == "-4")
                {
                    textList[0].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[0].text = info1[0].AwayName;
                }
                // Entry 0's HomeName is the one field in this block checked only against "-1"; a
                // value of "-2" to "-4" there is shown as literal text.
                if (info1[0].HomeName == "-1")
                {
                    textList[1].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[1].text = info1[0].HomeName;
                }
                if (info1[0].WinName == "-1")
                {
                    textList[8].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].WinName == "-2")
                {
                    textList[8].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].WinName == "-3")
                {
                    textList[8].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[0].WinName == "-4")
                {
                    textList[8].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[8].text = info1[0].WinName;
                }


                if (info1[1].AwayName == "-1")
                {
                    textList[2].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].AwayName == "-2")
                {
                    textList[2].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].AwayName == "-3")
                {
                    textList[2].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].AwayName == "-4")
                {
                    textList[2].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[2].text = info1[1].AwayName;
                }
                if (info1[1].HomeName == "-1")
                {
                    textList[3].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].HomeName == "-2")
                {
                    textList[3].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].HomeName == "-3")
                {
                    textList[3].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].HomeName == "-4")
                {
                    textList[3].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[3].text = info1[1].HomeName;
                }
                if (info1[1].WinName == "-1")
                {
                    textList[9].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].WinName == "-2")
                {
                    textList[9].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].WinName == "-3")
                {
                    textList[9].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[1].WinName == "-4")
                {
                    textList[9].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[9].text = info1[1].WinName;
                }

                if (info1[2].AwayName == "-1")
                {
                    textList[4].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].AwayName == "-2")
                {
                    textList[4].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].AwayName == "-3")
                {
                    textList[4].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].AwayName == "-4")
                {
                    textList[4].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[4].text = info1[2].AwayName;
                }
                if (info1[2].HomeName == "-1")
                {
                    textList[5].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].HomeName == "-2")
                {
                    textList[5].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].HomeName == "-3")
                {
                    textList[5].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].HomeName == "-4")
                {
                    textList[5].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[5].text = info1[2].HomeName;
                }
                if (info1[2].WinName == "-1")
                {
                    textList[10].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].WinName == "-2")
                {
                    textList[10].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].WinName == "-3")
                {
                    textList[10].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[2].WinName == "-4")
                {
                    textList[10].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[10].text = info1[2].WinName;
                }

                if (info1[3].AwayName == "-1")
                {
                    textList[6].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].AwayName == "-2")
                {
                    textList[6].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].AwayName == "-3")
                {
                    textList[6].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].AwayName == "-4")
                {
                    textList[6].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[6].text = info1[3].AwayName;
                }
                if (info1[3].HomeName == "-1")
                {
                    textList[7].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].HomeName == "-2")
                {
                    textList[7].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].HomeName == "-3")
                {
                    textList[7].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].HomeName == "-4")
                {
                    textList[7].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[7].text = info1[3].HomeName;
                }
                if (info1[3].WinName == "-1")
                {
                    textList[11].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].WinName == "-2")
                {
                    textList[11].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].WinName == "-3")
                {
                    textList[11].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else if (info1[3].WinName == "-4")
                {
                    textList[11].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[11].text = info1[3].WinName;
                }
                // Slot 13 mirrors slot 11, the result of the fourth pairing, only when four
                // entries exist; otherwise it stays blank from the reset above.
                textList[13].text = textList[11].text;
            }
            #endregion


            // Only the first MatchType 2 entry is used, and only its WinName, placed in slot 12
            // with the same "-1" replacement.
            List<TrophyCourse> info2 = list.FindAll(r => r.MatchType == 2);
            print(info2.Count + " list2 ");
            if (info2.Count >= 1)
            {
                int type = UnityEngine.Random.Range(0, 2);
                List<string> names;
                if (type == 0)
                {
                    names = NameHelper.GetNames(true, 100);
                }
                else
                {
                    names = NameHelper.GetNames(false, 100);
                }
                if (info2[0].WinName == "-1")
                {
                    textList[12].text = names[UnityEngine.Random.Range(1, 100)];
                }
                else
                {
                    textList[12].text = info2[0].WinName;
                }
            }

        }
        else
        {

            // Reached when CourseList is null or empty. The blanks are overwritten right away for
            // slots 0 to 7 with placeholders, while slots 8 to 13 stay empty unless a status
            // branch below fills them.
            textList[0].text = string.Empty;
            textList[1].text = string.Empty;
            textList[8].text = string.Empty;

            textList[2].text = string.Empty;
            textList[3].text = string.Empty;
            textList[9].text = string.Empty;


            textList[4].text = string.Empty;
            textList[5].text = string.Empty;
            textList[10].text = string.Empty;


            textList[6].text = string.Empty;
            textList[7].text = string.Empty;
            textList[11].text = string.Empty;
            textList[12].text = string.Empty;
            textList[13].text = string.Empty;
            textList[0].text = "???";
            textList[1].text = "????";
            textList[2].text = "???";
            textList[3].text = "???";
            textList[4].text = "????";
            textList[5].text = "???";
            textList[6].text = "????";
            textList[7].text = "???";
            text1.text = PlayerInfoModel.getInstance().getPlayerName();
            labelMatch.text = "1/4";
            print(ChampionshipModel.getInstance().getChampionshipStatu()+"  ===000");
            // Statuses 1 to 3 write the player's name into more labels and set the round text;
            // status 4 only shows sp and keeps "1/4"; any other status leaves the placeholders.
            // For example, status 3 sets "3/4" and names text3 and slots 1, 8 and 12, while text1
            // keeps the name set above.
            if (ChampionshipModel.getInstance().getChampionshipStatu() == 1)
            {
                text1.text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = PlayerInfoModel.getInstance().getPlayerName();
                labelMatch.text = "1/4";
            }
            else if (ChampionshipModel.getInstance().getChampionshipStatu() == 2)
			{
				labelMatch.text = "2/4";
				text2.text = PlayerInfoModel.getInstance().getPlayerName();
				textList[8].text = PlayerInfoModel.getInstance().getPlayerName();
				textList[1].text = PlayerInfoModel.getInstance().getPlayerName();
			}
            else if (ChampionshipModel.getInstance().getChampionshipStatu() == 3)
			{
				labelMatch.text = "3/4";
				text3.text = PlayerInfoModel.getInstance().getPlayerName();
				textList[8].text = PlayerInfoModel.getInstance().getPlayerName();
				textList[1].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
			}
            else if (ChampionshipModel.getInstance().getChampionshipStatu() == 4)
			{

				sp.SetActive(true);
			}
        }
    }

    /// <summary>
    /// Hides the loading overlay and re-arms the one-time draw in Update, so the next enable
    /// redraws the panel.
    /// </summary>
    void OnDisable()
    {
        loading.SetActive(false);
        isOnlyOne = true;
    }

    #region 点击事件
    /// <summary>
    /// 开始锦标赛比赛
    /// </summary>
    public void OnChampionshipsClick()
    {
        // Two comb GUIDs are drawn, and if they match, both are drawn once more with no further
        // check. Only awayUserId is used later, as the away id and, as a string, the rival id; the
        // home id is the player's own user id.
        Guid awayUserId = ConfigHelper.GenerateComb();
        Guid homeUserId = ConfigHelper.GenerateComb();
        if (awayUserId == homeUserId)
        {
            homeUserId = ConfigHelper.GenerateComb();
            awayUserId = ConfigHelper.GenerateComb();
        }
        PlayerInfoModel.getInstance().setAwayUserId(awayUserId);
        PlayerInfoModel.getInstance().setHomeUserId(PlayerInfoModel.getInstance().getUserId());
        // The match settings here (end time 44, status 0, match type 2, and below message type 2
        // and bot rival) are handed to PlayerInfoModel as they stand.
        PlayerInfoModel.getInstance().setMatchEndTime(44);
        PlayerInfoModel.getInstance().setMatchStatue(0);
        PlayerInfoModel.getInstance().setMatchType(2);
        PlayerInfoModel.getInstance().setHomeName(PlayerInfoModel.getInstance().getPlayerName());

        List<string> names;
        int type = UnityEngine.Random.Range(0, 2);
        if (type == 0)
        {
            names = NameHelper.GetNames(true, 100);
        }
        else
        {
            names = NameHelper.GetNames(false, 100);
        }
        // Random.Range(1, 100) on ints gives 1 to 99. The index is stored with the name, but for
        // schedules 0 to 3 the away name is replaced from _list below, so the random name survives
        // only when MarkSchedule is outside that range.
        int nameIndex = UnityEngine.Random.Range(1, 100);
        PlayerInfoModel.getInstance().setNameIndex(nameIndex);
        PlayerInfoModel.getInstance().setAwayName(names[nameIndex]);


        // Schedule 0 faces AwayName, 1 faces WinName1, and both 2 and 3 face WinName2 of the
        // current _list row. For example, IndexMarkId 4 at schedule 1 plays against
        // _list[4].WinName1.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 0)
        {
            PlayerInfoModel.getInstance().setAwayName(_list[TourGameModel.getInstance().getIndexMarkId()].AwayName);
        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
        {
            PlayerInfoModel.getInstance().setAwayName(_list[TourGameModel.getInstance().getIndexMarkId()].WinName1);
        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 2)
        {
            PlayerInfoModel.getInstance().setAwayName(_list[TourGameModel.getInstance().getIndexMarkId()].WinName2);
        }
        else if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            PlayerInfoModel.getInstance().setAwayName(_list[TourGameModel.getInstance().getIndexMarkId()].WinName2);
        }




        // A ball index of 8 wraps back to 1 before being stored as the player's ball; any other
        // value passes through. The away ball is drawn from 1 to 6, because the upper bound 7 is
        // exclusive.
        if (BasketBallModel.getInstance().getCurrentBallIndex() == 8)
        {
            BasketBallModel.getInstance().setCurrentBallIndex(1);
        }
        PlayerInfoModel.getInstance().setPlayerBallId(BasketBallModel.getInstance().getCurrentBallIndex());
        PlayerInfoModel.getInstance().setAwayBallId(UnityEngine.Random.Range(1, 7));
        PlayerInfoModel.getInstance().setMessageType(2);
        PlayerInfoModel.getInstance().setRivalIsBot(1);
        PlayerInfoModel.getInstance().setRivalId(awayUserId + string.Empty);
        PlayerInfoModel.getInstance().setUserId(PlayerInfoModel.getInstance().getUserId());
        PlayerInfoModel.getInstance().setCurrentMatchId(ConfigHelper.GenerateComb());



        // This check comes after all the PlayerInfoModel setters. At schedule 3 only a message is
        // shown, but the new match id, rival and names stay stored in the model.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            Message.Instance.ShowMessage(Ui, "本关卡已经通关了，如需继续请重置关卡");
        }
        else
        {
            GetLocalPlayerInfo();
        }

    }

    /// <summary>
    /// Confirm callback of the stamina prompt in GetLocalPlayerInfo. It hands off to PlayerInfoView
    /// and does not retry the match.
    /// </summary>
    private void GoToBuyStamina()
    {
        PlayerInfoView.GetInstance().OnBuyTenPresent();
    }

    /// <summary>
    /// Prepares TourGameModel for a match and, if stamina remains, shows the loading overlay and
    /// loads the match scene after a delay.
    /// </summary>
    void GetLocalPlayerInfo()
    {

		
        TourGameModel.getInstance().setIsOpenOvertime(true);
        // Unlike OnChampionshipsClick, which checks LocalUserTour loaded from file, this reads the
        // course list held by TourGameModel; both are indexed by getIsOver().
        List<UserTourcourseEntity> courseList = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
        print(courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule + "    GetLocalPlayerInfo ");
        // IsLastSessions is true only when the current course is at MarkSchedule 3. IsOpenOvertime
        // and GameType are set before the stamina check, so they change even when no match starts.
        if (courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            TourGameModel.getInstance().setIsLastSessions(true);
        }
        else
        {
            TourGameModel.getInstance().setIsLastSessions(false);
        }
        TourGameModel.getInstance().setGameType(1);        
        // Stamina of 0 or less shows an OK/Cancel prompt whose OK runs GoToBuyStamina; no scene
        // load follows on that path.
        if (TourGameModel.getInstance().getSurplusChallengeStrengLetf() <= 0)
        {
            Message.Instance.ShowMessage(Ui, "是否补满体力进行比赛？", EnumMessageButtons.OKCancel, GoToBuyStamina);
        }
        else
        {
			// Disabling spBtn1 and showing loading happen before the delay, so the button cannot
			// start a second launch while the scene load is pending.
			spBtn1.enabled = false;
 			loading.SetActive(true);
             print(courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule + "  MarkSchedule  " + TourGameModel.getInstance().getIndexMarkId());
            // Only MarkSchedule 0, or a value above 3, deducts one stamina and saves; schedules 1
            // and 2 load the scene with neither. For example, 5 stamina at schedule 0 drops to 4
            // in the model, and 4 is written as LocalStrengLeft.
            if (courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 0 || courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule > 3)
            {
                TourGameModel.getInstance().setDownTime(0f);
                TourGameModel.getInstance().setSurplusChallengeStrengLetf(TourGameModel.getInstance().getSurplusChallengeStrengLetf() - 1);
                print(TourGameModel.getInstance().getSurplusChallengeStrengLetf()+ "比赛前的 体力 ----");
                // Snapshots coin, level, experience and the new stamina into PlayerInfoConfig.json
                // under _xmlPath, then sets the player-info version to "1" in XMLRAndW and the
                // player-info id to "1" in LoginHandlerModel.
                PlayerInfoConfig _local = new PlayerInfoConfig();
                _local.LocalCoin = PlayerInfoModel.getInstance().getMyCoin();
                _local.LocalLevel = PlayerInfoModel.getInstance().getMyLevel();
                _local.LocalSumExp = PlayerInfoModel.getInstance().getSumExp();
                _local.LocalHaveExp = PlayerInfoModel.getInstance().getHaveExp();
                _local.LocalStrengLeft = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
                var json = JsonMapper.ToJson(_local);
                ConfigHelper.CreatFile(ConfigHelper._xmlPath, "PlayerInfoConfig.json", json);
                XMLRAndW.getInstance().UpdateVersionPlayerInfoXml("1");
                LoginHandlerModel.getInstance().setPlayerInfoId("1");
                // The saved value is the current stamp minus leftstaticTime cast to long, turned
                // into a string. The cast drops any fraction, so a stamp of 1000 with
                // leftstaticTime 250.7 stores "750".
                var leftstatc = ConfigHelper.GetTimeIntStamp() - (long)ConfigHelper.leftstaticTime + string.Empty;
                print(leftstatc + " 这个是多少" + ConfigHelper.GetTimeIntStamp() + "  long " + ConfigHelper.leftTime + " 节点时间" + (int)ConfigHelper.leftstaticTime);
                XMLRAndW.getInstance().UpdateVersionLeftTimeXml(leftstatc);
            }
             
            // The scene loads 3 seconds later through LoadScene, whether or not the save above
            // ran.
            StartCoroutine(LoadScene(3f));
        }
    }

    /// <summary>
    /// Waits in scaled time (WaitForSeconds stops counting while Time.timeScale is 0), then loads
    /// the scene at build index 2.
    /// </summary>
    IEnumerator LoadScene(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Application.LoadLevel(2);
    }
    /// <summary>
    /// Response-based counterpart of GetLocalPlayerInfo. On SUCCESS it copies the overtime,
    /// last-session and remaining-challenge values into TourGameModel and loads scene 2 at once,
    /// with no stamina deduction or file save; any other code does nothing.
    /// </summary>
    void GetPlayerInfo(TourGetMarkIsChallengeResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            TourGameModel.getInstance().setIsOpenOvertime(info.IsOpenOvertime);
            TourGameModel.getInstance().setIsLastSessions(info.IsLastSession);
            TourGameModel.getInstance().setSurplusChallengeStrengLetf(info.SurplusChallengeNumber);
            TourGameModel.getInstance().setGameType(1);
            Application.LoadLevel(2);
        }
    }

	/// <summary>
	/// Closes the open message before opening the shop, so the coin prompt does not stay on screen.
	/// </summary>
	private void GoToMallHandle()
	{
		Message.Instance.CloseMessage();
		PlayerInfoView.GetInstance().OnShopClick();
	}

	/// <summary>
	/// 联赛重新挑战
	/// </summary>
	public void OnAgainChampionshipsClick()
    {
        // A reset is offered only at MarkSchedule 3 of the current course. The coin check runs
        // inside the confirm callback, so cancelling costs nothing.
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            Message.Instance.ShowMessage(Ui, "是否进行关卡重置", EnumMessageButtons.OKCancel, () =>
            {
                // Needs at least 100 coins; with fewer, the message offers the shop through
                // GoToMallHandle and nothing is reset.
                if (PlayerInfoModel.getInstance().getMyCoin() < 100)
                {
                    Message.Instance.ShowMessage(Ui, "金币不足请去充值", GoToMallHandle);
                }
                else
                {
                    GetLocalAgainManagerCallback();
					// Btn2 hides right after the reset runs. ShowTourMissionInfo is not called
					// here, so pCupOb keeps its current state.
					Btn2.SetActive(false);

                }

            });
        }
        else
        {
            Message.Instance.ShowMessage(Ui, "本关卡无需重置，直接进行比赛");
        }
    }
    /// <summary>
    /// Performs the paid reset locally: it charges 100 coins, sets the matched course back to
    /// locked, unpassed and schedule 0, and writes all courses with user info to
    /// UserTourConfig.json. It then reloads LocalUserTour and redraws the labels with random
    /// opponent names.
    /// </summary>
    void GetLocalAgainManagerCallback()
    {        
        // For example, 150 coins become 50. OnAgainChampionshipsClick calls this only with 100 or
        // more, so the balance does not go negative on that path.
        PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin()-100);
        player.SendMessage("OnShowCoin");
        Message.Instance.CloseMessage();
        List<UserTourcourseEntity> courseList = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
        List<UserTourcourseEntity> newList = new List<UserTourcourseEntity>();

        for (int i = 0; i < courseList.Count; i++)
        {

            UserTourcourseEntity newEntity = new UserTourcourseEntity();
            // At IndexLevel 1 the matched course is the one whose MarkId is IndexMarkId + 1; at
            // any other level it is MarkId == IndexMarkId. So level 1 with IndexMarkId 2 resets
            // the course with Levels 1 and MarkId 3, while level 2 with IndexMarkId 2 resets
            // Levels 2, MarkId 2.
            if (TourGameModel.getInstance().getIndexLevel() != 1)
            {


                if ((TourGameModel.getInstance().getIndexLevel() == courseList[i].Levels) && (courseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId()))
                {
                    newEntity.Idx = courseList[i].Idx;
                    // The matched course is changed in the model's existing list as well as in its
                    // new copy; every other course is copied field by field unchanged.
                    courseList[i].IsPass = false;
                    courseList[i].IsLock = true;
                    courseList[i].MarkSchedule = 0;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                else
                {
                    newEntity.Idx = courseList[i].Idx;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                newList.Add(newEntity);
            }
            else
            {


                if ((TourGameModel.getInstance().getIndexLevel() == courseList[i].Levels) && (courseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId() + 1))
                {
                    newEntity.Idx = courseList[i].Idx;
                    courseList[i].IsPass = false;
                    courseList[i].IsLock = true;
                    courseList[i].MarkSchedule = 0;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                else
                {
                    newEntity.Idx = courseList[i].Idx;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                newList.Add(newEntity);
            }



        }
        // The file is written as GetTourInfoResponseList with CourseList and UserInfo and read
        // back by ReadFile as GetTourInfoResponse, so the two types must agree on those JSON field
        // names.
        GetTourInfoResponseList newListGame = new GetTourInfoResponseList();
        newListGame.CourseList = newList;

        // Each reset adds one before saving (2 becomes 3), and ReadFile then reloads the saved
        // value into BuyNumber.
        BuyNumber = BuyNumber + 1;
        DateTime dt = System.DateTime.Now;
        UserTourEntityInfo newInfo = new UserTourEntityInfo();
        newInfo.BuyNumber = BuyNumber;
        // ChallengeNumber saves the current remaining stamina, and Levels and MarkId save the
        // current indices, so the file reflects the model at the moment of the reset.
        newInfo.ChallengeNumber = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        newInfo.CourseInfo = string.Empty;
        // DateTime.Now already has Kind Local, so ToLocalTime returns the same moment;
        // LastDeductTime and UpdateTime both get the time of this reset.
        newInfo.LastDeductTime = dt.ToLocalTime();
        newInfo.Levels = TourGameModel.getInstance().getIndexLevel();
        newInfo.MarkId = TourGameModel.getInstance().getIndexMarkId();
        newInfo.UpdateTime = dt.ToLocalTime();
        newListGame.UserInfo = newInfo;
        var json = JsonMapper.ToJson(newListGame);

        // The model gets the new list before the file is written, so code reading TourGameModel
        // sees the reset while the file reload below is still pending.
        TourGameModel.getInstance().setUserTourcourseEntityInfoList(newList);
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", json);
        string FilePath = ConfigHelper._xmlPath + "/" + "UserTourConfig.json";

        if (File.Exists(FilePath))
        {
            FilePath = "file:///" + ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }
        else
        {
            FilePath = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }
        // againName starts its own read of the same file. It runs as a coroutine separate from
        // ReadFile and redraws the labels with random opponent names instead of the fixed row.
        againName();
    }

    /// <summary>
    /// Server-response version of the reset. On SUCCESS it takes the coin balance from the
    /// response, copies each course into new entities for TourGameModel and fills the
    /// UserTourEntity singleton field by field; it writes no file and leaves LocalUserTour and the
    /// labels unchanged.
    /// </summary>
    void GetAgainManagerCallback(ResetTourResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            PlayerInfoModel.getInstance().setMyCoin(info.Coin);
            player.SendMessage("OnShowCoin");
            List<UserTourcourseEntity> newList = new List<UserTourcourseEntity>();
            for (int i = 0; i < info.CourseList.Count; i++)
            {
                UserTourcourseEntity newEntity = new UserTourcourseEntity();
                newEntity.Idx = info.CourseList[i].Idx;
                newEntity.IsLock = info.CourseList[i].IsLock;
                newEntity.IsPass = info.CourseList[i].IsPass;
                newEntity.Levels = info.CourseList[i].Levels;
                newEntity.MarkId = info.CourseList[i].MarkId;
                newEntity.MarkSchedule = info.CourseList[i].MarkSchedule;
                newEntity.ResetNumber = info.CourseList[i].ResetNumber;
                newEntity.UpdateTime = info.CourseList[i].UpdateTime;
                newList.Add(newEntity);
            }
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(newList);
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
    /// Reads UserTourConfig.json again into a local copy and redraws the labels for the course at
    /// getIsOver(), taking opponent names from random rows of _list. LocalUserTour itself is not
    /// changed here.
    /// </summary>
    IEnumerator ReadFileName(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            FileVector = www.text;
            GetTourInfoResponse LocalUserTourName = JsonMapper.ToObject<GetTourInfoResponse>(FileVector);
            if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 0)
            {
                labelMatch.text = "1/4";


                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                // Every slot draws its own row from indices 0 to 48, because the integer
                // Random.Range excludes 49. _list must therefore hold at least 49 entries, and a
                // pair's two names can come from different rows.
                textList[1].text = _list[UnityEngine.Random.Range(0, 49)].AwayName;
                textList[8].text = string.Empty;

                textList[2].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;
                textList[3].text = _list[UnityEngine.Random.Range(0, 49)].AwayName1;
                textList[9].text = string.Empty;


                textList[4].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;
                textList[5].text = _list[UnityEngine.Random.Range(0, 49)].AwayName2;
                textList[10].text = string.Empty;


                textList[6].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[7].text = _list[UnityEngine.Random.Range(0, 49)].AwayName3;
                textList[11].text = string.Empty;

                textList[12].text = string.Empty;
                textList[13].text = string.Empty;
                // Writing the shown opponent back into the current row ties the display to the
                // next match, since OnChampionshipsClick reads AwayName at schedule 0. The change
                // lives in _list only; this class never writes it to TourNameConfig.json.
                _list[TourGameModel.getInstance().getIndexMarkId()].AwayName = textList[1].text;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);
            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
            {
                labelMatch.text = "2/4";

                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[UnityEngine.Random.Range(0, 49)].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;
                textList[3].text = _list[UnityEngine.Random.Range(0, 49)].AwayName1;
                textList[9].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;


                textList[4].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;
                textList[5].text = _list[UnityEngine.Random.Range(0, 49)].AwayName2;
                textList[10].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;


                textList[6].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[7].text = _list[UnityEngine.Random.Range(0, 49)].AwayName3;
                textList[11].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[12].text = string.Empty;
                textList[13].text = string.Empty;
                // Slot 3 holds a random row's AwayName1. Storing it as WinName1 makes it the
                // opponent OnChampionshipsClick picks at schedule 1.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName1 = textList[3].text;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);
            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 2)
            {
                labelMatch.text = "3/4";

                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[UnityEngine.Random.Range(0, 49)].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;
                textList[3].text = _list[UnityEngine.Random.Range(0, 49)].AwayName1;
                textList[9].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;


                textList[4].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;
                textList[5].text = _list[UnityEngine.Random.Range(0, 49)].AwayName2;
                textList[10].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;


                textList[6].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[7].text = _list[UnityEngine.Random.Range(0, 49)].AwayName3;
                textList[11].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[13].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;
                // Slot 5, a random AwayName2, becomes WinName2, the name OnChampionshipsClick uses
                // at schedule 2.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName2 = textList[5].text;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);
            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
            {
                labelMatch.text = "4/4";


                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[UnityEngine.Random.Range(0, 49)].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;
                textList[3].text = _list[UnityEngine.Random.Range(0, 49)].AwayName1;
                textList[9].text = _list[UnityEngine.Random.Range(0, 49)].WinName1;


                textList[4].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;
                textList[5].text = _list[UnityEngine.Random.Range(0, 49)].AwayName2;
                textList[10].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;


                textList[6].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[7].text = _list[UnityEngine.Random.Range(0, 49)].AwayName3;
                textList[11].text = _list[UnityEngine.Random.Range(0, 49)].WinName3;
                textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[13].text = _list[UnityEngine.Random.Range(0, 49)].WinName2;


                sp.SetActive(true);
                onLabelOb.SetActive(false);
                nextLabelOb.SetActive(true);
                // Here WinName2 takes slot 13, the random WinName2 shown in the last pair.
                // OnChampionshipsClick also reads WinName2 at schedule 3 but stops with a message
                // before any match starts.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName2 = textList[13].text;
            }
        }
    }
    /// <summary>
    /// Hides spOver and starts ReadFileName, using the same file location rule as Start. Called
    /// after a paid reset.
    /// </summary>
    void againName()
    {
        string FilePath = ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
        spOver.SetActive(false);
        if (File.Exists(FilePath))
        {
            FilePath = "file:///" + ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
            StartCoroutine(ReadFileName(FilePath));
        }
        else
        {
            FilePath = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFileName(FilePath));
        }

    }
    /// <summary>
    /// Same as againName but starts ReadFileNextName. Called after moving to the next course, so
    /// names come from the fixed row at the new getIndexMarkId().
    /// </summary>
    void againNextName()
    {
        string FilePath = ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
        spOver.SetActive(false);
        if (File.Exists(FilePath))
        {
            FilePath = "file:///" + ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
            StartCoroutine(ReadFileNextName(FilePath));
        }
        else
        {
            FilePath = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFileNextName(FilePath));
        }

    }

    /// <summary>
    /// Like ReadFileName, but every name comes from _list at getIndexMarkId(), so the redraw shows
    /// that row's own names; the write-back at the end of each branch still runs.
    /// </summary>
    IEnumerator ReadFileNextName(string path)
    {
        if (path == null)
        {
            yield return null;
        }
        WWW www = new WWW(path);
        yield return www;
        if (string.IsNullOrEmpty(www.error))
        {
            FileVector = www.text;
            GetTourInfoResponse LocalUserTourName = JsonMapper.ToObject<GetTourInfoResponse>(FileVector);
            if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 0)
            {
                labelMatch.text = "1/4";


                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
                textList[8].text = string.Empty;

                textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
                textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
                textList[9].text = string.Empty;


                textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
                textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
                textList[10].text = string.Empty;


                textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
                textList[11].text = string.Empty;

                textList[12].text = string.Empty;
                textList[13].text = string.Empty;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);

                // Slot 1 was just read from this same AwayName, so in the schedule 0 case this
                // write leaves _list unchanged.
                _list[TourGameModel.getInstance().getIndexMarkId()].AwayName = textList[1].text;

            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 1)
            {
                labelMatch.text = "2/4";

                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
                textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
                textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


                textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
                textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
                textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


                textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
                textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[12].text = string.Empty;
                textList[13].text = string.Empty;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);

                // Slot 3 was read from AwayName1, so this copies AwayName1 into WinName1 of the
                // same row. If AwayName1 is "A" and WinName1 is "B", both are "A" afterwards, and
                // OnChampionshipsClick then plays against "A" at schedule 1.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName1 = textList[3].text;

            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 2)
            {
                labelMatch.text = "3/4";

                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
                textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
                textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


                textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
                textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
                textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


                textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
                textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);
                // Slot 5 is AwayName2, so WinName2 becomes AwayName2 of the same row, which
                // changes the opponent OnChampionshipsClick picks at schedule 2.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName2 = textList[5].text;
                onLabelOb.SetActive(true);
                nextLabelOb.SetActive(false);
            }
            else if (LocalUserTourName.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
            {
                labelMatch.text = "4/4";

                textList[0].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[1].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName;
                textList[8].text = PlayerInfoModel.getInstance().getPlayerName();

                textList[2].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;
                textList[3].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName1;
                textList[9].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName1;


                textList[4].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;
                textList[5].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName2;
                textList[10].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;


                textList[6].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[7].text = _list[TourGameModel.getInstance().getIndexMarkId()].AwayName3;
                textList[11].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName3;
                textList[12].text = PlayerInfoModel.getInstance().getPlayerName();
                textList[13].text = _list[TourGameModel.getInstance().getIndexMarkId()].WinName2;

                sp.SetActive(true);
                onLabelOb.SetActive(false);
                nextLabelOb.SetActive(true);
                // Slot 13 was read from WinName2, so this write leaves the row unchanged.
                _list[TourGameModel.getInstance().getIndexMarkId()].WinName2 = textList[13].text;
            }
        }
    }
    /// <summary>
    /// Shows the course's ChampionGold amount from the config list at getIsOver(). Before the
    /// course is finished it is a plain reward notice; at MarkSchedule 3 it is a claimed notice,
    /// and NumberOneReward is also hidden. No coins are granted here.
    /// </summary>
    public void onShowReward()
    {

        List<ConfigMarkEntity> ConfigMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();
        string FirstReward = "通关奖励" + ConfigMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].ChampionGold + "金币";
        if (LocalUserTour.CourseList[TourGameModel.getInstance().getIsOver()].MarkSchedule == 3)
        {
            FirstReward = "恭喜您，通关奖励" + ConfigMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].ChampionGold + "金币已领取!";
            Message.Instance.ShowMessage(Ui, FirstReward);
            NumberOneReward.SetActive(false);
        }
        else
        {
            Message.Instance.ShowMessage(Ui, FirstReward);
        }
    }
    /// <summary>
    /// Moves to the next course: it advances both indices, refreshes the title and Btn2, rebuilds
    /// and saves the course list, then reloads the file and redraws from the new name row. The
    /// config list and the course list must each have an entry at the new getIsOver().
    /// </summary>
    public void OnNextChampionshipsClick()
    {
        List<ConfigMarkEntity> ConfigMarkEntityInfoList = TourGameModel.getInstance().getConfigMarkEntityInfoList();
        onLabelOb.SetActive(true);
        nextLabelOb.SetActive(false);
        // For example, IndexMarkId 2 and IsOver 2 become 3 and 3, and every later lookup in this
        // method uses the new values.
        TourGameModel.getInstance().setIndexMarkId(TourGameModel.getInstance().getIndexMarkId() + 1);
        TourGameModel.getInstance().setIsOver(TourGameModel.getInstance().getIsOver() + 1);
        tiplabel.text = ConfigMarkEntityInfoList[TourGameModel.getInstance().getIsOver()].MarkName;
        List<UserTourcourseEntity> courseList = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
        // Btn2 is decided from the course list before the loop below edits it. Here a MarkSchedule
        // of 3 or more counts as finished, while ShowTourMissionInfo tests for exactly 3.
        if (courseList[TourGameModel.getInstance().getIsOver()].IsPass || courseList[TourGameModel.getInstance().getIsOver()].MarkSchedule >= 3)
        {
            Btn2.SetActive(true);
        }
        else
        {
            Btn2.SetActive(false);
        }

        List<UserTourcourseEntity> newList = new List<UserTourcourseEntity>();
        for (int i = 0; i < courseList.Count; i++)
        {

            UserTourcourseEntity newEntity = new UserTourcourseEntity();
            // At levels other than 1, the course whose MarkId equals the new IndexMarkId is locked
            // and its MarkSchedule set to 0, keeping IsPass. At level 1, the course with MarkId
            // one higher is locked and keeps its MarkSchedule; for example, level 1 with new
            // IndexMarkId 3 locks MarkId 4.
            if (TourGameModel.getInstance().getIndexLevel() != 1)
            {


                if ((TourGameModel.getInstance().getIndexLevel() == courseList[i].Levels) && (courseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId()))
                {
                    newEntity.Idx = courseList[i].Idx;
                    courseList[i].IsLock = true;
                    courseList[i].MarkSchedule = 0;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                else
                {
                    newEntity.Idx = courseList[i].Idx;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                newList.Add(newEntity);
            }
            else
            {
                if ((TourGameModel.getInstance().getIndexLevel() == courseList[i].Levels) && (courseList[i].MarkId == TourGameModel.getInstance().getIndexMarkId() + 1))
                {
                    newEntity.Idx = courseList[i].Idx;
                    courseList[i].IsLock = true;
                    courseList[i].MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                else
                {
                    newEntity.Idx = courseList[i].Idx;
                    newEntity.IsLock = courseList[i].IsLock;
                    newEntity.IsPass = courseList[i].IsPass;
                    newEntity.Levels = courseList[i].Levels;
                    newEntity.MarkId = courseList[i].MarkId;
                    newEntity.MarkSchedule = courseList[i].MarkSchedule;
                    newEntity.ResetNumber = courseList[i].ResetNumber;
                    newEntity.UpdateTime = courseList[i].UpdateTime;
                }
                newList.Add(newEntity);
            }
        }
        GetTourInfoResponseList newListGame = new GetTourInfoResponseList();
        newListGame.CourseList = newList;

        DateTime dt = System.DateTime.Now;
        UserTourEntityInfo newInfo = new UserTourEntityInfo();
        // BuyNumber is saved unchanged here; only a reset increases it.
        newInfo.BuyNumber = BuyNumber;
        newInfo.ChallengeNumber = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
        newInfo.CourseInfo = string.Empty;
        newInfo.LastDeductTime = dt.ToLocalTime();
        newInfo.Levels = TourGameModel.getInstance().getIndexLevel();
        newInfo.MarkId = TourGameModel.getInstance().getIndexMarkId();
        newInfo.UpdateTime = dt.ToLocalTime();
        newListGame.UserInfo = newInfo;
        var json = JsonMapper.ToJson(newListGame);

        // As in the reset, the model gets the list before the file is written and reread by
        // ReadFile.
        TourGameModel.getInstance().setUserTourcourseEntityInfoList(newList);
        ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", json);
        string FilePath = ConfigHelper._xmlPath + "/" + "UserTourConfig.json";

        if (File.Exists(FilePath))
        {
            FilePath = "file:///" + ConfigHelper._xmlPath + "/" + "UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }
        else
        {
            FilePath = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadFile(FilePath));
        }

        // Redraws through ReadFileNextName, which takes names from the row at the new
        // getIndexMarkId() instead of random rows.
        againNextName();
    }
    #endregion
}
