/*
 * Scores goals when a collider enters this trigger, updating both score labels and the streak
 * state shared through ConfigHelper. A Player-tagged collider counts toward nCount and any other
 * collider toward otherCount. In each case the local user id, checked against the home or away id,
 * decides which side the goal goes to. It either feeds the player's own streak, stored score and
 * server report, or the rival's streak and score. A streak of three or more earlier goals adds
 * bonus points and shows the combo digit, which a coroutine hides half a second later.
 * OnRequestball reads the flags set here.
 */
using UnityEngine;
using System.Collections;
using Games.UnityBall.Entity;
using Entity.Enum;
public class NetSound :BaseScript
{
	public  AudioClip audioNet;
	/// <summary>
	/// Goals counted for Player-tagged colliders, streak bonuses included, and shown in mytext.
	/// </summary>
	public int nCount = 0;
	/// <summary>
	/// The same tally for every collider not tagged Player, shown in othertext.
	/// </summary>
	public int otherCount = 0;
	public UILabel mytext;
	public UILabel othertext;
	public AudioClip audioPlayer;
	public Animation ain;
	public UILabel myName;
	public UILabel otherName;
	public UILabel combLabel; // 连击
	
	private int combo;
	/// <summary>
	/// Digit sprite that onShowComb renames to the streak count.
	/// </summary>
	public UISprite sp1;
	public UISprite sp2;
	/// <summary>
	/// Shown when a streak of three or more scores, and hidden by onShowComboWaitTime or by a goal
	/// made without a streak.
	/// </summary>
	public GameObject spOb1;
	public GameObject spOb2;

	private void Awake(){
	
	}

	private void Start(){
		myName.text=PlayerInfoModel.getInstance().getHomeName();
		otherName.text=PlayerInfoModel.getInstance().getAwayName();
	}

	private void OnTriggerEnter (Collider other) {
		// Both sounds play on every entry at a fixed world point, before the tag and game-over
		// checks.
		AudioSource.PlayClipAtPoint(audioNet, new Vector3(1, 1, 1));
		AudioSource.PlayClipAtPoint(audioPlayer, new Vector3(1, 1, 1), 0.3f);
		if (other.tag == "Player")
		{
		if(!ConfigHelper.isGameOver){
			nCount+=1;
			// The ids are compared as strings, so the numeric home id is turned into one by
			// appending an empty string.
			if(PlayerInfoModel.getInstance().getUserId()==PlayerInfoModel.getInstance().getHomeUserId()+string.Empty){
				// Example: with m_MyBallIsHot at 5 this goal adds 1 base, 1 for three or more and
				// 1 for five or more, so 3 points, and the streak becomes 6. At 2 it adds only 1,
				// and the streak becomes 3, which earns the bonus on the next goal.
				if(ConfigHelper.m_MyBallIsHot>=3){ // 显示连击
						spOb1.SetActive(true);
						spOb2.SetActive(true);
						combLabel.enabled = true;
						combLabel.color = Color.red;
						int my=ConfigHelper.m_MyBallIsHot;
			          
						// The shown streak is capped at 9 so it stays a single digit for
						// onShowComb.
						if(my>=9){
						  my=9;}
						onShowComb(my);
						StartCoroutine (onShowComboWaitTime(0.5f));
						nCount+=1;
						if(ConfigHelper.m_MyBallIsHot>=5){
							nCount+=1;
						}
					}else{
						spOb1.SetActive(false);
						spOb2.SetActive(false);
					}
				
				PlayerInfoModel.getInstance().setPlayerScore(nCount);
				
				// Game type 1 skips the server goal report, and every other type sends g=1 for the
				// current match.
				if(TourGameModel.getInstance().getGameType()!=1){
				RequestParameter p = new RequestParameter();
				p.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId().ToString());
				p.Add("&g", 1);
				RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "goals", p), GetManagerCallback, false, false);
				}
				// Marks the ball as having scored and clears isCollison, so a later OnRequestball
				// collision neither resets the streak nor reports a miss.
				ConfigHelper.BallDestroyTime=0.2f;
				ConfigHelper.isCollison=false;
				ConfigHelper.MyBallIsGoals=1;
				ConfigHelper.m_MyBallIsHot++;
				
			}else{
				
				if(ConfigHelper.m_AiBallIsHot>=3){
					nCount+=1;
					if(ConfigHelper.m_AiBallIsHot>=5){
						nCount+=1;
					}
				}
				PlayerInfoModel.getInstance().setRivalScore(nCount);
				
				// A bot rival's ball lingers 1 second and a human rival's lingers 0.5.
				if(PlayerInfoModel.getInstance().getRivalIsBot()==1){
					ConfigHelper.BallAiDestroyTime=1f;
				}else{
		          ConfigHelper.BallAiDestroyTime=0.5f;}
				ConfigHelper.isAiCollison=false;
				ConfigHelper.m_AiBallIsHot++;
				ConfigHelper.AiBallIsGoals=1;
				
			}
		
