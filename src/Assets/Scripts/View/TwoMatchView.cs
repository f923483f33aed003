using UnityEngine;
using Assets.Scripts.Script.Model;

using Assets.Scripts.Script.Model.HttpModel;
using Entity.Response;
using Entity;
using Game.Utils;
using Assets.Scripts.Script.Internet;
using Ps;

public class TwoMatchView : BaseScript {
    public GameObject tourBtn;
    public GameObject matchBtn;
    /// <summary>
    /// Starts this instance.
    /// </summary>
	// Use this for initialization
	void Start () {      
	}

    /// <summary>
    /// Raises the championships click event.
    /// </summary>
    public void OnChampionshipsClick()
    {


        // Championships are not open yet, so the click only shows a notice.
        Message.Instance.ShowMessage(Ui, "暂未开放，敬请期待");
    }

  
    /// <summary>
    /// Raises the disable event.
    /// </summary>
    void OnDisable()
    {
        // Each time the view is hidden the scale tween is rewound to its start and played again.
        gameObject.GetComponent<TweenScale>().enabled = true;
        GetComponent<TweenScale>().ResetToBeginning();
        gameObject.GetComponent<TweenScale>().Play();

    }
}
