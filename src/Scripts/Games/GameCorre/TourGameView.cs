/*
 * Drives a stage-selection screen for a five-continent tour: it loads saved tour progress and the
 * tour configuration from JSON files, paints up to 49 stage buttons from per-stage flags held in
 * TourGameModel, and turns a stage click into either opening the match view or offering to buy
 * that stage with coins. State passes through the TourGameModel and PlayerInfoModel singletons:
 * OnClick writes the chosen level, in-block index and global index into TourGameModel, and the
 * purchase and open handlers read them back. A local purchase deducts coins, flags the stage,
 * repaints the buttons and rewrites UserTourConfig.json, the file Start looks for first on the
 * next run. Update follows the horizontal scroll position to pick the current continent, and the
 * left and right handlers step through continents by setting the scroll bar value.
 */
using Entity;
using Entity.Response;
using Games.UnityBall.Entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Entity.Enum;

/// <summary>
/// Work starts in Start, user input arrives through OnClick, onLeftClick and OnRightClick, and
/// Update runs every frame to keep the continent label, marker sprites and m_Index in step with the
/// scroll view.
/// </summary>
public class TourGameView : BaseScript
{
    /// <summary>
    /// btnN and spN form a pair for the entry at global index N-1 of the user course list;
    /// OnShowGameInfo sets btnN's normal sprite and spN's sprite or visibility from that entry.
    /// Indexes 0–8 form the first block and each later run of ten (9–18, 19–28, 29–38, 39–48) forms
    /// one more block, matching the blocks in which OnClick restarts setIndexMarkId at 0.
    /// </summary>
    public UIButton btn1, btn2, btn3, btn4, btn5, btn6, btn7, btn8, btn9, btn10,btn11, btn12,
        btn13, btn14, btn15, btn16, btn17, btn18, btn19, btn20, btn21, btn22, btn23, btn24, btn25,btn26,btn27,
        btn28,btn29,btn30,btn31,btn32,btn33,btn34,btn35,btn36,btn37,btn38,btn39,btn40,btn41,btn42,btn43,btn44,
        btn45,btn46,btn47,btn48,btn49;
    public UISprite sp1, sp2, sp3, sp4, sp5, sp6, sp7, sp8, sp9, sp10, sp11, sp12, sp13, sp14, sp15, sp16, sp17,
        sp18, sp19, sp20, sp21, sp22, sp23, sp24, sp25, sp26, sp27, sp28, sp29, sp30, sp31, sp32, sp33, sp34, sp35,
        sp36, sp37, sp38, sp39, sp40, sp41, sp42, sp43, sp44, sp45, sp46, sp47, sp48, sp49;
    /// <summary>
    /// match is activated and this object deactivated when a stage opens; player is the object that
    /// receives the OnShowCoin message after every coin change.
    /// </summary>
    public GameObject match;
    public GameObject player;
    private static string[] TOUR_MISSION_NAMES = new String[]{  "上海站", "北京站", "香港站", "台湾站", "首尔站", "东京站" ,"曼谷站","吉隆坡站", "迪拜站",
        "堪培拉站","纽卡斯尔站","惠灵顿站"};
    private static string[] LEVEL_OBJ_NAMES = new string[] { "yazhou", "dayangzhou", "nameizhou", "ouzhou", "beimeizhou" };
    /// <summary>
    /// Current continent, kept between 1 and 5 by the left and right handlers; Update also
    /// overwrites it every frame from the scroll position, so a handler's change only lasts until
    /// the view settles in a different band.
    /// </summary>
    private int m_Index = 1;
    /// <summary>
    /// One marker sprite per continent; Update gives the current continent "dian" and every other
    /// one "dian2".
    /// </summary>
    public UISprite spPoint1, spPoint2, spPoint3, spPoint4, spPoint5;
    public UIScrollView scrollView;
    public GameObject mySterious;
    public GameObject newPresentOb, newPresentOb2;
    /// <summary>
    /// The left and right handlers set this bar's value in steps of 0.25, index k getting (k − 1) ×
    /// 0.25.
    /// </summary>
    public UIScrollBar barsp;
    /// <summary>
    /// Raw text of whichever JSON file finished loading last; both coroutines write it, so its
    /// content depends on which download completes later.
    /// </summary>
    private string FileVector;
    /// <summary>
    /// Parsed contents of UserTourConfig.json; only its UserInfo.BuyNumber is read back, into
    /// BuyNumber.
    /// </summary>
    private GetTourInfoResponse LocalUserTour;
    /// <summary>
    /// Count of local stage purchases, seeded from the saved file and incremented by
    /// onBuyLocalOpenGame before being written back; it stays 0 if the file failed to load or has
    /// not loaded yet.
    /// </summary>
    private int BuyNumber;
    public UILabel IndexLabel;
    public GameObject ob1, ob2, ob3, ob4, ob5;
    private static Dictionary<string, int> countryMusicIds;
    private static Dictionary<string, int> countryLadderIds;

    /// <summary>
    /// Coroutine that fetches the file at path through WWW, waits for the download, and on success
    /// parses the text as GetTourInfoResponse and keeps its BuyNumber. When WWW reports an error,
    /// FileVector, LocalUserTour and BuyNumber keep their previous values.
    /// </summary>
    private System.Collections.IEnumerator ReadUserTourFile(string path)
    {

        if (path == null)
        {
            yield return null;
        }

        WWW www = new WWW(path);
        // Suspends the coroutine until the download completes; the code that started it carries on
        // meanwhile.
        yield return www;
        // An empty or null error string is the success case; parsing errors from JsonMapper are
        // not caught here.
        if (string.IsNullOrEmpty(www.error))
        {
            FileVector = www.text;
            LocalUserTour = LitJson.JsonMapper.ToObject<GetTourInfoResponse>(FileVector);
            BuyNumber = LocalUserTour.UserInfo.BuyNumber;
        }
    }


    /// <summary>
    /// Both file reads run as coroutines that suspend at their first yield, so OnShowRequireList
    /// and OnShowGameInfo are called before either file has been parsed, and the first painting
    /// uses whatever TourGameModel already holds.
    /// </summary>
    private void Start()
    {
        // Prefers UserTourConfig.json under ConfigHelper._xmlPath, the same folder
        // onBuyLocalOpenGame writes to after a purchase; otherwise reads it from
        // ConfigHelper.TxtSavePath.
        string path = ConfigHelper._xmlPath + "/UserTourConfig.json";
        if (System.IO.File.Exists(path))
        {

            path = "file:///" + ConfigHelper._xmlPath + "/UserTourConfig.json";
            StartCoroutine(ReadUserTourFile(path));
        }
        else
        {
            // The fallback location is passed to WWW exactly as it is built here.
            path = ConfigHelper.TxtSavePath + "/UserTourConfig.json";
            StartCoroutine(ReadUserTourFile(path));
        }

        UnityEngine.MonoBehaviour.print("tour Awake");
        // Starts loading the tour configuration; its data reaches TourGameModel later, when the
        // download finishes.
        OnShowRequireList();

        // Paints the buttons immediately from the model's current user course list.
        OnShowGameInfo();
    }
    /// <summary>
    /// Starts loading AllTourConfig.json from ConfigHelper.TxtSavePath; the parsed result is stored
    /// in TourGameModel by OnShowGameData.
    /// </summary>
    private void OnShowRequireList()
    {

        string path = ConfigHelper.TxtSavePath + "/AllTourConfig.json";
        StartCoroutine(ReadFile(path));
    }

