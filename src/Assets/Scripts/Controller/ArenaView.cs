/*
 * Drives the ladder-arena screen: it shows the player's own rank, win rate and score from
 * PlayerInfoModel, switches between the current and weekly boards, and runs matchmaking. Pressing
 * start sends Match/a and begins a one-second InvokeRepeating poll of PollMessage/a. The first
 * successful poll that carries matches stops the poll, stores the last match's ids in
 * PlayerInfoModel and requests Match/f. When that detail call succeeds, the match and ball data go
 * into PlayerInfoModel and TourGameModel, and scene index 2 is loaded. Board switching toggles
 * paired GameObjects and a rank-index flag in PlayerInfoModel, which onMySelfRankInfo reads to
 * pick which figures to show.
 */
using UnityEngine;
using LitJson;
using Entity.Response;
using Entity.Enum;
using Games.UnityBall.Entity;
using System.Collections.Generic;
using System;

public class ArenaView : BaseScript
{
	/// <summary>
	/// match time
	/// </summary>
	public UILabel matchTimeLabel;
	/// <summary>
	/// 胜率
	/// </summary>
	public UILabel winRateLabel;
	/// <summary>
	/// ArenaScore
	/// </summary>
	public UILabel arenaScoreLabel;
	/// <summary>
	/// rank
	/// </summary>
	public UILabel rankLabel;

 	private float		m_RequireTimer;

	/// <summary>
	/// 匹配按钮
	/// </summary>
	public GameObject startBtn;
	/// <summary>
	/// 取消按钮
	/// </summary>
	public GameObject cancleBtn;
	/// <summary>
	/// 加载图片
	/// </summary>
	public GameObject loadTexture;
	/// <summary>
	/// 转盘
	/// </summary>
	public GameObject loading;
	/// <summary>
	/// 匹配奖励
	/// </summary>
	public GameObject ladderRewardUI;
	/// <summary>
	/// 周版
	/// </summary>
	public GameObject week;
	/// <summary>
	/// The two rank-click handlers always set week and week1 to opposite states.
	/// </summary>
	public GameObject week1;
	/// <summary>
	/// 现版
	/// </summary>
	public GameObject current;
	/// <summary>
	/// onCurrentRankClick shows current and hides current1, and onWeekRankClick does the reverse.
	/// </summary>
	public GameObject current1;

	/// <summary>
	/// Awake and onCurrentRankClick show spRank1, while spRank2 appears only after a successful
	/// weekly response in GetWeekRank.
	/// </summary>
	public GameObject spRank1;
	public GameObject spRank2;
	/// <summary>
	/// 我的信息
	/// </summary>
	public GameObject mySterious;
	/// <summary>
	/// 战绩
	/// </summary>
	public GameObject newPresentOb;
	public GameObject newPresentOb2;
	/// <summary>
	/// 记录ID
	/// </summary>
	private Guid	matchId = Guid.Empty;

	/// <summary>
	/// Sets the starting layout with the current board, the start button shown and cancel hidden;
	/// Start then fills the labels.
	/// </summary>
	void Awake()
	{
		print("arena Awake");
		current1.SetActive (false);
		week.SetActive (false);
		startBtn.SetActive (true);
		cancleBtn.SetActive (false);
		spRank1.SetActive (true);
		spRank2.SetActive (false);
	}

	void OnDisable ()
	{
		// Re-enables the TweenScale, rewinds it to its first frame and plays it again whenever
		// this object is disabled.
		gameObject.GetComponent<TweenScale> ().enabled = true;
		GetComponent<TweenScale>().ResetToBeginning();
		gameObject.GetComponent<TweenScale> ().Play();
	}

