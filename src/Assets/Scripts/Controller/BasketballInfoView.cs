/*
 * Shows one of eight basketballs at a time, with its stats, price, lock text and buttons for
 * buying, upgrading and equipping. m_Index, running from 1, is the shared cursor. The arrow
 * handlers move it, UpdateBallVisible shows and spins the matching entry of balls, OnShowBallInfo
 * reads the matching UserBallInfo from BasketBallModel, and UpdateButtonStatus greys out the
 * arrows at the ends. Buying, upgrading, max-level and equipping each send a User request whose
 * reply carries the full ball list, which getBallSuccessInfo rebuilds into BasketBallModel before
 * redrawing and playing an effect on player. The max-level path first goes through the
 * RecvAndroidMessage fee callbacks.
 */
using Entity.Response;
using Entity.Enum;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;


public class BasketballInfoView : BaseScript
{
	/// <summary>
	/// 准确范围
	/// </summary>
	public UILabel accuracyLabel;
	/// <summary>
	/// 力度
	/// </summary>
	public UILabel handLabel;
	/// <summary>
	/// 准确的进度条宽度
	/// </summary>
	public UIProgressBar accuracyProgressbar;
	/// <summary>
	/// 力量的进度条宽度
	/// </summary>
	public UIProgressBar handProgressbar;
	/// <summary>
	/// 所需金币
	/// </summary>
	public UILabel coinLabel;
	/// <summary>
	/// 锁的状态
	/// </summary>
	public UILabel textLock;
	/// <summary>
	/// 各种各样的篮球
	/// </summary>
	public GameObject[] balls;
	/// <summary>
	/// 小锁
	/// </summary>
	public GameObject lockIcon;
	/// <summary>
	/// 玩家
	/// </summary>
	public GameObject player;
	/// <summary>
	/// 所有球的信息
	/// </summary>
	public GameObject panel1;
	/// <summary>
	/// 特殊的球信息
	/// </summary>
	public GameObject panel2;
	/// <summary>
	/// 一键满级按钮
	/// </summary>
	public GameObject strengthenMaxBtn;
	/// <summary>
	/// 启用或者使用中
	/// </summary>
	public GameObject setFlagSprite;
	/// <summary>
	/// 未解锁的提示
	/// </summary>
	public UILabel UnlockTipTF;
	/// <summary>
	/// 活动的push
	/// </summary>
	public GameObject activityView;
	/// <summary>
	/// shoppingview
	/// </summary>
	public GameObject shopView;

	/// <summary>
	/// 粒子
	/// </summary>
	private ParticleSystem particleSystem;
	/// <summary>
	/// 粒子
	/// </summary>
	private GameObject particleSystem2;

	/// <summary>
	/// labellock
	/// </summary>
	public UILabel labellock; 

	/// <summary>
	/// 按键
	/// </summary>
	public UIButton PrevButton;
	/// <summary>
	/// 按键
	/// </summary>
	public UIButton NextButton;
	/// <summary>
	/// 价格值(总价)
	/// </summary>
	public GameObject		spObCoin;
	/// <summary>
	/// 启用
	/// </summary>
	public GameObject		setFlagSpriteBtn;

	/// <summary>
	/// 一键满级按钮
	/// </summary>
	public UIButton oneBtnOk;
	/// <summary>
	/// 一键满级
	/// </summary>
	public UIButton	strengthenBtn;
	/// <summary>
	/// 一键满级
	/// </summary>
	public UISprite 	oneSpOk;
	/// <summary>
	/// 一键满级
	/// </summary>
	public UISprite	strengthenSp;
	/// <summary>
	/// 种类
	/// </summary>
	private BallType type;
	/// <summary>
	/// 时间
	/// </summary>
	private float effectTime = 0;
	/// <summary>
	/// 金币
	/// </summary>
	public GameObject spCoin;
	/// <summary>
	/// 启用btn
	/// </summary>
	public GameObject btnBall;
	/// <summary>
	/// 篮球的个数
	/// </summary>
	private static int MAX_BALL_COUNT = 8;

	/// <summary>
	/// 当前篮球的ID
	/// </summary>
	private int m_Index = 1;
	void Start ()
	{
		// A non-zero equipped index from BasketBallModel replaces the default of 1; OnEnable,
		// which Unity runs before Start, does the same.
		if (BasketBallModel.getInstance ().getCurrentBallIndex () != 0) {
			m_Index = BasketBallModel.getInstance ().getCurrentBallIndex ();
		}
		lockIcon.SetActive (false);
		setFlagSprite.SetActive (false);
	}
	private bool isNull = true;

