/*
 * Logs the device in and loads the main scene. Awake reads a local JSON player record into
 * PlayerInfoConfiginfo, falling back to a built-in default. OnLoginClick either loads scene 1 at
 * once when offline or starts a chain of User requests: User/a, then on codes 1 or 7 a User/b
 * request followed by a second User/a, and on success User/c to fetch the profile. Both profile
 * callbacks copy the profile into PlayerInfoModel, rewrite the local JSON with server values plus
 * the locally kept strength, and load scene 1.
 */
using UnityEngine;
using Games.UnityBall.Config;
using System.Collections;
using System;
using Games.UnityBall.Entity;
using Entity.Response;
using Entity.Enum;
public class LoginView : BaseScript {
	/// <summary>
	/// Static, so the credentials built in OnLoginClick are the ones every later callback in the
	/// chain resends.
	/// </summary>
	static string username ;
	static string  password;
	public GameObject liziOb;
	string fileName="PlayerInfoConfig";
	public GameObject loading;
	/// <summary>
	/// Default record (coin 0, level 1, strength 5), used when the file cannot be read.
	/// </summary>
	private string FileVectorinfo="{\"LocalCoin\":0,\"LocalSumExp\":0,\"LocalHaveExp\":0,\"LocalLevel\":1,\"LocalStrengLeft\":5}";
	private PlayerInfoConfig PlayerInfoConfiginfo;
	void Awake()
	{
		Application.runInBackground=true;
			print("设备ID = "+SystemInfo.deviceUniqueIdentifier);
	    	print(ConfigHelper.GetTimeStamp()+"当前时间");
		RecvAndroidMessage.Instance.InitializeApp ();
		username=SystemInfo.deviceUniqueIdentifier;
		password="123456";
		string path=ConfigHelper._xmlPath+"/"+fileName+".json";
		if(System.IO.File.Exists(path)){
			path="file:///"+ConfigHelper._xmlPath+"/"+fileName+".json";
			StartCoroutine(ReadFileInfo(path));
		}else {
			path=ConfigHelper.TxtSavePath+"/"+fileName+".json";
			StartCoroutine(ReadFileInfo(path));
		}
	}
	/// <summary>
	/// Coroutine; the parse after the yield runs only once the WWW read completes, so
	/// PlayerInfoConfiginfo stays null until then.
	/// </summary>
	IEnumerator ReadFileInfo(string path){
		
		if (path == null)	{
			yield return null;
		}
		WWW www = new WWW (path);
		yield return www;
		// On a read error the default string is kept, so PlayerInfoConfiginfo is still parsed.
		if (string.IsNullOrEmpty (www.error)) {
			FileVectorinfo = www.text;
		}
		PlayerInfoConfiginfo = LitJson.JsonMapper.ToObject<PlayerInfoConfig> (FileVectorinfo);
	}
	IEnumerator destoryLizi(float waitTime){
		yield return  new WaitForSeconds(waitTime);
		UnityEngine.Object.Destroy(liziOb);
	}
	
