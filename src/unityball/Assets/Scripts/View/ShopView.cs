/*
 * Drives a shop panel: each purchase button stores a goods index in a field, then either starts a
 * platform payment through RecvAndroidMessage or goes straight to RequestAPI.Buy. Payment buttons
 * attach this view's three handlers to RecvAndroidMessage's static success, fail and cancel
 * delegates before calling getFee; whichever result arrives detaches all three, and only success
 * sends the buy request. A successful buy reply updates PlayerInfoModel, notifies the player
 * object and may chain a ball-info request that refreshes BasketBallModel.
 */
using Assets.Scripts.Manager;
using com.valritix.reqeust;
using Entity.Response;
using Games.UnityBall.Entity;
using System.Collections.Generic;
using UnityEngine;

public class ShopView : BaseScript
{
    public GameObject window;
    public GameObject player;
    /// <summary>
    /// Goods index sent to RequestAPI.Buy; it is read only when the buy happens, so it holds
    /// whatever the last click set.
    /// </summary>
    private int index;
    public GameObject spLabel1;
    public GameObject spLabel2;
    public GameObject spLabel3;
    public GameObject activityView;

    public ShopView()
    {
        
    }

    void Start()
    {
    }

    public void onClick1() {
        // Opens the activity view instead of buying, after storing present type 9 in
        // PlayerInfoModel.
        PlayerInfoModel.getInstance().setPresentType(9);
        activityView.SetActive(true);
    }

    public void onClick2(){
        index = 2;
        // The handlers must be attached before getFee is called, because the payment result comes
        // back later only through these static delegates.
        RecvAndroidMessage.callBackSuccessFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
        RecvAndroidMessage.Instance.getFee("004", "600金币");
    }

    public void onClick3()
    {
        index = 3;
        RecvAndroidMessage.callBackSuccessFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
        RecvAndroidMessage.Instance.getFee("005", "1500金币");

    }

    public void onClick4()
    {
        index = 4;
        RecvAndroidMessage.callBackSuccessFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
        RecvAndroidMessage.Instance.getFee("006", "2200金币");
    }

    public void onClick5()
    {
        // This button stores index 10 while charging product code 007, so a successful payment
        // here buys goods index 10.
        index = 10;
        RecvAndroidMessage.callBackSuccessFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate += new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
        RecvAndroidMessage.Instance.getFee("007", "3000金币");
    }
    public void onClick6()
    {
        index = 6;
        // Indexes 6 and 9 skip the platform payment and send the buy request directly.
        OnBillingResult();
    }
    public void onClick9()
    {
        index = 9;
       OnBillingResult();
    }
    private void OnBillingResult()
    {
        RequestAPI.Buy(this, this.index, this.getBuySuccessInfo);
    }
    //调用支付
    void onCallBackSuccess()
    {
        // Only the success path sends the purchase to the server, using the index saved by the
        // click that started the payment.
        RequestAPI.Buy(this, this.index, this.getBuySuccessInfo);
        // Removing with a new delegate works because delegates with the same target and method
        // compare equal, so this detaches the instance added in the click handler.
        RecvAndroidMessage.callBackSuccessFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
    }
    void onCallBackFail() {
        // Fail and cancel only show a message and detach the handlers; no buy request is made and
        // index is left as it was.
        ShowMessage("购买失败");
        RecvAndroidMessage.callBackSuccessFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
    }
    void onCallBackCancle() {
        ShowMessage("购买取消");
        RecvAndroidMessage.callBackSuccessFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackSuccess);
        RecvAndroidMessage.callBackFailFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackFail);
        RecvAndroidMessage.callBackCancleFunDelegate -= new RecvAndroidMessage.callBackDelegate(this.onCallBackCancle);
    }
    private void getBuySuccessInfo(Entity.Response.ShopBuyGoodsResponse info)
    {
        // A non-zero Code ends here with no message and no state change.
        if (info.Code == 0)
        {
            PlayerInfoModel.getInstance().setMyCoin(info.SumCoin);
            // Stores the server's coin total before SendMessage asks the player object's scripts
            // to run OnShowCoin.
            player.SendMessage("OnShowCoin");
            //是否已经超过三倍的暴击
            PlayerInfoModel.getInstance().setIsDouble3(info.IsDouble3);
            //是否已经是四倍的暴击
            PlayerInfoModel.getInstance().setIsDouble4(info.IsDouble4);
            //是否已经是五倍的暴击
            PlayerInfoModel.getInstance().setIsDouble5(info.IsDouble5);
            //是否需要双倍奖励
            PlayerInfoModel.getInstance().setIsMysteriousPresent(info.IsSendMysterious);
            //是否发超值
            PlayerInfoModel.getInstance().setIsNewPresent(info.IsSendNew);         
            player.SendMessage("OnShowPresentIcon");
            ShowMessage("购买成功!");
            // When the reply sets IsRequesBall, a second request refreshes the ball list.
            if (info.IsRequesBall)
            {
                OnShowBallInfo();
            }
        }
    }
    private void OnShowBallInfo()
    {
        // Sends the ball-list request and routes the typed reply to GetBasketBallInfo.
        base.RequestCookie<GetUserBallInfoResponse>(RequestHelper.BuildRequestUrl("User", "d", null), new RequestHelper.RequestCallback<GetUserBallInfoResponse>(this.GetBasketBallInfo), false, true);
    }

    private void GetBasketBallInfo(GetUserBallInfoResponse info)
    {
        if (info.Code == 0)
        {
            List<UserBallInfo> list = new List<UserBallInfo>();
            // A null list returns before setUserInfoInfoList, so BasketBallModel keeps its
            // previous list; an empty list instead stores an empty one.
            if (info.List == null) {
                return;
            }
            for (int i = 0; i < info.List.Count; i++)
            {
                UserBallInfo userBall = new UserBallInfo();
                userBall.Speed = info.List[i].Speed;
                userBall.BallId = info.List[i].BallId;
                userBall.Level = info.List[i].Level;
                userBall.LockLevel = info.List[i].LockLevel;
                userBall.Accurate = info.List[i].Accurate;
                userBall.NextIntensifyCoin = info.List[i].NextIntensifyCoin;
                userBall.Status = info.List[i].Status;
                userBall.MaxAccurate = info.List[i].MaxAccurate;
                userBall.MaxSpeed = info.List[i].MaxSpeed;
                list.Add(userBall);
                //设置当前使用的篮球索引
                if (userBall.Status == 1)
                {
                    // The stored index is 1-based: if the third entry (i = 2) has Status 1, index
                    // 3 is set; with several such entries the last wins, and with none the
                    // previous index stays.
                    BasketBallModel.getInstance().setCurrentBallIndex((i + 1));
                }
            }
            BasketBallModel.getInstance().setUserInfoInfoList(list);
        }
    }

    //当窗口关闭的时候调用
    void OnDisable()
    {
        //还原动画
        gameObject.GetComponent<TweenScale>().enabled = true;
        GetComponent<TweenScale>().ResetToBeginning();
        // Rewinds the scale tween and plays it forward each time the shop is disabled.
        gameObject.GetComponent<TweenScale>().PlayForward();
    }

    public void ShowMessage(string msg)
    {
        Message.Instance.ShowMessage(Ui, msg, null, null);
    }
}