	/// <summary>
	/// 更新按钮状态
	/// </summary>
	void UpdateButtonStatus()
	{
		// Both arrows are reset to normal first, so a state left disabled at one end is cleared
		// when the cursor moves away.
		PrevButton.enabled = true;
		NextButton.enabled = true;
		PrevButton.SetState(UIButtonColor.State.Normal, true);
		NextButton.SetState(UIButtonColor.State.Normal, true);
		// Prev is disabled at index 1 or below and Next at 8 or above; for example, index 8 leaves
		// only Prev active.
		if(m_Index <= 1)
		{
			PrevButton.enabled = false;
			PrevButton.SetState(UIButtonColor.State.Disabled, true);
		}
		
		if(m_Index >= MAX_BALL_COUNT)
		{
			NextButton.enabled = false;
			NextButton.SetState(UIButtonColor.State.Disabled, true);
		}
		
	}

	/// <summary>
	/// 取消操作
	/// </summary>
	void OnDisable()
	{
		// The player's effect is closed before the ball records are checked, so it closes even
		// when the method returns early.
		player.SendMessage ("OnCloseEffect");
		List<UserBallInfo> ballinfo = BasketBallModel.getInstance ().getUserBallInfoList ();
		// With fewer ball records than m_Index, the method returns before hiding the models, and
		// they stay active.
		if (m_Index > ballinfo.Count) {
			return;
		}
		UserBallInfo userBallInfo = ballinfo [m_Index - 1];

		int totalShow = balls.Length;
		for(int i = 1; i <= totalShow; i++) 
		{
			GameObject ball = balls[i-1];
			// Null entries in the balls array are skipped.
			if(ball)
			{
				ball.SetActive(false);
			}
		}
	}
		
	void Update()
	{
		// effectTime counts up from the 0.1 set when an upgrade request is sent, and it resets to
		// 0 after 2 seconds only when both particle references are set.
		if (effectTime > 0) 
		{
			effectTime += Time.deltaTime;
			if(particleSystem && particleSystem && effectTime >= 2 && particleSystem2)
			{
				effectTime = 0;
			}

		}

		// Clears isBallActive when no StaticBall exists; otherwise, if isOk is set and a
		// StaticBall exists, it spawns one copy and clears isOk so that happens once.
		if(ConfigHelper.isBallActive && ConfigHelper.StaticBall == null)
		{
			ConfigHelper.isBallActive = false;
		}
		else if(ConfigHelper.isOk && ConfigHelper.StaticBall != null)
		{
			Instantiate(ConfigHelper.StaticBall);
			ConfigHelper.isOk = false;
		}
		// isOk still set here means no StaticBall was available, and the model refresh is skipped
		// for this frame.
		if (ConfigHelper.isOk) 
		{
			return;
		}
		// Running every frame is what keeps the selected ball spinning.
		UpdateBallVisible();
	}

	/// <summary>
	/// 球的一个属性框现实
	/// </summary>
	void UpdateBallVisible ()
	{
		// Hides every model and reshows only the one whose 1-based position equals m_Index,
		// turning it 10 degrees per second about Y; for example, m_Index 3 shows balls[2].
		int totalShow = balls.Length;
		for(int i = 1; i <= totalShow; i++) 
		{
			GameObject ball = balls[i-1];
			ball.SetActive(false);
			if(m_Index == i)
			{
				ball.SetActive(true);
				ball.transform.Rotate(new Vector3(0, 10 * Time.deltaTime, 0));

			}
		}

	}

	void OnEnable ()
	{
		// Re-reads the equipped ball each time the view opens, so browsing starts on the ball in
		// use; an index of 0 keeps the previous m_Index.
		if (BasketBallModel.getInstance ().getCurrentBallIndex () != 0) {
			m_Index = BasketBallModel.getInstance ().getCurrentBallIndex ();
		}
		// Model, info and arrow states are redrawn in that order from the same m_Index.
		UpdateBallVisible ();	
		OnShowBallInfo();
		UpdateButtonStatus();
	}
	/// <summary>
	/// 进入 球的一个属性框现实
	/// </summary>
	public void OnLeftBtnClick()
	{
		Debug.Log (m_Index+" OnLeftBtnClick");
		if (m_Index > MAX_BALL_COUNT) {
			return;
		}
		// Steps to the next ball, then redraws the model, info and arrows.
		m_Index++;
		Debug.Log (m_Index+" OnLeftBtnClick  ---");
		UpdateBallVisible ();
		OnShowBallInfo ();
		UpdateButtonStatus();
	}

