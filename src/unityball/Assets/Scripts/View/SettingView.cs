/*
 * Settings panel that toggles music and opens an account panel. The on and off buttons slide
 * spPoint to x = 94 (on) or -94 (off), swap the two label colours, play or stop the Main Camera's
 * AudioSource and record the state in MusicManageModel. Update re-applies the slider position and
 * colours from that model every frame, so the model's state overrides any other change to them.
 */
using UnityEngine;
using Assets.Scripts.Manager;
using Games.UnityBall.Entity;

public class SettingView : BaseScript {
    public UILabel closeLabel;
    public UILabel openLabel;
    public GameObject spPoint;
    private AudioSource source; 
    public UIInput exchangeLabel;
    public GameObject player;

    public GameObject zhanghao;
    public SettingView()
    {

    }
    void Start()
    {
        closeLabel.color = Color.black;
        openLabel.color = Color.white;
        // GameObject.Find returns null when no object is named Main Camera, which makes this line
        // throw; both music buttons rely on source being set here.
        source = GameObject.Find("Main Camera").transform.GetComponent<AudioSource>();
    }

    public void closeView()
    {
        gameObject.SetActive(false);
    }
    //需求反馈
    public void onRequireClick() {
        // This handler and the next open the same zhanghao panel and hide this one; only the index
        // type differs, 0 here and 1 there.
        MusicManageModel.getInstance().setIndexType(0);
        zhanghao.SetActive(true);
        gameObject.SetActive(false);
    }
    //修改账户信息
    public void onRequireZhangHaoClick() {
        MusicManageModel.getInstance().setIndexType(1);
        zhanghao.SetActive(true);
        gameObject.SetActive(false);
    }
    //音乐开关按钮
    public void onCloseMusicClick()
    {
        print("关");
        spPoint.transform.localPosition = new Vector3(-94, spPoint.transform.localPosition.y, spPoint.transform.localPosition.z);
        MusicManageModel.getInstance().setIsClose(true);
        openLabel.color = Color.black;
        closeLabel.color = Color.white;
        // Update never touches the audio, so playback changes only through these two button
        // handlers.
        source.Stop();
    }
    //音乐开关打开按钮
    public void onOpenMusicClick()  
    {
        source.Play();
        print("开");
        spPoint.transform.localPosition = new Vector3(94, spPoint.transform.localPosition.y, spPoint.transform.localPosition.z);
        MusicManageModel.getInstance().setIsClose(false);
        closeLabel.color = Color.black;
        openLabel.color = Color.white;
    }
    
    void Update() {
        // Runs every frame, so a state set elsewhere in MusicManageModel shows up here even if no
        // button on this panel was clicked.
        if (MusicManageModel.getInstance().getIsclose() == true)
        {
            spPoint.transform.localPosition = new Vector3(-94, spPoint.transform.localPosition.y, spPoint.transform.localPosition.z);
            closeLabel.color = Color.white;
            openLabel.color = Color.black;
        }
        else
        {
            spPoint.transform.localPosition = new Vector3(94, spPoint.transform.localPosition.y, spPoint.transform.localPosition.z);
            closeLabel.color = Color.black;
            openLabel.color = Color.white;
        }
    }
    //当窗口关闭的时候调用
    void OnDisable()
    {
        //还原动画
        gameObject.GetComponent<TweenScale>().enabled = true;
        // Rewinds and replays the scale tween whenever the panel is disabled.
        GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().Play();
    }
}