    /// <summary>
    /// Same download pattern as ReadUserTourFile, but the parsed GetAllTourConfigResponse goes
    /// straight to OnShowGameData without its Code being checked, and a WWW error leaves the
    /// model's config list untouched.
    /// </summary>
    private IEnumerator ReadFile(string path)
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
            OnShowGameData(LitJson.JsonMapper.ToObject<GetAllTourConfigResponse>(FileVector));
        }
    }
    /// <summary>
    /// Copies every config item field by field into a new ConfigMarkEntity and replaces
    /// TourGameModel's config list with the copies, so the model keeps no reference to the parsed
    /// response objects. An empty List gives an empty config list.
    /// </summary>
    private void OnShowGameData(GetAllTourConfigResponse info)
    {
        List<ConfigMarkEntity> configList = new List<ConfigMarkEntity>();
        for (int i = 0; i < info.List.Count; i++)
        {
            ConfigMarkEntity entity = new ConfigMarkEntity();
            entity.ChampionGold = info.List[i].ChampionGold;
            entity.GoalsRandom = info.List[i].GoalsRandom;
            entity.Idx = info.List[i].Idx;
            entity.Levels = info.List[i].Levels;
            entity.LevelsName = info.List[i].LevelsName;
            entity.LoseExp = info.List[i].LoseExp;
            entity.LoseGold = info.List[i].LoseGold;
            entity.Mark = info.List[i].Mark;
            entity.MarkName = info.List[i].MarkName;
            entity.ResetGold = info.List[i].ResetGold;
            entity.WinExp = info.List[i].WinExp;
            entity.WinGold = info.List[i].WinGold;

            configList.Add(entity);
        }
        // Replaces the whole config list at once; entries from any earlier load are dropped.
        TourGameModel.getInstance().setConfigMarkEntityInfoList(configList);

    }
    /// <summary>
    /// Same field-by-field copy as OnShowGameData, but it runs only when Code equals
    /// RTCode.SUCCESS; any other code leaves the model's config list unchanged.
    /// </summary>
    private void getTourList(GetAllTourConfigResponse info)
    {
        if (info.Code == (int)RTCode.SUCCESS)
        {
            List<ConfigMarkEntity> configList = new List<ConfigMarkEntity>();
            for (int i = 0; i < info.List.Count; i++)
            {
                ConfigMarkEntity entity = new ConfigMarkEntity();
                entity.ChampionGold = info.List[i].ChampionGold;
                entity.GoalsRandom = info.List[i].GoalsRandom;
                entity.Idx = info.List[i].Idx;
                entity.Levels = info.List[i].Levels;
                entity.LevelsName = info.List[i].LevelsName;
                entity.LoseExp = info.List[i].LoseExp;
                entity.LoseGold = info.List[i].LoseGold;
                entity.Mark = info.List[i].Mark;
                entity.MarkName = info.List[i].MarkName;
                entity.ResetGold = info.List[i].ResetGold;
                entity.WinExp = info.List[i].WinExp;
                entity.WinGold = info.List[i].WinGold;

                configList.Add(entity);
            }
            TourGameModel.getInstance().setConfigMarkEntityInfoList(configList);

            string sb = LitJson.JsonMapper.ToJson(info);

        }

    }

    /// <summary>
    /// Runs each time this view is deactivated, for example when onOpenGame or GetManagerCallback
    /// switch to the match object, and restarts the scale tween on this object.
    /// </summary>
    private void OnDisable()
    {
        gameObject.GetComponent<TweenScale>().enabled = true;
        // Resetting before Play makes the tween run again from its first value rather than
        // continue from where it last stopped.
        GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().Play();
    }


    /// <summary>
    /// Paints every stage from the user course list in TourGameModel, each entry in one of three
    /// states: IsLock false shows the "suo" mark with the "a" sprite; IsLock true and IsPass true
    /// shows the "duigou" mark with the "a" sprite; IsLock true and IsPass false shows the "b"
    /// sprite and hides the mark. Example: list[3] with IsLock true and IsPass false gives btn4
    /// "04taiwanb" and disables sp4. The first nine entries are read with no length check, so the
    /// list must hold at least nine.
    /// </summary>
    private void OnShowGameInfo()
    {
        List<UserTourcourseEntity> list = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
        if (!list[0].IsLock)
        {
            sp1.spriteName = "suo";
            btn1.normalSprite = "01shanghaia";
        }
        else
        {
            if (list[0].IsPass)
            {
                sp1.spriteName = "duigou";
                btn1.normalSprite = "01shanghaia";
            }
            else
            {
                btn1.normalSprite = "01shanghaib";
                sp1.enabled = false;
            }
        }
        if (!list[1].IsLock)
        {
            sp2.spriteName = "suo";
            btn2.normalSprite = "02beijinga";
        }
        else
        {
            if (list[1].IsPass)
            {
                sp2.spriteName = "duigou";
                btn2.normalSprite = "02beijinga";
            }
            else
            {
                btn2.normalSprite = "02beijingb";
                sp2.enabled = false;
            }
        }
        if (!list[2].IsLock)
        {
            sp3.spriteName = "suo";
            btn3.normalSprite = "03xiangganga";
        }
        else
        {
            if (list[2].IsPass)
            {
                sp3.spriteName = "duigou";
                btn3.normalSprite = "03xiangganga";
            }
            else
            {
                btn3.normalSprite = "03xianggangb";
                sp3.enabled = false;
            }
        }
        if (!list[3].IsLock)
        {
            sp4.spriteName = "suo";
            btn4.normalSprite = "04taiwana";
        }
        else
        {
            if (list[3].IsPass)
            {
                sp4.spriteName = "duigou";
                btn4.normalSprite = "04taiwana";
            }
            else
            {
                btn4.normalSprite = "04taiwanb";
                sp4.enabled = false;
            }
        }
        if (!list[4].IsLock)
        {
            sp5.spriteName = "suo";
            btn5.normalSprite = "05shouera";
        }
        else
        {
            if (list[4].IsPass)
            {
                sp5.spriteName = "duigou";
                btn5.normalSprite = "05shouera";
            }
            else
            {
                btn5.normalSprite = "05shouerb";
                sp5.enabled = false;
            }
        }
        if (!list[5].IsLock)
        {
            sp6.spriteName = "suo";
            btn6.normalSprite = "06dongjinga";
        }
        else
        {
            if (list[5].IsPass)
            {
                sp6.spriteName = "duigou";
                btn6.normalSprite = "06dongjinga";
            }
            else
            {
                btn6.normalSprite = "06dongjingb";
                sp6.enabled = false;
            }
        }
        if (!list[6].IsLock)
        {
            sp7.spriteName = "suo";
            btn7.normalSprite = "07mangua";
        }
        else
        {
            if (list[6].IsPass)
            {
                sp7.spriteName = "duigou";
                btn7.normalSprite = "07mangua";
            }
            else
            {
                btn7.normalSprite = "07mangub";
                sp7.enabled = false;
            }
        }
        if (!list[7].IsLock)
        {
            sp8.spriteName = "suo";
            btn8.normalSprite = "08jilongpoa";
        }
        else
        {
            if (list[7].IsPass)
            {
                sp8.spriteName = "duigou";
                btn8.normalSprite = "08jilongpoa";
            }
            else
            {
                btn8.normalSprite = "08jilongpob";
                sp8.enabled = false;
            }
        }
        if (!list[8].IsLock)
        {
            sp9.spriteName = "suo";
            btn9.normalSprite = "09dibaia";
        }
        else
        {
            if (list[8].IsPass)
            {
                sp9.spriteName = "duigou";
                btn9.normalSprite = "09dibaia";
            }
            else
            {
                btn9.normalSprite = "09dibaib";
                sp9.enabled = false;
            }
        }

        // Block boundary: with exactly nine entries only the first block is painted. The checks at
        // 19, 29 and 39 do the same for later blocks, so a list of 19 entries paints indexes 0–18
        // and returns here at the next boundary.
        if (list.Count <= 9) { return; }


        // From this block on, sprite names carry only a number and the "a"/"b" suffix, so the same
        // names are used in several blocks and only the target button differs.
        if (!list[9].IsLock)
        {
            sp10.spriteName = "suo";
            btn10.normalSprite = "01kanpeilaa";
        }
        else
        {
            if (list[9].IsPass)
            {
                sp10.spriteName = "duigou";
                btn10.normalSprite = "01kanpeilaa";
            }
            else
            {
                btn10.normalSprite = "01kanpeilab";
                sp10.enabled = false;
            }
        }

        if (!list[10].IsLock)
        {
            sp11.spriteName = "suo";
            btn11.normalSprite = "02niukaa";
        }
        else
        {
            if (list[10].IsPass)
            {
                sp11.spriteName = "duigou";
                btn11.normalSprite = "02niukaa";
            }
            else
            {
                btn11.normalSprite = "02niukab";
                sp11.enabled = false;
            }
        }

        if (!list[11].IsLock)
        {
            sp12.spriteName = "suo";
            btn12.normalSprite = "03a";
        }
        else
        {
            if (list[11].IsPass)
            {
                sp12.spriteName = "duigou";
                btn12.normalSprite = "03a";
            }
            else
            {
                btn12.normalSprite = "03b";
                sp12.enabled = false;
            }
        }

        if (!list[12].IsLock)
        {
            sp13.spriteName = "suo";
            btn13.normalSprite = "04a";
        }
        else
        {
            if (list[12].IsPass)
            {
                sp13.spriteName = "duigou";
                btn13.normalSprite = "04a";
            }
            else
            {
                btn13.normalSprite = "04b";
                sp13.enabled = false;
            }
        }

        if (!list[13].IsLock)
        {
            sp14.spriteName = "suo";
            btn14.normalSprite = "05a";
        }
        else
        {
            if (list[13].IsPass)
            {
                sp14.spriteName = "duigou";
                btn14.normalSprite = "05a";
            }
            else
            {
                btn14.normalSprite = "05b";
                sp14.enabled = false;
            }
        }

        if (!list[14].IsLock)
        {
            sp15.spriteName = "suo";
            btn15.normalSprite = "06a";
        }
        else
        {
            if (list[14].IsPass)
            {
                sp15.spriteName = "duigou";
                btn15.normalSprite = "06a";
            }
            else
            {
                btn15.normalSprite = "06b";
                sp15.enabled = false;
            }
        }

        if (!list[15].IsLock)
        {
            sp16.spriteName = "suo";
            btn16.normalSprite = "07a";
        }
        else
        {
            if (list[15].IsPass)
            {
                sp16.spriteName = "duigou";
                btn16.normalSprite = "07a";
            }
            else
            {
                btn16.normalSprite = "07b";
                sp16.enabled = false;
            }
        }

        if (!list[16].IsLock)
        {
            sp17.spriteName = "suo";
            btn17.normalSprite = "08a";
        }
        else
        {
            if (list[16].IsPass)
            {
                sp17.spriteName = "duigou";
                btn17.normalSprite = "08a";
            }
            else
            {
                btn17.normalSprite = "08b";
                sp17.enabled = false;
            }
        }

        if (!list[17].IsLock)
        {
            sp18.spriteName = "suo";
            btn18.normalSprite = "09a";
        }
        else
        {
            if (list[17].IsPass)
            {
                sp18.spriteName = "duigou";
                btn18.normalSprite = "09a";
            }
            else
            {
                btn18.normalSprite = "09b";
                sp18.enabled = false;
            }
        }

        if (!list[18].IsLock)
        {
            sp19.spriteName = "suo";
            btn19.normalSprite = "10a";
        }
        else
        {
            if (list[18].IsPass)
            {
                sp19.spriteName = "duigou";
                btn19.normalSprite = "10a";
            }
            else
            {
                btn19.normalSprite = "10b";
                sp19.enabled = false;
            }
        }

        // Entries 19–28 are painted only when the list holds more than 19 entries.
        if (list.Count <= 19) { return; }

        // The third, fourth and fifth blocks all use the sprite names "01a" to "10b" in the same
        // order.
        if (!list[19].IsLock)
        {
            sp20.spriteName = "suo";
            btn20.normalSprite = "01a";
        }
        else
        {
            if (list[19].IsPass)
            {
                sp20.spriteName = "duigou";
                btn20.normalSprite = "01a";
            }
            else
            {
                btn20.normalSprite = "01b";
                sp20.enabled = false;
            }
        }

        if (!list[20].IsLock)
        {
            sp21.spriteName = "suo";
            btn21.normalSprite = "02a";
        }
        else
        {
            if (list[20].IsPass)
            {
                sp21.spriteName = "duigou";
                btn21.normalSprite = "02a";
            }
            else
            {
                btn21.normalSprite = "02b";
                sp21.enabled = false;
            }
        }


        if (!list[20].IsLock)
        {
            sp21.spriteName = "suo";
            btn21.normalSprite = "02a";
        }
        else
        {
            if (list[20].IsPass)
            {
                sp21.spriteName = "duigou";
                btn21.normalSprite = "02a";
            }
            else
            {
                btn21.normalSprite = "02b";
                sp21.enabled = false;
            }
        }

        if (!list[21].IsLock)
        {
            sp22.spriteName = "suo";
            btn22.normalSprite = "03a";
        }
        else
        {
            if (list[21].IsPass)
            {
                sp22.spriteName = "duigou";
                btn22.normalSprite = "03a";
            }
            else
            {
                btn22.normalSprite = "03b";
                sp22.enabled = false;
            }
        }

        if (!list[22].IsLock)
        {
            sp23.spriteName = "suo";
            btn23.normalSprite = "04a";
        }
        else
        {
            if (list[22].IsPass)
            {
                sp23.spriteName = "duigou";
                btn23.normalSprite = "04a";
            }
            else
            {
                btn23.normalSprite = "04b";
                sp23.enabled = false;
            }
        }

        if (!list[23].IsLock)
        {
            sp24.spriteName = "suo";
            btn24.normalSprite = "05a";
        }
        else
        {
            if (list[23].IsPass)
            {
                sp24.spriteName = "duigou";
                btn24.normalSprite = "05a";
            }
            else
            {
                btn24.normalSprite = "05b";
                sp24.enabled = false;
            }
        }

        if (!list[24].IsLock)
        {
            sp25.spriteName = "suo";
            btn25.normalSprite = "06a";
        }
        else
        {
            if (list[24].IsPass)
            {
                sp25.spriteName = "duigou";
                btn25.normalSprite = "06a";
            }
            else
            {
                btn25.normalSprite = "06b";
                sp25.enabled = false;
            }
        }

        if (!list[25].IsLock)
        {
            sp26.spriteName = "suo";
            btn26.normalSprite = "07a";
        }
        else
        {
            if (list[25].IsPass)
            {
                sp26.spriteName = "duigou";
                btn26.normalSprite = "07a";
            }
            else
            {
                btn26.normalSprite = "07b";
                sp26.enabled = false;
            }
        }

        if (!list[26].IsLock)
        {
            sp27.spriteName = "suo";
            btn27.normalSprite = "08a";
        }
        else
        {
            if (list[26].IsPass)
            {
                sp27.spriteName = "duigou";
                btn27.normalSprite = "08a";
            }
            else
            {
                btn27.normalSprite = "08b";
                sp27.enabled = false;
            }
        }

        if (!list[27].IsLock)
        {
            sp28.spriteName = "suo";
            btn28.normalSprite = "09a";
        }
        else
        {
            if (list[27].IsPass)
            {
                sp28.spriteName = "duigou";
                btn28.normalSprite = "09a";
            }
            else
            {
                btn28.normalSprite = "09b";
                sp28.enabled = false;
            }
        }

        if (!list[28].IsLock)
        {
            sp29.spriteName = "suo";
            btn29.normalSprite = "10a";
        }
        else
        {
            if (list[28].IsPass)
            {
                sp29.spriteName = "duigou";
                btn29.normalSprite = "10a";
            }
            else
            {
                btn29.normalSprite = "10b";
                sp29.enabled = false;
            }
        }

        // Entries 29–38 are painted only when the list holds more than 29 entries.
        if (list.Count <= 29) { return; }

        if (!list[29].IsLock)
        {
            sp30.spriteName = "suo";
            btn30.normalSprite = "01a";
        }
        else
        {
            if (list[29].IsPass)
            {
                sp30.spriteName = "duigou";
                btn30.normalSprite = "01a";
            }
            else
            {
                btn30.normalSprite = "01b";
                sp30.enabled = false;
            }
        }

        if (!list[30].IsLock)
        {
            sp31.spriteName = "suo";
            btn31.normalSprite = "02a";
        }
        else
        {
            if (list[30].IsPass)
            {
                sp31.spriteName = "duigou";
                btn31.normalSprite = "02a";
            }
            else
            {
                btn31.normalSprite = "02b";
                sp31.enabled = false;
            }
        }



        if (!list[31].IsLock)
        {
            sp32.spriteName = "suo";
            btn32.normalSprite = "03a";
        }
        else
        {
            if (list[31].IsPass)
            {
                sp32.spriteName = "duigou";
                btn32.normalSprite = "03a";
            }
            else
            {
                btn32.normalSprite = "03b";
                sp32.enabled = false;
            }
        }

        if (!list[32].IsLock)
        {
            sp33.spriteName = "suo";
            btn33.normalSprite = "04a";
        }
        else
        {
            if (list[32].IsPass)
            {
                sp33.spriteName = "duigou";
                btn33.normalSprite = "04a";
            }
            else
            {
                btn33.normalSprite = "04b";
                sp33.enabled = false;
            }
        }

        if (!list[33].IsLock)
        {
            sp34.spriteName = "suo";
            btn34.normalSprite = "05a";
        }
        else
        {
            if (list[33].IsPass)
            {
                sp34.spriteName = "duigou";
                btn34.normalSprite = "05a";
            }
            else
            {
                btn34.normalSprite = "05b";
                sp34.enabled = false;
            }
        }

        if (!list[34].IsLock)
        {
            sp35.spriteName = "suo";
            btn35.normalSprite = "06a";
        }
        else
        {
            if (list[34].IsPass)
            {
                sp35.spriteName = "duigou";
                btn35.normalSprite = "06a";
            }
            else
            {
                btn35.normalSprite = "06b";
                sp35.enabled = false;
            }
        }

        if (!list[35].IsLock)
        {
            sp36.spriteName = "suo";
            btn36.normalSprite = "07a";
        }
        else
        {
            if (list[35].IsPass)
            {
                sp36.spriteName = "duigou";
                btn36.normalSprite = "07a";
            }
            else
            {
                btn36.normalSprite = "07b";
                sp36.enabled = false;
            }
        }

        if (!list[36].IsLock)
        {
            sp37.spriteName = "suo";
            btn37.normalSprite = "08a";
        }
        else
        {
            if (list[36].IsPass)
            {
                sp37.spriteName = "duigou";
                btn37.normalSprite = "08a";
            }
            else
            {
                btn37.normalSprite = "08b";
                sp37.enabled = false;
            }
        }

        if (!list[37].IsLock)
        {
            sp38.spriteName = "suo";
            btn38.normalSprite = "09a";
        }
        else
        {
            if (list[37].IsPass)
            {
                sp38.spriteName = "duigou";
                btn38.normalSprite = "09a";
            }
            else
            {
                btn38.normalSprite = "09b";
                sp38.enabled = false;
            }
        }

        if (!list[38].IsLock)
        {
            sp39.spriteName = "suo";
            btn39.normalSprite = "10a";
        }
        else
        {
            if (list[38].IsPass)
            {
                sp39.spriteName = "duigou";
                btn39.normalSprite = "10a";
            }
            else
            {
                btn39.normalSprite = "10b";
                sp39.enabled = false;
            }
        }

        // Entries 39–48 are painted only when the list holds more than 39 entries; no entry beyond
        // index 48 is read.
        if (list.Count <= 39) { return; }

        if (!list[39].IsLock)
        {
            sp40.spriteName = "suo";
            btn40.normalSprite = "01a";
        }
        else
        {
            if (list[39].IsPass)
            {
                sp40.spriteName = "duigou";
                btn40.normalSprite = "01a";
            }
            else
            {
                btn40.normalSprite = "01b";
                sp40.enabled = false;
            }
        }

        if (!list[40].IsLock)
        {
            sp41.spriteName = "suo";
            btn41.normalSprite = "02a";
        }
        else
        {
            if (list[40].IsPass)
            {
                sp41.spriteName = "duigou";
                btn41.normalSprite = "02a";
            }
            else
            {
                btn41.normalSprite = "02b";
                sp41.enabled = false;
            }
        }

        if (!list[41].IsLock)
        {
            sp42.spriteName = "suo";
            btn42.normalSprite = "03a";
        }
        else
        {
            if (list[41].IsPass)
            {
                sp42.spriteName = "duigou";
                btn42.normalSprite = "03a";
            }
            else
            {
                btn42.normalSprite = "03b";
                sp42.enabled = false;
            }
        }

        if (!list[42].IsLock)
        {
            sp43.spriteName = "suo";
            btn43.normalSprite = "04a";
        }
        else
        {
            if (list[42].IsPass)
            {
                sp43.spriteName = "duigou";
                btn43.normalSprite = "04a";
            }
            else
            {
                btn43.normalSprite = "04b";
                sp43.enabled = false;
            }
        }

        if (!list[43].IsLock)
        {
            sp44.spriteName = "suo";
            btn44.normalSprite = "05a";
        }
        else
        {
            if (list[43].IsPass)
            {
                sp44.spriteName = "duigou";
                btn44.normalSprite = "05a";
            }
            else
            {
                btn44.normalSprite = "05b";
                sp44.enabled = false;
            }
        }

        if (!list[44].IsLock)
        {
            sp45.spriteName = "suo";
            btn45.normalSprite = "06a";
        }
        else
        {
            if (list[44].IsPass)
            {
                sp45.spriteName = "duigou";
                btn45.normalSprite = "06a";
            }
            else
            {
                btn45.normalSprite = "06b";
                sp45.enabled = false;
            }
        }

        if (!list[45].IsLock)
        {
            sp46.spriteName = "suo";
            btn46.normalSprite = "07a";
        }
        else
        {
            if (list[45].IsPass)
            {
                sp46.spriteName = "duigou";
                btn46.normalSprite = "07a";
            }
            else
            {
                btn46.normalSprite = "07b";
                sp46.enabled = false;
            }
        }

        if (!list[46].IsLock)
        {
            sp47.spriteName = "suo";
            btn47.normalSprite = "08a";
        }
        else
        {
            if (list[46].IsPass)
            {
                sp47.spriteName = "duigou";
                btn47.normalSprite = "08a";
            }
            else
            {
                btn47.normalSprite = "08b";
                sp47.enabled = false;
            }
        }

        if (!list[47].IsLock)
        {
            sp48.spriteName = "suo";
            btn48.normalSprite = "09a";
        }
        else
        {
            if (list[47].IsPass)
            {
                sp48.spriteName = "duigou";
                btn48.normalSprite = "09a";
            }
            else
            {
                btn48.normalSprite = "09b";
                sp48.enabled = false;
            }
        }

        if (!list[48].IsLock)
        {
            sp49.spriteName = "suo";
            btn49.normalSprite = "10a";
        }
        else
        {
            if (list[48].IsPass)
            {
                sp49.spriteName = "duigou";
                btn49.normalSprite = "10a";
            }
            else
            {
                btn49.normalSprite = "10b";
                sp49.enabled = false;
            }
        }
    }
    private void SetCountryIndex()
    {
    }

    /// <summary>
    /// Handles a stage click, given the clicked continent object and stage object, and decides
    /// everything from their GameObject names. The first switch maps the continent name to a level
    /// from 1 to 5; the second maps the stage name to an in-block index (setIndexMarkId), a display
    /// name (setStand) and a global list index (setIsOver). A name matching no case leaves the
    /// earlier model value for that part in place, and the lock check below then uses whatever
    /// global index the model holds.
    /// </summary>
    public void OnClick(GameObject Level, GameObject MarkId)
    {
        print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
        switch (Level.name)
        {
            case "yazhou":
                TourGameModel.getInstance().setIndexLevel(1);
                print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
                break;
            case "dayangzhou":
                TourGameModel.getInstance().setIndexLevel(2);
                print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
                break;
            case "nanmeizhou":
                TourGameModel.getInstance().setIndexLevel(3);
                print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
                break;
            case "ouzhou":
                TourGameModel.getInstance().setIndexLevel(4);
                print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
                break;
            case "beimeizhou":
                TourGameModel.getInstance().setIndexLevel(5);
                print(" huan " + Level.name + " " + MarkId.name + "  MarkId");
                break;
            default:
                break;
        }
        print(TourGameModel.getInstance().getIndexLevel() + " 0000");
        // Example: a click on "moxigecheng" stores in-block index 0 and global index 39, so the
        // check below reads list[39] and list[38].
        switch (MarkId.name)
        {
            case "shanghai":
                TourGameModel.getInstance().setIndexMarkId(0);
                TourGameModel.getInstance().setStand("上海站");
                TourGameModel.getInstance().setIsOver(0);
                break;
            case "beijing":
                TourGameModel.getInstance().setIndexMarkId(1);
                TourGameModel.getInstance().setStand("北京站");
                TourGameModel.getInstance().setIsOver(1);
                break;
            case "xianggang":
                TourGameModel.getInstance().setIndexMarkId(2);
                TourGameModel.getInstance().setStand("香港站");
                TourGameModel.getInstance().setIsOver(2);
                break;
            case "taiwan":
                TourGameModel.getInstance().setIndexMarkId(3);
                TourGameModel.getInstance().setStand("台湾站");
                TourGameModel.getInstance().setIsOver(3);
                break;
            case "shouer":
                TourGameModel.getInstance().setIndexMarkId(4);
                TourGameModel.getInstance().setStand("首尔站");
                TourGameModel.getInstance().setIsOver(4);
                break;
            case "dongjing":
                TourGameModel.getInstance().setIndexMarkId(5);
                TourGameModel.getInstance().setStand("东京站");
                TourGameModel.getInstance().setIsOver(5);
                break;
            case "mangu":
                TourGameModel.getInstance().setIndexMarkId(6);
                TourGameModel.getInstance().setStand("曼谷站");
                TourGameModel.getInstance().setIsOver(6);
                break;
            case "jilongpo":
                TourGameModel.getInstance().setIndexMarkId(7);
                TourGameModel.getInstance().setStand("吉隆坡站");
                TourGameModel.getInstance().setIsOver(7);
                break;
            case "dibai":
                TourGameModel.getInstance().setIndexMarkId(8);
                TourGameModel.getInstance().setStand("迪拜站");
                TourGameModel.getInstance().setIsOver(8);
                break;
            // The in-block index restarts at 0 here and at each later block start, while the
            // global index keeps counting up by one.
            case "kanpeila":
                TourGameModel.getInstance().setIndexMarkId(0);
                TourGameModel.getInstance().setStand("堪培拉站");
                TourGameModel.getInstance().setIsOver(9);
                break;
            case "niukasier":
                TourGameModel.getInstance().setIndexMarkId(1);
                TourGameModel.getInstance().setStand("纽卡斯尔站");
                TourGameModel.getInstance().setIsOver(10);
                break;
            case "huilingdun":
                TourGameModel.getInstance().setIndexMarkId(2);
                TourGameModel.getInstance().setStand("惠灵顿站");
                TourGameModel.getInstance().setIsOver(11);
                break;
            case "huangjinhaian":
                TourGameModel.getInstance().setIndexMarkId(3);
                TourGameModel.getInstance().setStand("黄金海岸站");
                TourGameModel.getInstance().setIsOver(12);
                break;
            case "adelaide":
                TourGameModel.getInstance().setIndexMarkId(4);
                TourGameModel.getInstance().setStand("阿德莱德站");
                TourGameModel.getInstance().setIsOver(13);
                break;
            case "aokelan":
                TourGameModel.getInstance().setIndexMarkId(5);
                TourGameModel.getInstance().setStand("奥克兰站");
                TourGameModel.getInstance().setIsOver(14);
                break;
            case "posi":
                TourGameModel.getInstance().setIndexMarkId(6);
                TourGameModel.getInstance().setStand("珀斯站");
                TourGameModel.getInstance().setIsOver(15);
                break;
            case "bulisiban":
                TourGameModel.getInstance().setIndexMarkId(7);
                TourGameModel.getInstance().setStand("布里斯班站");
                TourGameModel.getInstance().setIsOver(16);
                break;
            case "moerben":
                TourGameModel.getInstance().setIndexMarkId(8);
                TourGameModel.getInstance().setStand("墨尔本站");
                TourGameModel.getInstance().setIsOver(17);
                break;
            case "xini":
                TourGameModel.getInstance().setIndexMarkId(9);
                TourGameModel.getInstance().setStand("悉尼站");
                TourGameModel.getInstance().setIsOver(18);
                break;
            case "maidelin":
                TourGameModel.getInstance().setIndexMarkId(0);
                TourGameModel.getInstance().setStand("麦德林站");
                TourGameModel.getInstance().setIsOver(19);
                break;
            case "yasongshen":
                TourGameModel.getInstance().setIndexMarkId(1);
                TourGameModel.getInstance().setStand("亚松森站");
                TourGameModel.getInstance().setIsOver(20);
                break;
            case "shengdiyage":
                TourGameModel.getInstance().setIndexMarkId(2);
                TourGameModel.getInstance().setStand("圣地亚哥站");
                TourGameModel.getInstance().setIsOver(21);
                break;
            case "jiduo":
                TourGameModel.getInstance().setIndexMarkId(3);
                TourGameModel.getInstance().setStand("基多站");
                TourGameModel.getInstance().setIsOver(22);
                break;
            case "sukelei":
                TourGameModel.getInstance().setIndexMarkId(4);
                TourGameModel.getInstance().setStand("苏克雷站");
                TourGameModel.getInstance().setIsOver(23);
                break;
            case "shengluyisi":
                TourGameModel.getInstance().setIndexMarkId(5);
                TourGameModel.getInstance().setStand("圣路易斯站");
                TourGameModel.getInstance().setIsOver(24);
                break;
            case "buyineisiaili":
                TourGameModel.getInstance().setIndexMarkId(6);
                TourGameModel.getInstance().setStand("布宜诺斯艾利斯站");
                TourGameModel.getInstance().setIsOver(25);
                break;
            case "saerwaduo":
                TourGameModel.getInstance().setIndexMarkId(7);
                TourGameModel.getInstance().setStand("萨尔瓦多站");
                TourGameModel.getInstance().setIsOver(26);
                break;
            case "shengbaoluo":
                TourGameModel.getInstance().setIndexMarkId(8);
                TourGameModel.getInstance().setStand("圣保罗站");
                TourGameModel.getInstance().setIsOver(27);
                break;
            case "liyueneirelu":
                TourGameModel.getInstance().setIndexMarkId(9);
                TourGameModel.getInstance().setStand("里约内热卢站");
                TourGameModel.getInstance().setIsOver(28);
                break;
            case "mosike":
                TourGameModel.getInstance().setIndexMarkId(0);
                TourGameModel.getInstance().setStand("莫斯科站");
                TourGameModel.getInstance().setIsOver(29);
                break;
            case "lundun":
                TourGameModel.getInstance().setIndexMarkId(1);
                TourGameModel.getInstance().setStand("伦敦站");
                TourGameModel.getInstance().setIsOver(30);
                break;
            case "milan":
                TourGameModel.getInstance().setIndexMarkId(2);
                TourGameModel.getInstance().setStand("米兰站");
                TourGameModel.getInstance().setIsOver(31);
                break;
            case "boli":
                TourGameModel.getInstance().setIndexMarkId(3);
                TourGameModel.getInstance().setStand("柏林站");
                TourGameModel.getInstance().setIsOver(32);
                break;
            case "madeli":
                TourGameModel.getInstance().setIndexMarkId(4);
                TourGameModel.getInstance().setStand("马德里站");
                TourGameModel.getInstance().setIsOver(33);
                break;
            case "luoma":
                TourGameModel.getInstance().setIndexMarkId(5);
                TourGameModel.getInstance().setStand("罗马站");
                TourGameModel.getInstance().setIsOver(34);
                break;
            case "mancesite":
                TourGameModel.getInstance().setIndexMarkId(6);
                TourGameModel.getInstance().setStand("曼切斯特站");
                TourGameModel.getInstance().setIsOver(35);
                break;
            case "bali":
                TourGameModel.getInstance().setIndexMarkId(7);
                TourGameModel.getInstance().setStand("巴黎站");
                TourGameModel.getInstance().setIsOver(36);
                break;
            case "munihei":
                TourGameModel.getInstance().setIndexMarkId(8);
                TourGameModel.getInstance().setStand("慕尼黑站");
                TourGameModel.getInstance().setIsOver(37);
                break;
            case "basailuonai":
                TourGameModel.getInstance().setIndexMarkId(9);
                TourGameModel.getInstance().setStand("巴塞罗那站");
                TourGameModel.getInstance().setIsOver(38);
                break;
            case "moxigecheng":
                TourGameModel.getInstance().setIndexMarkId(0);
                TourGameModel.getInstance().setStand("墨西哥城站");
                TourGameModel.getInstance().setIsOver(39);
                break;
            case "hawana":
                TourGameModel.getInstance().setIndexMarkId(1);
                TourGameModel.getInstance().setStand("哈瓦那站");
                TourGameModel.getInstance().setIsOver(40);
                break;
            case "weidinala":
                TourGameModel.getInstance().setIndexMarkId(2);
                TourGameModel.getInstance().setStand("危地马拉站");
                TourGameModel.getInstance().setIsOver(41);
                break;
            case "mengtelier":
                TourGameModel.getInstance().setIndexMarkId(3);
                TourGameModel.getInstance().setStand("蒙特利尔站");
                TourGameModel.getInstance().setIsOver(42);
                break;
            case "feicheng":
                TourGameModel.getInstance().setIndexMarkId(4);
                TourGameModel.getInstance().setStand("费城站");
                TourGameModel.getInstance().setIsOver(43);
                break;
            case "bosidun":
                TourGameModel.getInstance().setIndexMarkId(5);
                TourGameModel.getInstance().setStand("波士顿站");
                TourGameModel.getInstance().setIsOver(44);
                break;
            case "zhijiage":
                TourGameModel.getInstance().setIndexMarkId(6);
                TourGameModel.getInstance().setStand("芝加哥站");
                TourGameModel.getInstance().setIsOver(45);
                break;
            case "xiusidun":
                TourGameModel.getInstance().setIndexMarkId(7);
                TourGameModel.getInstance().setStand("休斯敦站");
                TourGameModel.getInstance().setIsOver(46);
                break;
            case "niuyue":
                TourGameModel.getInstance().setIndexMarkId(8);
                TourGameModel.getInstance().setStand("纽约站");
                TourGameModel.getInstance().setIsOver(47);
                break;
            case "luoshanji":
                TourGameModel.getInstance().setIndexMarkId(9);
                TourGameModel.getInstance().setStand("洛杉矶站");
                TourGameModel.getInstance().setIsOver(48);
                break;
            default:
                break;
        }

        // The list is read after the switches so the global index just stored picks the entry.
        List<UserTourcourseEntity> list = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
        // An entry whose IsLock is false cannot be opened directly; it can be bought only when the
        // entry before it in the global list has IsLock true. Because this uses the global index,
        // the first stage of a block depends on the last stage of the previous block.
        if (!list[TourGameModel.getInstance().getIsOver()].IsLock)
        {
            // The OK/Cancel message runs onBuyLocalOpenGame on OK; the model values set above are
            // what that handler reads.
            if (list[TourGameModel.getInstance().getIsOver() - 1].IsLock)
            {
                Message.Instance.ShowMessage(Ui, "是否花费金币购买此关卡?", EnumMessageButtons.OKCancel, onBuyLocalOpenGame, null);
            }
            else
            {
                // Shown with no handler, so nothing changes and the stage stays as it is.
                Message.Instance.ShowMessage(Ui, "对不起，上一关还没有解锁！", null, null);

            }

        }
        else
        {
            // Entries with IsLock true open at once; the chosen stage reaches the match view
            // through the values stored in TourGameModel.
            onOpenGame(TourGameModel.getInstance().getIndexLevel(), TourGameModel.getInstance().getIndexMarkId());

        }
    }

    //点击购买本关是否跳到购买界面
    private void GoToMallHandle()
    {

        // The open message is closed first so the shop does not open beneath it.
        Message.Instance.CloseMessage();
        PlayerInfoView.GetInstance().OnShopClick();
    }
    //选择是可通过
    private void onBuyLocalOpenGame()
    {
        // The price is five coins per position in the global list: global index 9 costs (9 + 1) ×
        // 5 = 50 coins, index 48 costs 245. A balance equal to the price is enough.
        if (PlayerInfoModel.getInstance().getMyCoin() <
            (TourGameModel.getInstance().getIsOver() + 1) * 5)
        {
            // When the balance is short no coins are taken, and the message's handler is
            // GoToMallHandle.
            Message.Instance.ShowMessage(Ui, "金币不足请去充值", GoToMallHandle, null);
        }
        else
        {
            // Coins are deducted in PlayerInfoModel first; SendMessage then calls any OnShowCoin
            // method on the player object's components so the display reads the new balance.
            PlayerInfoModel.getInstance().setMyCoin(PlayerInfoModel.getInstance().getMyCoin() -
           (TourGameModel.getInstance().getIsOver() + 1) * 5);
            player.SendMessage("OnShowCoin");

            Message.Instance.CloseMessage();
            // Builds a fresh copy of every course entry for saving. The one entry matching the
            // selected level and stage has IsLock set to true on the model's own list object
            // before copying, so both the current list and the copy carry the change.
            List<UserTourcourseEntity> list = TourGameModel.getInstance().getUserTourcourseEntityInfoList();
            List<UserTourcourseEntity> userCousrList = new List<UserTourcourseEntity>();
            for (int i = 0; i < list.Count; i++)
            {
                    UserTourcourseEntity ch = new UserTourcourseEntity();
                // Level 1 matches the entry whose MarkId equals the in-block index plus one, while
                // other levels match MarkId equal to the index itself. Example: level 1 with index
                // 0 flags the entry whose MarkId is 1; level 2 with index 0 flags the entry whose
                // MarkId is 0.
                if (TourGameModel.getInstance().getIndexLevel() != 1)
                {
                    
                    if (TourGameModel.getInstance().getIndexLevel() == list[i].Levels
                        && list[i].MarkId == TourGameModel.getInstance().getIndexMarkId())
                    {

                        ch.Idx = list[i].Idx;
                        // Setting IsLock true is what lets OnClick open this stage directly on the
                        // next click.
                        list[i].IsLock = true;
                        ch.IsLock = list[i].IsLock;
                        ch.IsPass = list[i].IsPass;
                        ch.Levels = list[i].Levels;
                        ch.MarkId = list[i].MarkId;
                        ch.MarkSchedule = list[i].MarkSchedule;
                        ch.ResetNumber = list[i].ResetNumber;
                        ch.UpdateTime = list[i].UpdateTime;
                    }
                    else
                    {
                        ch.Idx = list[i].Idx;
                        ch.IsLock = list[i].IsLock;
                        ch.IsPass = list[i].IsPass;
                        ch.Levels = list[i].Levels;
                        ch.MarkId = list[i].MarkId;
                        ch.MarkSchedule = list[i].MarkSchedule;
                        ch.ResetNumber = list[i].ResetNumber;
                        ch.UpdateTime = list[i].UpdateTime;
                    }
                            userCousrList.Add(ch);
                }
                else
                {
                    // Level 1 branch: same copy, with the plus-one MarkId match described above.
                    if (TourGameModel.getInstance().getIndexLevel() == list[i].Levels
                        && list[i].MarkId == TourGameModel.getInstance().getIndexMarkId() + 1)
                    {
                        ch.Idx = list[i].Idx;
                        list[i].IsLock = true;
                        ch.IsLock = list[i].IsLock;
                        ch.IsPass = list[i].IsPass;
                        ch.Levels = list[i].Levels;
                        ch.MarkId = list[i].MarkId;
                        ch.MarkSchedule = list[i].MarkSchedule;
                        ch.ResetNumber = list[i].ResetNumber;
                        ch.UpdateTime = list[i].UpdateTime;
                    }
                    else
                    {
                        ch.Idx = list[i].Idx;
                        ch.IsLock = list[i].IsLock;
                        ch.IsPass = list[i].IsPass;
                        ch.Levels = list[i].Levels;
                        ch.MarkId = list[i].MarkId;
                        ch.MarkSchedule = list[i].MarkSchedule;
                        ch.ResetNumber = list[i].ResetNumber;
                        ch.UpdateTime = list[i].UpdateTime;
                    }
                    userCousrList.Add(ch);
                }

            }
            // Packs the copied list and a new UserTourEntityInfo into the GetTourInfoResponseList
            // shape written to UserTourConfig.json.
            GetTourInfoResponseList CourseInfo = new GetTourInfoResponseList();
            CourseInfo.CourseList = userCousrList;
            // Incremented before it is stored, so the first purchase after a fresh load of a file
            // holding 0 saves 1.
            BuyNumber++;
            System.DateTime currentDateTime = System.DateTime.Now;
            UserTourEntityInfo userInfo = new UserTourEntityInfo();
            userInfo.BuyNumber = BuyNumber;
            userInfo.ChallengeNumber = TourGameModel.getInstance().getSurplusChallengeStrengLetf();
            userInfo.CourseInfo = string.Empty;
            // DateTime.Now already has Local kind, so ToLocalTime returns the same value and both
            // stored times are the same instant.
            userInfo.LastDeductTime = currentDateTime.ToLocalTime();
            userInfo.Levels = TourGameModel.getInstance().getIndexLevel();
            userInfo.MarkId = TourGameModel.getInstance().getIndexMarkId();
            userInfo.UpdateTime = currentDateTime.ToLocalTime();
            CourseInfo.UserInfo = userInfo;
            string result = LitJson.JsonMapper.ToJson(CourseInfo);
            // The model gets the new list before repainting so OnShowGameInfo shows the bought
            // stage; the file is written last, to the _xmlPath location Start checks first.
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(userCousrList);
            OnShowGameInfo();
            ConfigHelper.CreatFile(ConfigHelper._xmlPath, "UserTourConfig.json", result);
        }
    }
    //进入游戏
    private void onOpenGame(int level, int markid)
    {
        // Switching objects is all this does; the match view reads the selected stage from
        // TourGameModel, and deactivating this object triggers OnDisable's tween restart.
        match.SetActive(true);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Server callback: on success stores the championship status and course list in
    /// ChampionshipModel, logs the course details and switches to the match view; any other code
    /// does nothing.
    /// </summary>
    private void GetManagerCallback(GetTrophyUserResponse manager)
    {
        if (manager.Code == (int)RTCode.SUCCESS)
        {
            ChampionshipModel.getInstance().setChampionshipStatu(manager.Status);
            if (manager.MyCourse != null)
            {
                UnityEngine.MonoBehaviour.print(manager.MyCourse + "   " + manager.MyCourse.Count);
                // Each check logs only the last entry for lists of one, two or three courses;
                // longer lists log just the count line above.
                if (manager.MyCourse.Count == 1)
                {
                    UnityEngine.MonoBehaviour.print(manager.MyCourse[0].AwayName + manager.MyCourse[0].WinName);
                }
                if (manager.MyCourse.Count == 2)
                {
                    UnityEngine.MonoBehaviour.print(manager.MyCourse[1].AwayName + manager.MyCourse[1].WinName);
                }
                if (manager.MyCourse.Count == 3)
                {
                    UnityEngine.MonoBehaviour.print(manager.MyCourse[2].AwayName + manager.MyCourse[2].WinName);
                }
            }
            else
            {
                UnityEngine.MonoBehaviour.print("   null");
            }
            // Stored even when MyCourse is null, so the model then holds null.
            ChampionshipModel.CourseList = manager.MyCourse;
            match.SetActive(true);
            gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 金币购买
    /// </summary>
    private void OnBuyOpenGame()
    {
        // Server-side purchase path: sends the level under "l" and the in-block index plus one
        // under "&m" to the "Match"/"lm" URL built by RequestHelper, and passes the typed response
        // to GetLeftCoin.
        RequestParameter param = new RequestParameter();

        param.Add("l", TourGameModel.getInstance().getIndexLevel());
        param.Add("&m", TourGameModel.getInstance().getIndexMarkId() + 1);
        this.RequestCookie<TourLockResponse>(
            RequestHelper.BuildRequestUrl("Match", "lm", param),
            GetLeftCoin, false, true);
    }
    //进入游戏请求金币
    private void GetLeftCoin(TourLockResponse info)
    {
        // On success the balance comes from the response instead of being computed locally, and
        // the course list is replaced by the server's copy; any other code changes nothing.
        if (info.Code == (int)RTCode.SUCCESS)
        {
            // The model is updated before SendMessage so OnShowCoin reads the new balance.
            PlayerInfoModel.getInstance().setMyCoin(info.Coin);
            player.SendMessage("OnShowCoin");
            Message.Instance.CloseMessage();
            // Field-by-field copy of every returned entry, so the model holds new entity objects
            // rather than the response's own.
            List<UserTourcourseEntity> userCousrList = new List<UserTourcourseEntity>();
            for (int i = 0; i < info.CourseList.Count; i++)
            {
                UserTourcourseEntity ch = new UserTourcourseEntity();
                ch.Idx = info.CourseList[i].Idx;
                ch.IsLock = info.CourseList[i].IsLock;
                ch.IsPass = info.CourseList[i].IsPass;
                ch.Levels = info.CourseList[i].Levels;
                ch.MarkId = info.CourseList[i].MarkId;
                ch.MarkSchedule = info.CourseList[i].MarkSchedule;
                ch.ResetNumber = info.CourseList[i].ResetNumber;
                ch.UpdateTime = info.CourseList[i].UpdateTime;
                userCousrList.Add(ch);
            }
            // Replacing the list before OnShowGameInfo makes the repaint reflect the server's lock
            // and pass flags.
            TourGameModel.getInstance().setUserTourcourseEntityInfoList(userCousrList);

            OnShowGameInfo();
        }
    }

    /// <summary>
    /// Maps the scroll view's world x position to a continent band every frame: above −0.15 is 1,
    /// (−2.3, −0.15) is 2, (−4.5, −2.3) is 3, (−6.3, −4.5) is 4, (−9, −6.3) is 5. Example: x = −3.0
    /// falls in (−4.5, −2.3), so continent 3, the label "南美洲", the third marker "dian" and m_Index
    /// 3.
    /// </summary>
    void Update()
    {
        string sss = scrollView.transform.position.x + string.Empty;
        int continent = 0;
        // The bounds are strict on both sides, so a position exactly on −0.15, −2.3, −4.5 or −6.3,
        // or at −9 and below, matches no band and continent stays 0.
        if (scrollView.transform.position.x > -0.15)
        {
            continent = 1;
        }
        else if (scrollView.transform.position.x < -0.15 && scrollView.transform.position.x > -2.3)
        {
            continent = 2;
        }
        else if (scrollView.transform.position.x < -2.3 &&
            scrollView.transform.position.x > -4.5)
        {
            continent = 3;
        }
        else if (scrollView.transform.position.x < -4.5 &&
            scrollView.transform.position.x > -6.3)
        {
            continent = 4;
        }
        else if (scrollView.transform.position.x < -6.3 &&
            scrollView.transform.position.x > -9f)
        {
            continent = 5;
        }
        // Continent 0 falls to default, so the label, markers and m_Index keep the values from the
        // previous frame.
        switch (continent)
        {
            case 1:
                IndexLabel.text = "亚洲";
                spPoint1.spriteName = "dian";
                spPoint2.spriteName = "dian2";
                spPoint3.spriteName = "dian2";
                spPoint4.spriteName = "dian2";
                spPoint5.spriteName = "dian2";
                m_Index = 1;
                break;
            case 2:
               
                IndexLabel.text = "大洋洲";
                spPoint1.spriteName = "dian2";
                spPoint2.spriteName = "dian";
                spPoint3.spriteName = "dian2";
                spPoint4.spriteName = "dian2";
                spPoint5.spriteName = "dian2";
                m_Index = 2;
                break;
            case 3:
             
                IndexLabel.text = "南美洲";
                spPoint1.spriteName = "dian2";
                spPoint2.spriteName = "dian2";
                spPoint3.spriteName = "dian";
                spPoint4.spriteName = "dian2";
                spPoint5.spriteName = "dian2";
                m_Index = 3;
                break;
            case 4:
              
                IndexLabel.text = "欧洲";
                spPoint1.spriteName = "dian2";
                spPoint2.spriteName = "dian2";
                spPoint3.spriteName = "dian2";
                spPoint4.spriteName = "dian";
                spPoint5.spriteName = "dian2";
                m_Index = 4;
                break;
            case 5:
                
                IndexLabel.text = "北美洲";
                spPoint1.spriteName = "dian2";
                spPoint2.spriteName = "dian2";
                spPoint3.spriteName = "dian2";
                spPoint4.spriteName = "dian2";
                spPoint5.spriteName = "dian";
                m_Index = 5;
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Moves one continent left: does nothing at index 1, otherwise decrements m_Index and sets the
    /// scroll bar value for the new index, e.g. going from 3 to 2 sets 0.25.
    /// </summary>
    public void onLeftClick()
    {
        if (m_Index <= 1) { return; }
        print("加加加加 ----");
        m_Index--;
        // After the decrement m_Index is between 1 and 4, which decides the value set.
        switch (m_Index)
        {
            case 1:
                barsp.value = 0f;
                break;
            case 2:

                barsp.value = 0.25f;
                break;
            case 3:
        
                barsp.value = 0.5f;
                break;
            case 4:

                barsp.value = 0.75f;
                break;
            case 5:

                barsp.value = 0f;
                break;
            default:
                break;
        }
        // Logs the scroll position before the view has moved, so it shows the old continent's
        // position.
        print(scrollView.transform.position.x + "   " + m_Index);
    }
    /// <summary>
    /// Moves one continent right: does nothing at index 5, otherwise increments m_Index and sets
    /// the scroll bar to (m_Index − 1) × 0.25, e.g. going from 4 to 5 sets 1.
    /// </summary>
    public void OnRightClick()
    {
        if (m_Index >= 5) { return; }
        m_Index++;
        // After the increment m_Index is between 2 and 5, so the case 1 branch is not reached from
        // here.
        switch (m_Index)
        {
            case 1:
                barsp.value = 0f;
                break;
            case 2:

                barsp.value = 0.25f;
                break;
            case 3:
        
                barsp.value = 0.5f;
                break;
            case 4:

                barsp.value = 0.75f;
                break;
            case 5:

                barsp.value = 1f;
                break;
            default:
                break;
        }
        print(scrollView.transform.position.x + "   " + m_Index);
    }
}