	public void onCurrentRankClick()
	{
		// Must precede onMySelfRankInfo, which branches on this index; no request is made because
		// the current figures are already in the model.
		PlayerInfoModel.getInstance ().setCurrentIndexRank (1);
		onMySelfRankInfo ();
		week.SetActive (false);
		week1.SetActive (true);
		current.SetActive (true);
		current1.SetActive (false);
		spRank1.SetActive (true);
		spRank2.SetActive (false);
	}
	/// <summary>
	/// 周榜
	/// </summary>
	public void onWeekRankClick()
	{
		// Index 0 selects the weekly branch of onMySelfRankInfo, but the labels change only once
		// GetWeekRank has stored the weekly figures.
		PlayerInfoModel.getInstance ().setCurrentIndexRank (0);
		RequestParameter param = new RequestParameter();
		param.Add("s", "1");
		param.Add("&e", "100");
		// The tabs below switch at once, before this Match/maxrank reply arrives.
		this.RequestCookie<LadderRankResponse>(RequestHelper.BuildRequestUrl("Match", "maxrank", param), GetWeekRank, false, true);
		current.SetActive (false);
		current1.SetActive (true);
		week1.SetActive (false);
		week.SetActive (true);
	}

	/// <summary>
	/// 获取周总排行榜
	/// </summary>
	/// <param name="response">Response.</param>
	private void GetWeekRank(LadderRankResponse response)
	{
		// On a non-success code nothing is stored, and the labels keep their old values even
		// though the tab has switched.
		if (response.Code == (int)RTCode.SUCCESS)
		{
			List<LadderWeekRankEntity> ladderWeekRankEList = new List<LadderWeekRankEntity>();
			// A null list leaves the weekly data and labels unchanged, and spRank2 stays hidden.
			if(response.List == null)
			{
				return;
			}
			for (int i = 0; i < response.List.Count; i++) 
			{
				LadderWeekRankEntity ladderWeekRankE = new LadderWeekRankEntity();
				ladderWeekRankE.Name = response.List[i].Name;
				ladderWeekRankE.Rank = response.List [i].Rank;
				ladderWeekRankE.Score = response.List [i].Score;
				ladderWeekRankE.WinRate = response.List [i].WinRate;
				ladderWeekRankEList.Add (ladderWeekRankE);
			}
			PlayerInfoModel.getInstance().setLadderWeekRankEList(ladderWeekRankEList);
			// The player's own weekly figures come from MyRank; a rank of -1 later displays as
			// outside the top 1000.
			PlayerInfoModel.getInstance().setMySelfWeekRank(response.MyRank.Rank);
			PlayerInfoModel.getInstance().setMyWinWeekRate(response.MyRank.WinRate);
			PlayerInfoModel.getInstance().setMyArenaWeekScore(response.MyRank.Score);
			spRank1.SetActive(false);
			spRank2.SetActive(true);
			// Index 0 was set in onWeekRankClick, so this refresh reads the weekly values just
			// stored.
			onMySelfRankInfo();
		}
	}
		

	/// <summary>
	/// 排名奖励点击事件
	/// </summary>
	public void onMatchRewardClick()
	{
		RequestParameter param = new RequestParameter();
		// Sends Match/uwp with no parameters; GetRewardResult opens the panel whatever the reply
		// holds.
		this.RequestCookie<RTLadderWeekPrize>(RequestHelper.BuildRequestUrl("Match", "uwp", param), GetRewardResult, false, true);
	}
	/// <summary>
	/// 获取玩家是否有奖励信息
	/// </summary>
	/// <param name="info">Info.</param>
	private void GetRewardResult(RTLadderWeekPrize info)
	{
		List<RTLadderweekprizeEntityLocal> rtLadderWeekPrize = new List<RTLadderweekprizeEntityLocal>();
		// The response code is not checked, and a null list opens ladderRewardUI with null stored
		// as the prize list.
		if(info.List == null)
		{
			PlayerInfoModel.getInstance().setRTLadderWeekPrizeList(null);
			ladderRewardUI.SetActive(true);
			return;
		}
		for (int i = 0; i < info.List.Count; i++) {
			RTLadderweekprizeEntityLocal prizeE = new RTLadderweekprizeEntityLocal();
			prizeE.Idx = info.List[i].Idx;
			prizeE.Rank = info.List[i].Rank;
			rtLadderWeekPrize.Add(prizeE);
		}
		PlayerInfoModel.getInstance().setRTLadderWeekPrizeList(rtLadderWeekPrize);
		ladderRewardUI.SetActive(true);
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		// Fills the labels once from whatever PlayerInfoModel already holds, using whichever rank
		// index it currently has.
		onMySelfRankInfo();
	}