	void  Start () 
	{
		// Removes liziOb 1.5 seconds after the scene starts.
		StartCoroutine(destoryLizi (1.5f));
	}
	public void OnLoginClick(){
		XMLRAndW.getInstance().showXml();
		PlayerInfoModel.getInstance().setUserId((SystemInfo.deviceUniqueIdentifier));
		if(Application.internetReachability == NetworkReachability.NotReachable){
			Application.LoadLevel(1);
		}
		else {
			// Online logins use the device id with a suffix, so this account name differs from the
			// plain device id stored as the user id above.
			username=SystemInfo.deviceUniqueIdentifier+"unity2";
			password="123456";
			RequestParameter wc=new RequestParameter();
			wc.Add("a",username);
			wc.Add("&p",password);
			this.RequestCookie<RTBase>(RequestHelper. BuildRequestUrl("User", "a", wc), LoginSuccess,true);
		}
		// The loading panel is shown on both the offline and the online path.
		loading .SetActive(true);
	}
	/// <summary>
	/// Second step after User/b succeeds: logs in again with the same static credentials, then
	/// continues through LoginFreeSuccess and getUserFreeInfo.
	/// </summary>
	private void GetManagerCallback(RTBase info){
		if (info.Code == (int)RTCode.SUCCESS) {
			RequestParameter wc=new RequestParameter();
			wc.Add("a",username);
			wc.Add("&p",password);
			this.RequestCookie<RTBase>(RequestHelper. BuildRequestUrl("User", "a", wc), LoginFreeSuccess,true);
		}
	}
	private void  LoginFreeSuccess(RTBase manager){
		if(manager.Code==(int)RTCode.SUCCESS){
			RequestParameter wc = new RequestParameter();
			wc.Add("account", username);
			this.RequestCookie<GetUserInfoResponse>(RequestHelper.BuildRequestUrl("User", "c", wc), getUserFreeInfo);
		}
	}
	void getUserFreeInfo(GetUserInfoResponse manager){
		if(manager.Code==(int)RTCode.SUCCESS){
			PlayerInfoModel.getInstance().setPlayerName(manager.UserInfo.Name);
			PlayerInfoModel.getInstance().setMyCoin(manager.UserInfo.Coin);
			PlayerInfoModel.getInstance().setMyExperience(manager.UserInfo.Exp);
			PlayerInfoModel.getInstance().setMyLevel(manager.UserInfo.Level);
			PlayerInfoModel.getInstance().setMyVipLevel(manager.UserInfo.VipLevel);
			PlayerInfoModel.getInstance().setHaveExp(manager.UserInfo.HaveExp);
			PlayerInfoModel.getInstance().setSumExp(manager.UserInfo.SumExp);
			ConfigHelper.ServerTimeTick=manager.UserInfo.ServerTimeTick;
			// Offset of the server clock over the local clock in whole seconds, e.g. server
			// 12:00:30 against local 12:00:00 gives 30.
			ConfigHelper.TimeTickBad=Convert.ToInt32(ConfigHelper.ServerTimeTick.Subtract(DateTime.Now).TotalSeconds);
			PlayerInfoModel.getInstance().setIsMysteriousPresent(manager.UserInfo.IsSendMysterious != 0);
			PlayerInfoModel.getInstance().setIsNewPresent(manager.UserInfo.IsSendNew != 0);
			PlayerInfoModel.getInstance().setIsDouble3(manager.UserInfo.IsDouble3 != 0);
			PlayerInfoModel.getInstance().setIsDouble4(manager.UserInfo.IsDouble4 != 0);
			PlayerInfoModel.getInstance().setIsDouble5(manager.UserInfo.IsDouble5 != 0);
			PlayerInfoModel.getInstance().setUserId(manager.UserInfo.UserId+string.Empty);
			TourGameModel.getInstance().setDownTime(0);
			
			PlayerInfoConfig info = new PlayerInfoConfig ();
			info.LocalCoin = manager.UserInfo.Coin;
			info.LocalLevel = manager.UserInfo.Level;
			info.LocalSumExp = manager.UserInfo.SumExp;
			info.LocalHaveExp = manager.UserInfo.HaveExp;
			// Strength comes from the local record, so ReadFileInfo must have parsed
			// PlayerInfoConfiginfo before this reply arrives.
			info.LocalStrengLeft= PlayerInfoConfiginfo.LocalStrengLeft;
			string data = LitJson.JsonMapper.ToJson(info);
			ConfigHelper.CreatFile(ConfigHelper._xmlPath,fileName+".json",data);
			XMLRAndW.getInstance().UpdateVersionPlayerInfoXml ("1");
			LoginHandlerModel.getInstance().setPlayerInfoId("1");
			TourGameModel.getInstance().setSurplusChallengeStrengLetf(PlayerInfoConfiginfo.LocalStrengLeft);
			print(manager.UserInfo.SumExp+" HaveExp "+manager.UserInfo.HaveExp+"体力 ++++++"+info.LocalStrengLeft);
			// Unlike getUserInfo, this path loads scene 1 at once.
			Application.LoadLevel(1);
		}
	}
	private void LoginSuccess(RTBase manager){
		// Codes 1 and 7 send User/b before retrying the login; SUCCESS goes straight to User/c for
		// the profile; any other code stops the chain with loading still shown.
		if (manager.Code == 1||manager.Code==7) {
			RequestParameter wc = new RequestParameter ();
			wc.Add ("a", username);
			wc.Add ("&p", password);
			this.RequestCookie<GetUserInfoResponse> (RequestHelper.BuildRequestUrl ("User", "b", wc), GetManagerCallback, true);
		} else if (manager.Code == (int)RTCode.SUCCESS) {
			RequestParameter wc = new RequestParameter ();
			wc.Add ("account", username);
			this.RequestCookie<GetUserInfoResponse> (RequestHelper.BuildRequestUrl ("User","c",wc), getUserInfo);
		}
	}
	void getUserInfo(GetUserInfoResponse manager){
		// Repeats LoginSuccess's fallback for codes 1 and 7 in case the profile request itself
		// returns those codes.
		if(manager.Code==1||manager.Code==7){
			RequestParameter wc=new RequestParameter();
			wc.Add("a",username);
			wc.Add("&p",password);
			this.RequestCookie<RTBase>(RequestHelper. BuildRequestUrl("User", "b", wc), GetManagerCallback,true);
		}else if(manager.Code==(int)RTCode.SUCCESS){
			print(manager.UserInfo.Name+"   name ");
			PlayerInfoModel.getInstance().setPlayerName(manager.UserInfo.Name);
			PlayerInfoModel.getInstance().setMyCoin(manager.UserInfo.Coin);
			PlayerInfoModel.getInstance().setMyExperience(manager.UserInfo.Exp);
			PlayerInfoModel.getInstance().setMyLevel(manager.UserInfo.Level);
			PlayerInfoModel.getInstance().setMyVipLevel(manager.UserInfo.VipLevel);
			PlayerInfoModel.getInstance().setHaveExp(manager.UserInfo.HaveExp);
			PlayerInfoModel.getInstance().setSumExp(manager.UserInfo.SumExp);
			PlayerInfoModel.getInstance().setUserId(manager.UserInfo.UserId+string.Empty);
			ConfigHelper.ServerTimeTick=manager.UserInfo.ServerTimeTick;
			ConfigHelper.TimeTickBad=Convert.ToInt32(ConfigHelper.ServerTimeTick.Subtract(DateTime.Now).TotalSeconds);
			PlayerInfoModel.getInstance().setIsMysteriousPresent(manager.UserInfo.IsSendMysterious != 0);
			PlayerInfoModel.getInstance().setIsNewPresent(manager.UserInfo.IsSendNew != 0);
			PlayerInfoModel.getInstance().setIsDouble3(manager.UserInfo.IsDouble3 != 0);
			PlayerInfoModel.getInstance().setIsDouble4(manager.UserInfo.IsDouble4 != 0);
			PlayerInfoModel.getInstance().setIsDouble5(manager.UserInfo.IsDouble5 != 0);
			PlayerInfoConfig info = new PlayerInfoConfig ();
			info.LocalCoin = manager.UserInfo.Coin;
			info.LocalLevel = manager.UserInfo.Level;
			info.LocalSumExp = manager.UserInfo.SumExp;
			info.LocalHaveExp = manager.UserInfo.HaveExp;
			info.LocalStrengLeft= PlayerInfoConfiginfo.LocalStrengLeft;

			string data = LitJson.JsonMapper.ToJson(info);
			ConfigHelper.CreatFile(ConfigHelper._xmlPath,fileName+".json",data);
			print(manager.UserInfo.SumExp+" HaveExp "+manager.UserInfo.HaveExp+"体力 ++++++"+info.LocalStrengLeft);
			XMLRAndW.getInstance().UpdateVersionPlayerInfoXml ("1");
			LoginHandlerModel.getInstance().setPlayerInfoId("1");
			TourGameModel.getInstance().setSurplusChallengeStrengLetf(PlayerInfoConfiginfo.LocalStrengLeft);
			// Clears the close-view flag and delays the scene load by 0.1 seconds through
			// LoadScene.
			PlayerInfoModel.getInstance().setISCloseView(false);
			StartCoroutine(LoadScene(0.1f));
		}
	}
	IEnumerator LoadScene(float waitTime){
		yield return  new WaitForSeconds(waitTime);
		Application.LoadLevel(1);
	}
	void Update(){
	}
}