	/// <summary>
	/// 退出 球的一个属性框现实
	/// </summary>
	public void OnRightBtnClick()
	{
		// Stops at 1 so the cursor never drops below the first ball.
		if (m_Index <= 1) {
			return;
		}
		m_Index--;
		UpdateBallVisible ();
		OnShowBallInfo ();
		UpdateButtonStatus();

	}

	/// <summary>
	/// 球的基本信息的展示现实
	/// </summary>
	private void OnShowBallInfo()
	{
		List<UserBallInfo> ballinfo = BasketBallModel.getInstance ().getUserBallInfoList ();
		// Returns without touching the UI when the list is missing, shorter than m_Index, or null
		// at that slot; for example, m_Index 8 with a seven-entry list leaves the previous ball's
		// text on screen.
		if (ballinfo == null) {
			return;
		}
		if (m_Index > ballinfo.Count) {
			return;
		}
		UserBallInfo userBallInfo = ballinfo [m_Index - 1];
		if (userBallInfo == null) {
			return;
		}



		// Restores the shared widgets to their owned defaults; the switch below hides or relabels
		// them by ball and status.
		spObCoin.SetActive (true);
		spCoin.SetActive (true);
		btnBall.SetActive (true);
		accuracyLabel.text = userBallInfo.Accurate + string.Empty;
		handLabel.text = userBallInfo.Speed + string.Empty;	
		// Each bar shows current over maximum; for example, Speed 30 of MaxSpeed 60 gives 0.5, and
		// because this is float division, a zero maximum yields infinity or NaN rather than an
		// exception.
		handProgressbar.value =  (float)userBallInfo.Speed / (float)userBallInfo.MaxSpeed ;
		accuracyProgressbar.value = (float)userBallInfo.Accurate / (float)userBallInfo.MaxAccurate;
		coinLabel.text = userBallInfo.NextIntensifyCoin.ToString ();;
		lockIcon.SetActive (false);
		setFlagSprite.SetActive (false);
		UnlockTipTF.text = string.Empty;
		setFlagSpriteBtn.SetActive (true);


		// Below level 20, both upgrade buttons are selectable with sprite 0405; at 20 or above,
		// they are disabled with sprite 0405ab.
		if (userBallInfo.Level < 20) {
			oneBtnOk.Selected (true);
			strengthenBtn.Selected (true);
			oneBtnOk.enabled = true;
			strengthenBtn.enabled = true;
			oneSpOk.spriteName = "0405";
			strengthenSp.spriteName = "0405";
		} else {
			oneBtnOk.Selected (false);
			strengthenBtn.Selected (false);
			oneBtnOk.enabled = false;
			strengthenBtn.enabled = false;
			oneSpOk.spriteName = "0405ab";
			strengthenSp.spriteName = "0405ab";
		}
		// lockLevel is compared with the player's level only for balls 2 to 4; the others depend
		// on Status alone.
		int lockLevel = userBallInfo.LockLevel;
		int level = PlayerInfoModel.getInstance ().getMyLevel ();
		// Going by the label texts, Status 0 is unowned and shows panel2 with a hint and the lock,
		// 1 is in use and shows setFlagSprite with the equip button hidden, and 2 is owned with
		// the equip button left visible.
		switch (m_Index) {
		case 1:
			if(userBallInfo.Status == 0)
			{
				textLock.text = "崭新的球";
				panel1.SetActive (false);
				panel2.SetActive (true);
				setFlagSpriteBtn.SetActive (false);
			}
			else if(userBallInfo.Status == 1)
			{
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "崭新的球(启用)";
				setFlagSprite.SetActive (true);
				setFlagSpriteBtn.SetActive (false);

			}
			else if(userBallInfo.Status == 2)
			{
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "崭新的球(已拥有)";
			}
			break;
		case 2:
			// When the player's level is below lockLevel, Status 0 shows the lock hint, and any
			// other Status shows the ball as owned.
			if(lockLevel > level)
			{
				if (userBallInfo.Status == 0) {
					textLock.text = "职业用球";
					panel1.SetActive (false);
					panel2.SetActive (true);
					UnlockTipTF.text = "5级后解锁";
					lockIcon.SetActive (true);
					setFlagSpriteBtn.SetActive (false);
				} else {
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "职业用球(已拥有)";
				}
			}
			else 
			{
				if(userBallInfo.Status == 1)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "职业用球(启用)";
					setFlagSpriteBtn.SetActive (false);
					setFlagSprite.SetActive (true);
				}
				else if(userBallInfo.Status == 2)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "职业用球(已拥有)";
				}
			}
			break;
		case 3:
			if(lockLevel > level)
			{
				if (userBallInfo.Status == 0) {
					textLock.text = "全明星用球";
					panel1.SetActive (false);
					panel2.SetActive (true);
					UnlockTipTF.text = "8级后解锁";
					lockIcon.SetActive (true);
					setFlagSpriteBtn.SetActive (false);
				} else {
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "全明星用球(已拥有)";
				}

			}
			else 
			{
				if(userBallInfo.Status == 1)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "全明星用球(启用)";
					setFlagSpriteBtn.SetActive (false);
					setFlagSprite.SetActive (true);
				}
				else if(userBallInfo.Status == 2)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "全明星用球(已拥有)";
				}
			}
			break;
		case 4:
			if(lockLevel > level)
			{	
				if (userBallInfo.Status == 0) {
					textLock.text = "总冠军用球";
					panel1.SetActive (false);
					panel2.SetActive (true);
					UnlockTipTF.text = "20级后解锁";
					lockIcon.SetActive (true);
					setFlagSpriteBtn.SetActive (false);
				} else {
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "总冠军用球(已拥有)";
				}


			}
			else 
			{
				if(userBallInfo.Status == 1)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "总冠军用球(启用)";
					setFlagSpriteBtn.SetActive (false);
					setFlagSprite.SetActive (true);
				}
				else if(userBallInfo.Status == 2)
				{
					panel1.SetActive (true);
					panel2.SetActive (false);
					textLock.text = "总冠军用球(已拥有)";
				}
			}
			break;
		// Balls 5 to 7 follow one pattern and show a generic not-yet-unlocked hint at Status 0
		// instead of a level.
		case 5:
			if(userBallInfo.Status == 0)
			{
				textLock.text = "熔岩球";
				panel1.SetActive (false);
				panel2.SetActive (true);
				lockIcon.SetActive (true);
				UnlockTipTF.text = "尚未解锁";
				setFlagSpriteBtn.SetActive (false);
			}
			else if(userBallInfo.Status == 1)
			{
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "熔岩球(启用)";
				setFlagSpriteBtn.SetActive (false);
				setFlagSprite.SetActive (true);
			}
			else if(userBallInfo.Status == 2)
			{
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "熔岩球(已拥有)";
			}
			break;
		case 6:
			if (userBallInfo.Status == 0) {
				textLock.text = "雪地球";
				panel1.SetActive (false);
				panel2.SetActive (true);
				lockIcon.SetActive (true);
				UnlockTipTF.text = "尚未解锁";
				setFlagSpriteBtn.SetActive (false);
			} else if (userBallInfo.Status == 1) {
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "雪地球(启用)";
				setFlagSpriteBtn.SetActive (false);
				setFlagSprite.SetActive (true);
			} else if (userBallInfo.Status == 2) {
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "雪地球(已拥有)";
			}
			break;
		case 7:
			if (userBallInfo.Status == 0) {
				textLock.text = "黄金球";
				panel1.SetActive (false);
				panel2.SetActive (true);
				lockIcon.SetActive (true);
				UnlockTipTF.text = "尚未解锁";
				setFlagSpriteBtn.SetActive (false);
			} else if (userBallInfo.Status == 1) {
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "黄金球(启用)";
				setFlagSpriteBtn.SetActive (false);
				setFlagSprite.SetActive (true);
			} else if (userBallInfo.Status == 2) {
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "黄金球(已拥有)";
			}
			break;
		// For Status 0, 1 and 2, the last ball hides the coin price, the buy button and the equip
		// button.
		case 8:
			if (userBallInfo.Status == 0) {
				textLock.text = "天梯赛专属篮球";
				panel1.SetActive (false);
				panel2.SetActive (true);
				UnlockTipTF.text = "天梯赛专属篮球\n\n(天梯赛冠军解锁)";
				lockIcon.SetActive (true);
				spCoin.SetActive (false);
				btnBall.SetActive (false);
				setFlagSpriteBtn.SetActive (false);
			} else if (userBallInfo.Status == 1) {
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "天梯赛专属篮球(启用)";
				setFlagSpriteBtn.SetActive (false);
				lockIcon.SetActive (false);
				setFlagSprite.SetActive (true);
				spCoin.SetActive (false);
				btnBall.SetActive (false);
			} else if (userBallInfo.Status == 2) {
				lockIcon.SetActive (false);
				panel1.SetActive (true);
				panel2.SetActive (false);
				textLock.text = "天梯赛专属篮球(已拥有)";
				spCoin.SetActive (false);
				btnBall.SetActive (false);
				setFlagSpriteBtn.SetActive (false);
			}
			break;
		default:
			break;

		}
	}

	/// <summary>
	/// 一键满级
	/// </summary>
	public void OnStrengthenMaxBtn()
	{
		// Handlers are attached before getFee so they are in place when the result comes back, and
		// each handler detaches all three so none stay attached after one outcome.
		RecvAndroidMessage.callBackSuccessFunDelegate += onCallBackSuccess;
		RecvAndroidMessage.callBackFailFunDelegate += onCallBackFail;
		RecvAndroidMessage.callBackCancleFunDelegate += onCallBackCancle;
		RecvAndroidMessage.Instance.getFee ("009", "一键满级");

	}

	private void onCallBackSuccess(){
		RequestParameter param = new RequestParameter();
		// After the fee succeeds, User/f is sent for the current ball with ismaxlevel=1, and
		// effectTime 0.1 starts the Update timer until the reply resets it.
		param.Add("a", m_Index);
		param.Add("&ismaxlevel", 1);
		effectTime = 0.1f;
		this.RequestCookie<DeblockingBallResponse>(RequestHelper.BuildRequestUrl("User", "f", param), getBallSuccessInfo, false,true);

		RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
		RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
		RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
	}

	private void onCallBackFail(){
		// Shows a failure message and detaches all three handlers.
		ShowMessage("购买失败");
		RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
		RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
		RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
	}

	private void onCallBackCancle(){
		// Shows a cancel message and detaches all three handlers.
		ShowMessage("购买取消");
		RecvAndroidMessage.callBackSuccessFunDelegate -= onCallBackSuccess;
		RecvAndroidMessage.callBackFailFunDelegate -= onCallBackFail;
		RecvAndroidMessage.callBackCancleFunDelegate -= onCallBackCancle;
	}

	
	/// <summary>
	/// 买球+一键满级
	/// </summary>
	public void OnBtn()
	{	
		List<UserBallInfo> ballinfo = BasketBallModel.getInstance ().getUserBallInfoList ();
		print (ballinfo [m_Index - 1].NextIntensifyCoin + "    " + m_Index);
		// When coins fall short of the current ball's NextIntensifyCoin, OK hides this view and
		// opens the shop and activity views with present type 9.
		if (PlayerInfoModel.getInstance ().getMyCoin () < ballinfo [m_Index - 1].NextIntensifyCoin) {
			Message.Instance.ShowMessage(Ui, "金币不足，是否购买金币礼包？", EnumMessageButtons.OKCancel, ()=>{
				gameObject.SetActive(false);
				shopView.SetActive(true);
				PlayerInfoModel.getInstance().setPresentType(9);
				activityView.SetActive(true);
				Message.Instance.CloseMessage();
			},null);
		} 
		else {
			// With enough coins, User/f is sent with a=m_Index and no ismaxlevel, sharing
			// getBallSuccessInfo with the other actions.
			RequestParameter param = new RequestParameter();
			param.Add("a", m_Index);
			effectTime = 0.1f;
			this.RequestCookie<DeblockingBallResponse>(RequestHelper.BuildRequestUrl("User", "f", param), getBallSuccessInfo, false,true);
		}
	}
	/// <summary>
	/// 获取解锁之后的服务器返回的数据
	/// </summary>
	/// <param name="info">Info.</param>
	private void getBallSuccessInfo(DeblockingBallResponse info)
	{
		// All four User requests land here with the full ball list, and a non-success code changes
		// nothing.
		if(info.Code == (int)RTCode.SUCCESS)
		{
			player.SendMessage ("onOpenEffect");
			effectTime = 0;
			PlayerInfoModel.getInstance().setMyCoin(info.Coin);	
			List<UserBallInfo> userBallInfoList = new List<UserBallInfo>();
			// Every entry is rebuilt from the reply instead of patching one, so the model follows
			// the server.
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
				userBallInfo.MaxSpeed = info.List[i].MaxSpeed;
				userBallInfo.MaxAccurate = info.List[i].MaxAccurate;

				// Button state is set row by row, so the last row's level decides it until
				// OnShowBallInfo below resets it from the current ball.
				if (info.List[i].Level >= 20) {
					oneBtnOk.Selected (false);
					strengthenBtn.Selected (false);
					oneBtnOk.enabled = false;
					strengthenBtn.enabled = false;
					oneSpOk.spriteName = "0405ab";
					strengthenSp.spriteName = "0405ab";
				} else {
					oneBtnOk.Selected (true);
					strengthenBtn.Selected (true);
					oneBtnOk.enabled = true;
					strengthenBtn.enabled = true;
					oneSpOk.spriteName = "0405";
					strengthenSp.spriteName = "0405";
				}

				// A row with Status 1 becomes the equipped ball, stored 1-based (row 0 gives index
				// 1); if several rows have Status 1, the last one wins.
				if(info.List[i].Status == 1)
				{
					BasketBallModel.getInstance().setCurrentBallIndex(i + 1);
					print("启用的是第几个球   ------------------------------"+BasketBallModel.getInstance().getCurrentBallIndex());
				}
				userBallInfoList.Add(userBallInfo);
			}
			BasketBallModel.getInstance().setUserInfoInfoList(userBallInfoList);
			// The redraw comes after the model is replaced so the labels show new values, and the
			// effect opened above closes 1.5 seconds later.
			OnShowBallInfo();
			StartCoroutine(onShowEffect(1.5f));
			player.SendMessage ("OnShowCoin");
		}
	}
	/// <summary>
	/// Raises the show effect event.
	/// </summary>
	/// <returns>The show effect.</returns>
	/// <param name="waitTime">Wait time.</param>
	private IEnumerator onShowEffect(float waitTime)
	{
		// Waits the given seconds, then closes the player's effect.
		yield return new WaitForSeconds(waitTime);
		player.SendMessage ("OnCloseEffect");
	}
	/// <summary>
	/// 只操作买球
	/// </summary>
	public void OnShowOpen()
	{
		List<UserBallInfo> ballinfo = BasketBallModel.getInstance ().getUserBallInfoList ();
		print (ballinfo [m_Index - 1].NextIntensifyCoin + "    " + m_Index);
		// Uses the same coin check as OnBtn, but the request goes to User/e and effectTime is not
		// started.
		if (PlayerInfoModel.getInstance ().getMyCoin () < ballinfo [m_Index - 1].NextIntensifyCoin) {
			Message.Instance.ShowMessage(Ui, "金币不足，是否购买金币礼包？", EnumMessageButtons.OKCancel, ()=>{
				gameObject.SetActive(false);
				shopView.SetActive(true);
				PlayerInfoModel.getInstance().setPresentType(9);
				activityView.SetActive(true);
				Message.Instance.CloseMessage();
			},null);
		} 
		else {
			RequestParameter param = new RequestParameter();
			param.Add("a", m_Index);
			this.RequestCookie<DeblockingBallResponse>(RequestHelper.BuildRequestUrl("User", "e", param), getBallSuccessInfo, false,true);
		}
	}

	/// <summary>
	/// 启用篮球状态
	/// </summary>
	public void onShowBallClick()
	{
		RequestParameter param = new RequestParameter();
		param.Add("i", m_Index);
		// Equips the current ball via User/set with i=m_Index; the reply's Status 1 row then
		// updates the equipped index.
		this.RequestCookie<DeblockingBallResponse>(RequestHelper.BuildRequestUrl("User", "set", param), getBallSuccessInfo, false,true);
		// The equip button hides before the reply arrives, and OnShowBallInfo redraws it from the
		// new status.
		setFlagSpriteBtn.SetActive (false);
	}
}
