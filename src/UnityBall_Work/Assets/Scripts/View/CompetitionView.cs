/*
 * Shows a championship bracket and runs matchmaking for it: a successful join request arms a
 * one-second timer, Update turns the expired timer into a PollMessage request, and each empty poll
 * re-arms the timer, so polling repeats about once a second. When a poll returns matches, the last
 * one is fetched with Match/f, its details are copied into PlayerInfoModel and scene 2 is loaded.
 * Cancelling sets the timer to zero, which leaves Update idle.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.UnityBall.Entity;
using System;
using Entity.Response;
using Games.UnityBall.Config;
using Entity.Enum;

public class CompetitionView : BaseScript {
	/// <summary>
	/// Polling countdown: above zero it counts down, and once it crosses below zero Update sends
	/// one poll and parks it at exactly zero, which means idle.
	/// </summary>
	private float m_RequireTimer;
	private Guid matchId=Guid.Empty;
	public UILabel text1;
	public UILabel text2;
	public UILabel text3;
	public GameObject sp;
	public List<UILabel> textList;
	public GameObject Btn1;
	public GameObject Btn2;
	public GameObject loading;
	public GameObject scorlloview;
	public UILabel labelMatch;
	public CompetitionView () {
	}
	void Start () {
		Btn1.SetActive(true);
		Btn2.SetActive (false);
		OnShowInfo ();
	}
	/// <summary>
	/// Championship status 1 to 3 picks the round label (1/8, 1/4, 1/2) and which of text1..text3
	/// gets the player's name; status 4 shows sp instead.
	/// </summary>
	void OnShowInfo(){
		if(ChampionshipModel.getInstance().getChampionshipStatu()==1){
			text1.text=PlayerInfoModel.getInstance().getPlayerName();
			labelMatch.text="1/8";
		}else if (ChampionshipModel.getInstance().getChampionshipStatu()==2){
			labelMatch.text="1/4";
			text2.text=PlayerInfoModel.getInstance().getPlayerName();
		}else if (ChampionshipModel.getInstance().getChampionshipStatu()==3){
			labelMatch.text="1/2";
			text3.text=PlayerInfoModel.getInstance().getPlayerName();
		} else if (ChampionshipModel.getInstance().getChampionshipStatu()==4){
			sp.SetActive(true);
		}
		// textList needs at least 14 labels: 0-7 hold the away/home name pairs of the first four
		// MatchType 1 entries, 8-11 their winners, and 12-13 the winners of the first two
		// MatchType 2 entries; extra entries are ignored, and a null or empty list leaves the
		// labels as they are.
		List<TrophyCourse> listCource = ChampionshipModel.CourseList;
		if (listCource != null&&listCource.Count > 0) {
			List<TrophyCourse> list = listCource.FindAll (r => r.MatchType == 1);
			if(list.Count>=1){
				textList [0].text = list [0].AwayName;
				textList [1].text = list [0].HomeName;
				textList[8].text=list[0].WinName;
			}
			if(list.Count>=2){
				textList [2].text = list [1].AwayName;
				textList [3].text = list [1].HomeName;
				textList[9].text=list[1].WinName;
			}
			if(list.Count>=3){
				textList [4].text = list [2].AwayName;
				textList [5].text = list [2].HomeName;
				textList[10].text=list[2].WinName;
			}
			if(list.Count>=4){
				textList [6].text = list [3].AwayName;
				textList [7].text = list [3].HomeName;
				textList[11].text=list[3].WinName;
			}
			List<TrophyCourse> list2=listCource.FindAll(r=>r.MatchType==2);
			if(list2.Count>=1){
				textList[12].text=list2[0].WinName;
			}
			if(list2.Count>=2){
				textList[13].text=list2[1].WinName;
			}


		}
	}
	/// <summary>
	/// Polling is armed only on a successful reply; the loading panel and swapped buttons stay up
	/// either way.
	/// </summary>
	public void OnChampionshipsClick(){
		loading.SetActive (true);
		Btn1.SetActive(false);
		Btn2.SetActive (true);
		RequestParameter wc=new RequestParameter();
		wc.Add("t",2);
		this.RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match","a",wc),GetManagerCallback);
	}
	void GetManagerCallback(RTBase manager){
		if(manager.Code==(int)RTCode.SUCCESS){
			m_RequireTimer=1f;	
		}
	}
	// Update is called once per frame
	void Update (){
		if(m_RequireTimer>0f){
			m_RequireTimer-=Time.deltaTime;
		}
		if (m_RequireTimer < 0f) {
			m_RequireTimer = 0f;
			RequestParameter wc=new RequestParameter();
			wc.Add("m",2);
			this.RequestCookie<PollMessageResponse>(RequestHelper. BuildRequestUrl("PollMessage", "a", wc),GetPollMessage);
		}
	}
	/// <summary>
	/// Any non-SUCCESS code leaves the timer at zero, which ends polling.
	/// </summary>
	void GetPollMessage(PollMessageResponse poll){
		print (poll.Code);
		if (poll.Code == (int)RTCode.SUCCESS) {
			if(poll.MatchList==null||poll.MatchList.Count==0){
				m_RequireTimer=1f;	
				return;
			}
			// Uses the newest entry, e.g. three matches give index 2.
			int index=poll.MatchList.Count-1;
			matchId=poll.MatchList[index].MatchId;
			PlayerInfoModel.getInstance().setMessageType(poll.MatchList[index].MatchType);
			RequestParameter wc=new RequestParameter();
			wc.Add("m",matchId);
			PlayerInfoModel.getInstance().setRivalIsBot(poll.MatchList[index].RivalIsBot);
			PlayerInfoModel.getInstance().setRivalId(poll.MatchList[index].RivalId+string.Empty);
			PlayerInfoModel.getInstance().setCurrentMatchId(matchId);
			this.RequestCookie<GetMatchInfoResponse>( RequestHelper.BuildRequestUrl("Match","f",wc),GetMatchInfo);
		}
	}
	void GetMatchInfo(GetMatchInfoResponse entity){
		if(entity.Code==(int)RTCode.SUCCESS){
			PlayerInfoModel.getInstance().setAwayUserId(entity.Entity.AwayUserId);
			PlayerInfoModel.getInstance().setHomeUserId(entity.Entity.HomeUserId+string.Empty);
			PlayerInfoModel.getInstance().setMatchEndTime(entity.Entity.EndTime);
			PlayerInfoModel.getInstance().setMatchStatue(entity.Entity.Status);
			PlayerInfoModel.getInstance().setMatchType(entity.Entity.MatchType);
			PlayerInfoModel.getInstance().setMatchStartTime(entity.Entity.StartTime);
			PlayerInfoModel.getInstance().setHomeName(entity.Entity.HomeName);
			PlayerInfoModel.getInstance().setAwayName(entity.Entity.AwayName);
			PlayerInfoModel.getInstance().setPlayerBallId(entity.Entity.HomeBallId);
			PlayerInfoModel.getInstance().setAwayBallId(entity.Entity.AwayBallId);
			
			// Both ids are compared as strings, so a local user who is the home side gets the home
			// ball's accuracy and anyone else gets the away ball's.
			if(PlayerInfoModel.getInstance().getUserId()==entity.Entity.HomeUserId+string.Empty){
				PlayerInfoModel.getInstance().setPlayerBallAccruacy(entity.Entity.HomeBallAccurate);
			}
			else{
				PlayerInfoModel.getInstance().setPlayerBallAccruacy(entity.Entity.AwayBallAccurate);
			}

			TourGameModel.getInstance().setGameType(0);
			Application.LoadLevel(2);
			MonoBehaviour.print("ok");
		}
	}
	public void OnCancleChampionshipsClick(){
		loading.SetActive (false);
		Btn2.SetActive(false);
		Btn1.SetActive(true);
		// Zero stops Update from polling until a new join succeeds.
		m_RequireTimer=0f;
		RequestParameter wc=new RequestParameter();
		wc.Add("t",2);
		this.RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match","b",wc),GetCandleManagerCallback);
	}
	void GetCandleManagerCallback(RTBase manager){
		if(manager.Code==(int)RTCode.SUCCESS){
			MonoBehaviour.print("Code:"+manager.Code);
		}
	}
	/// <summary>
	/// Hides loading and replays the scale tween so the view animates in again the next time it is
	/// shown.
	/// </summary>
	void OnDisable()
	{
		loading.SetActive (false);
		gameObject.GetComponent<TweenScale>().enabled=true;
		this.GetComponent<TweenScale>().ResetToBeginning();
		this.gameObject.GetComponent<TweenScale>().Play();
	}
}