	/// <summary>
	/// 点击事件
	/// </summary>
	public void onStartMatchClick()
	{
		loadTexture.SetActive (true);
		loading.SetActive (true);
		startBtn.SetActive (false);
		// The start button is swapped for cancel before the request, so cancel is available at
		// once.
		cancleBtn.SetActive (true);
		RequestParameter param = new RequestParameter();
		param.Add("t", 1);
		RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "a", param), GetManagerCallback, false, true);
		// Calls onVokeRepeat after 1 second and then every second until CancelInvoke in
		// GetPollMessage or onCandleMatchClick; the Match/a result does not gate it.
		InvokeRepeating ("onVokeRepeat",1,1);
	}
	/// <summary>
	/// 一秒 重复
	/// </summary>
	private void onVokeRepeat()
	{
		print ("1s 更新 请求");
		RequestParameter param = new RequestParameter();
		param.Add("m", 1);
		// Each tick sends a new PollMessage/a request without waiting for the previous reply.
		RequestCookie<PollMessageResponse>(RequestHelper.BuildRequestUrl("PollMessage", "a", param), GetPollMessage, false, true);
	}
	/// <summary>
	/// Raises the candle match click event.
	/// </summary>
	public void onCandleMatchClick()
	{
		loading.SetActive (false);
		loadTexture.SetActive (false);
		startBtn.SetActive (true);
		cancleBtn.SetActive (false);
		m_RequireTimer = 0f;
		// Polling stops locally before Match/b is sent, so no further poll goes out even if that
		// request fails.
		CancelInvoke ("onVokeRepeat");
		RequestParameter param = new RequestParameter();
		param.Add("t", 1);
		RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "b", param), GetCandleManagerCallback, false, true);
	}
	/// <summary>
	/// 排名 信息
	/// </summary>
	private void onMySelfRankInfo()
	{
		matchTimeLabel.text = string.Empty + PlayerInfoModel.getInstance().getMyMatchTime ();
		// Match time is shown for both boards; index 1 reads the current figures, and any other
		// index reads the weekly ones.
		if(PlayerInfoModel.getInstance().getCurrentIndexRank() == 1)
		{
			winRateLabel.text = "胜率:" + PlayerInfoModel.getInstance ().getMyWinRate () + "%";
			arenaScoreLabel.text = "积分:" + PlayerInfoModel.getInstance ().getMyArenaScore ();
			// -1 from the model marks a player outside the list and is shown as after 1000th place
			// instead of a number.
			if (PlayerInfoModel.getInstance ().getMySelfRank () == -1) {
				rankLabel.text = "排名：1000名之后";
			} else {
				rankLabel.text = "排名:" + PlayerInfoModel.getInstance ().getMySelfRank ();
			}
		}
		else
		{
			winRateLabel.text = "胜率:" + PlayerInfoModel.getInstance ().getMyWinWeekRate () + "%";
			arenaScoreLabel.text = "积分:" + PlayerInfoModel.getInstance ().getMyArenaWeekScore ();
			if (PlayerInfoModel.getInstance ().getMySelfWeekRank () == -1) {
				rankLabel.text = "排名：1000名之后";
			} else {
				rankLabel.text = "排名:" + PlayerInfoModel.getInstance ().getMySelfWeekRank ();
			}
		}
	}


	void Update()
	{
	}

	/// <summary>
	/// 回调
	/// </summary>
	/// <param name="manager">Manager.</param>
	private void GetManagerCallback(RTBase manager)
	{
		// Failures are ignored here, and the poll started in onStartMatchClick keeps running.
		if(manager.Code == (int)RTCode.SUCCESS)
		{
			m_RequireTimer = 1f;
		}
	}
	/// <summary>
	/// 取消匹配
	/// </summary>
	/// <param name="manager">Manager.</param>
	private void GetCandleManagerCallback(RTBase manager)
	{
		if(manager.Code == (int)RTCode.SUCCESS)
		{
			// Only logs on success; the idle layout was already restored in onCandleMatchClick.
			print("Code:"+manager.Code);
		}
	}

	/// <summary>
	/// 接收数据
	/// </summary>
	/// <param name="poll">Poll.</param>
	private void GetPollMessage(PollMessageResponse poll)
	{
		print (poll.Code);
		// Empty or failed polls leave the repeating invoke running, so the next tick retries.
		if(poll.Code == (int)RTCode.SUCCESS)
		{
			if(poll.MatchList == null || poll.MatchList.Count == 0)
			{
				m_RequireTimer = 1f;
				return;
			}
			CancelInvoke ("onVokeRepeat");
			// Only the last entry is used; for example, three entries give index 2.
			int index = poll.MatchList.Count - 1;
			PlayerInfoModel.getInstance().setMessageType(poll.MatchList[index].MatchType);
			matchId = poll.MatchList[index].MatchId;
			RequestParameter param = new RequestParameter();
			param.Add("m", matchId);
			PlayerInfoModel.getInstance().setRivalIsBot(poll.MatchList[index].RivalIsBot);
			// Ids are turned into strings by appending an empty string, the same form GetMatchInfo
			// compares HomeUserId against.
			PlayerInfoModel.getInstance().setRivalId(poll.MatchList[index].RivalId+string.Empty);
			PlayerInfoModel.getInstance ().setUserId (poll.MatchList[index].UserId+string.Empty);
			PlayerInfoModel.getInstance().setCurrentMatchId(matchId);
			RequestCookie<GetMatchInfoResponse>(RequestHelper.BuildRequestUrl("Match", "f", param), GetMatchInfo, false, true);
		}
		else
		{
			m_RequireTimer = 1f;
		}
	}
	/// <summary>
	/// 回调
	/// </summary>
	/// <param name="entity">Entity.</param>
	private void GetMatchInfo(GetMatchInfoResponse entity)
	{
		if(entity.Code == (int)RTCode.SUCCESS)
		{
			PlayerInfoModel.getInstance().setAwayUserId(entity.Entity.AwayUserId);
			PlayerInfoModel.getInstance().setHomeUserId(entity.Entity.HomeUserId+string.Empty);
			PlayerInfoModel.getInstance().setMatchEndTime(entity.Entity.EndTime);
			PlayerInfoModel.getInstance().setMatchStatue(entity.Entity.Status);
			PlayerInfoModel.getInstance().setMatchType(entity.Entity.MatchType);
			PlayerInfoModel.getInstance().setMatchStartTime(entity.Entity.StartTime);
			PlayerInfoModel.getInstance().setHomeName(entity.Entity.HomeName);
			PlayerInfoModel.getInstance().setPlayerBallId(entity.Entity.HomeBallId);
			PlayerInfoModel.getInstance().setAwayBallId(entity.Entity.AwayBallId);
			PlayerInfoModel.getInstance().setAwayName(entity.Entity.AwayName);
			// A player whose stored id equals HomeUserId is the home side and gets
			// HomeBallAccurate; for example, "42" equals 42 + "" and picks home, and any other id
			// picks away.
			if(PlayerInfoModel.getInstance().getUserId() == entity.Entity.HomeUserId+string.Empty)
			{
				PlayerInfoModel.getInstance().setPlayerBallAccruacy(entity.Entity.HomeBallAccurate);
			}
			else
			{
				PlayerInfoModel.getInstance().setPlayerBallAccruacy(entity.Entity.AwayBallAccurate);
			}
			// Game type 0 is set before scene index 2 loads; on a non-success reply, this screen
			// stays and polling has already stopped.
			TourGameModel.getInstance().setGameType(0);
			Application.LoadLevel(2);
		}
	}

}