			GameObject.Find("qw").GetComponent<Animation>().Play("idle");
			}
		}else{
			if(!ConfigHelper.isGameOver){
			otherCount+=1;
			// Mirrors the home branch for the away user. Here the streak is raised before the
			// score is stored.
			if(PlayerInfoModel.getInstance().getUserId()==PlayerInfoModel.getInstance().getAwayUserId()+string.Empty){
				if(ConfigHelper.m_MyBallIsHot>=3){ // 显示连击
						spOb1.SetActive(true);
						spOb2.SetActive(true);
						combLabel.enabled = true;
						combLabel.color = Color.red;
						int my=ConfigHelper.m_MyBallIsHot;

						if(my>=9){
						  my=9;}
						onShowComb(my);
						StartCoroutine (onShowComboWaitTime(0.5f));
						otherCount+=1;
						if(ConfigHelper.m_MyBallIsHot>=5){
							otherCount+=1;
						}
						}else{
							spOb1.SetActive(false);
							spOb2.SetActive(false);
						}
						
				ConfigHelper.m_MyBallIsHot++;
				PlayerInfoModel.getInstance().setPlayerScore(otherCount);
				
				if(TourGameModel.getInstance().getGameType()!=1){
				RequestParameter p = new RequestParameter();
				p.Add("m", PlayerInfoModel.getInstance().getCurrentMatchId().ToString());
				p.Add("&g", 1);
				RequestCookie<RTBase>(RequestHelper.BuildRequestUrl("Match", "goals", p), GetManagerCallback, false, false);
				}
				ConfigHelper.BallDestroyTime=0.2f;
				ConfigHelper.isCollison=false;
				ConfigHelper.MyBallIsGoals=1;
			}else{
				
					if(ConfigHelper.m_AiBallIsHot>=3){
						otherCount+=1;
					if(ConfigHelper.m_AiBallIsHot>=5){
						otherCount+=1;
					}
				}
					
				PlayerInfoModel.getInstance().setRivalScore(otherCount);
				if(PlayerInfoModel.getInstance().getRivalIsBot()==1){
					ConfigHelper.BallAiDestroyTime=1f;
				}else{
		          ConfigHelper.BallAiDestroyTime=0.5f;}
				ConfigHelper.isAiCollison=false;
				ConfigHelper.m_AiBallIsHot++;
				ConfigHelper.AiBallIsGoals=1;
				
			}
			GameObject.Find("qw").GetComponent<Animation>().Play("idle");
			}
		}
		// Both labels refresh on every entry, including after game over when the counts have not
		// changed.
		mytext.text=nCount.ToString();
		othertext.text=otherCount.ToString();
		
		
	}

	private void GetManagerCallback(RTBase manager)
	{   if(manager.Code == (int)RTCode.SUCCESS)   {
        	
        }
	}

	/// <summary>
	/// Hides both combo objects after waitTime seconds, while combLabel stays enabled and red.
	/// </summary>
	IEnumerator onShowComboWaitTime(float waitTime)  // 连击
	{
		
		yield return new WaitForSeconds(waitTime);
		spOb1.SetActive(false);
		spOb2.SetActive(false);
	}
	
	/// <summary>
	/// Sets sp1 to the sprite named after the digit and shows spOb2. Both callers cap the value at
	/// 9, so the first branch is the one reached from this script.
	/// </summary>
	private void onShowComb(int value) // 显示连击次数
	{
		
		if(value<10){
			spOb2.SetActive(true);
			
			switch(value){
			case 0:
				sp1.spriteName="0";
				break;
			case 1:
				sp1.spriteName="1";
				break;
			case 2:
				sp1.spriteName="2";
				break;
			case 3:
				sp1.spriteName="3";
				break;
			case 4:
				sp1.spriteName="4";
				break;
			case 5:
				sp1.spriteName="5";
				break;
			case 6:
				sp1.spriteName="6";
				break;
			case 7:
				sp1.spriteName="7";
				break;
			case 8:
				sp1.spriteName="8";
				break;
			case 9:
				sp1.spriteName="9";
				break;
			default:
				break;
				
				}
			}else if(value<20&&value>=10){
			
			switch(value){
			case 0:
				sp1.spriteName="0";
				sp2.spriteName="1";
				break;
			case 1:
				sp1.spriteName="1";
				sp2.spriteName="1";
				break;
			case 2:
				sp1.spriteName="2";
				sp2.spriteName="1";
				break;
			case 3:
				sp1.spriteName="3";
				sp2.spriteName="1";
				break;
			case 4:
				sp1.spriteName="4";
				sp2.spriteName="1";
				break;
			case 5:
				sp1.spriteName="5";
				sp2.spriteName="1";
				break;
			case 6:
				sp1.spriteName="6";
				sp2.spriteName="1";
				break;
			case 7:
				sp1.spriteName="7";
				sp2.spriteName="1";
				break;
			case 8:
				sp1.spriteName="8";
				sp2.spriteName="1";
				break;
			case 9:
				sp1.spriteName="9";
				sp2.spriteName="1";
				break;
			default:
				break;

			}
				
		}
		
		
	
	}
	
}
