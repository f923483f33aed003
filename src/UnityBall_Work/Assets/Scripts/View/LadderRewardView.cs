/*
 * Shows weekly ladder prize buttons for the prize records held in PlayerInfoModel and claims one
 * through Match/rwp. OnEnable hooks the close and get buttons and shows one button per rank bucket
 * found in the list; OnDisable unhooks them, so reopening never stacks handlers. A successful
 * claim updates coins and experience and tells the player object to refresh its coin display.
 */
using UnityEngine;
using Entity;
using Entity.Response;
using Entity.Enum;
public class LadderRewardView : BaseScript {
	public GameObject closeButton;
	public GameObject [] getButtons;
	public GameObject player;
	/// <summary>
	/// Set in Awake, so Instance returns the most recently awakened instance.
	/// </summary>
	private static LadderRewardView _instance = null;
	public static LadderRewardView Instance {
		get {return _instance;}
	}
	
	void Awake() {
		_instance = this;
	}
	
	void  OnEnable(){
		UIEventListener.Get(closeButton).onClick+=OnClose;
		foreach(GameObject item in getButtons){
			UIEventListener.Get(item).onClick+=OnGetReward;
		}
		MonoBehaviour.print (PlayerInfoModel.getInstance().getRTLadderWeekPrizeList () + " ==PlayerInfoModel.getInstance().getRTLadderWeekPrizeList()");
		if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () == null) {
			for(int i=0;i<getButtons.Length;i++){
				getButtons[i].SetActive(false);
			}
		} else {
			// All buttons are hidden first, then each record switches on its bucket: ranks 1, 2
			// and 3 use buttons 0-2, ranks 4-10 button 3, ranks 11-50 button 4, and any other rank
			// button 5; getButtons needs at least six entries.
			for(int i=0;i<getButtons.Length;i++){
				getButtons[i].SetActive(false);
			}
			for (int i = 0; i < PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList ().Count; i++) {
				MonoBehaviour.print (i + " iiiiiiiii" + PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank + PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Idx);
				if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank == 1) {
					getButtons [0].SetActive (true);
				} else if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank == 2) {
					getButtons [1].SetActive (true);
				} else if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank == 3) {
					getButtons [2].SetActive (true);
				} else if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank >= 4 && PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank <= 10) {
					getButtons [3].SetActive (true);
				} else if (PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank >= 11 && PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList () [i].Rank <= 50) {
					getButtons [4].SetActive (true);
				} else {
					getButtons [5].SetActive (true);
				}
				
			}
		}
	}
	
	void OnDisable()
	{
		UIEventListener.Get(closeButton).onClick-=OnClose;
		foreach(GameObject item in getButtons){
			UIEventListener.Get(item).onClick-=OnGetReward;
		}
	}
	
	void OnGetReward(GameObject go) {
	}
	
	void OnClose(GameObject go) {
		SetVisible(false);
	}
	
	public void SetVisible(bool value) {
		gameObject.SetActive(value);
	}
	
	public LadderRewardView() {}
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void onCloseClick(){
		this.gameObject.SetActive(false);
	}
	/// <summary>
	/// Maps the clicked button's name get1..get6 to bucket 0..5; any other name falls back to
	/// bucket 0.
	/// </summary>
	public void onRequireReward(GameObject button){
		int index = 0;
		switch (button.name) {
		case "get1":
			index=0;
			break;
		case "get2":
			index=1;
			break;
		case "get3":
			index=2;
			break;
		case "get4":
			index=3;
			break;
		case "get5":
			index=4;
			break;
		case "get6":
			index=5;
			break;
		default:
			break;
		}
		RequestParameter wc=new RequestParameter();
		print (index + "recordid");
		// The lambda recomputes each record's bucket with the same ranges as OnEnable (rank 7
		// gives 3, rank 60 gives 5) and sends the Idx of the first record in the clicked bucket.
		wc.Add("&recordid" ,PlayerInfoModel.getInstance ().getRTLadderWeekPrizeList ().Find (r => (r.Rank < 1 || r.Rank > 50 ? 5 : r.Rank > 10 ? 4 : r.Rank > 3 ? 3 : r.Rank - 1) == index).Idx);
		this.RequestCookie<RTLadderWeekPrizeReceive>( RequestHelper.BuildRequestUrl("Match","rwp",wc),GetRewardResult );
	}
	void GetRewardResult(RTLadderWeekPrizeReceive info){
		if (info.Code == (int)RTCode.SUCCESS) {
			this.ShowMessage("领取成功");
			PlayerInfoModel.getInstance().setMyCoin(info.Coin);
			PlayerInfoModel.getInstance().setHaveExp(info.Exp);
			player.SendMessage("OnShowCoin");
		}
		
	}
}
