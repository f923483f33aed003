/*
 * Runs a panel that redeems an exchange code for gold and binds a user name, password and display
 * name to the account, each through a RequestCookie call whose callback acts only on a SUCCESS
 * code. OnGUI switches between the two sections on every GUI event from MusicManageModel's index
 * type (1 shows zhangh, anything else duihm), and OnDisable rewinds and replays the TweenScale so
 * the panel animates again when reopened.
 */
using UnityEngine;
using Games.UnityBall.Entity;
using Entity.Response;
using Entity.Enum;

public class CommonView : BaseScript {
	public UIInput exchangeLabel;
	public GameObject player;
	public GameObject duihm;
	public GameObject zhangh;

	public UIInput userName;
	public UIInput passWord;
	public UIInput name;
	public CommonView () {
	}
	void OnGUI(){
		if (MusicManageModel.getInstance().getIndexType()==1){
			print(" -------1  ");
			zhangh.SetActive(true);
			duihm.SetActive(false);
		}
		else {
			print(" -------2  ");
			zhangh.SetActive(false);
			duihm.SetActive(true);
		}
	}
	void OnDisable()
	{
		gameObject.GetComponent<TweenScale>().enabled=true;
		this.GetComponent<TweenScale>().ResetToBeginning();
		this.gameObject.GetComponent<TweenScale>().Play();
	}
	public void closeView(){
		this.gameObject.SetActive (false);
	}	
	public void onExChangeResponseClick(){
		RequestParameter wc = new RequestParameter();
		wc.Add("e",exchangeLabel.value);
		this.RequestCookie<ExChangeResponse>(RequestHelper. BuildRequestUrl("User", "ex", wc),GetExchangeReward);
		// The field is cleared before the reply arrives; the request already holds the entered
		// string.
		exchangeLabel.value=string.Empty;
	}
	void GetExchangeReward(ExChangeResponse info){
		if (info.Code == (int)RTCode.SUCCESS) {
			this.gameObject.SetActive(false);
			string content = "兑换成功,获得" + info.Gold + "金币";
			Message.Instance.ShowMessage (Ui, content, null, null);
			PlayerInfoModel.getInstance().setMyCoin(info.SumGold);
			player.SendMessage("OnShowCoin");
		}
	}
	public void onExchangeUserNameClick(){
		RequestParameter wc = new RequestParameter();
		wc.Add("a",userName.value);
		wc.Add("&p",passWord.value);
		wc.Add("&n",name.value);
		this.RequestCookie<GetUserInfoResponse>(RequestHelper. BuildRequestUrl("User", "u", wc),GetExchangeName);
	}
	void GetExchangeName(GetUserInfoResponse info){
		if (info.Code == (int)RTCode.SUCCESS) {
			this.ShowMessage("绑定成功");
			// Stores the name field's current text rather than a name taken from the response.
			PlayerInfoModel.getInstance().setPlayerName(name.value);
			player.SendMessage("SetPlayerName");
		}
	}
}
