/*
 * Ends a ball's shot when it hits a Player- or Enemy-tagged object before the game is over. The
 * local user's side is found by matching the home id on Player hits and the away id on Enemy hits.
 * For that side it zeroes BallDestroyTime, and if NetSound has not marked a goal it reports a miss
 * to the server and resets the player's streak. Otherwise it handles the rival's ball, setting its
 * destroy time and resetting the AI streak when no goal was scored.
 */
using UnityEngine;
using Games.UnityBall.Entity;
using Entity.Enum;

public class OnRequestball :BaseScript
{

	private void OnCollisionEnter (Collision collision)
	{

		if (collision.gameObject.tag == "Player" && !ConfigHelper.isGameOver) {
			if (PlayerInfoModel.getInstance ().getUserId () == PlayerInfoModel.getInstance ().getHomeUserId () + string.Empty) {
				// isCollison lets only the first collision per ball act, and NetSound clears it on
				// a goal, which skips this block.
				if (ConfigHelper.isCollison) {
					ConfigHelper.BallDestroyTime = 0;
					ConfigHelper.isCollison = false;
					if (ConfigHelper.MyBallIsGoals == 0) {
						if (TourGameModel.getInstance ().getGameType () != 1) {
							RequestParameter p = new RequestParameter ();
							p.Add ("m", PlayerInfoModel.getInstance ().getCurrentMatchId ().ToString ());
							p.Add ("&g", 0);
							RequestCookie<RTBase> (RequestHelper.BuildRequestUrl ("Match", "goals", p), GetManagerCallback, false, false);
						}
						ConfigHelper.m_MyBallIsHot = 0;
					}
				}
			} else {
				if (ConfigHelper.isAiCollison) {
					// A bot rival's ball stays for 1 second, and a human rival's is destroyed at
					// once.
					if (PlayerInfoModel.getInstance ().getRivalIsBot () == 1) {
						ConfigHelper.BallAiDestroyTime = 1f;
					} else {
						ConfigHelper.BallAiDestroyTime = 0;
					}
					ConfigHelper.isAiCollison = false;
					if (ConfigHelper.AiBallIsGoals == 0) {
						ConfigHelper.m_AiBallIsHot = 0;
					}
				}
			}
		} else if (collision.gameObject.tag == "Enemy" && !ConfigHelper.isGameOver) {
			if (PlayerInfoModel.getInstance ().getUserId () == PlayerInfoModel.getInstance ().getAwayUserId () + string.Empty) {
				if (ConfigHelper.isCollison) {
					ConfigHelper.BallDestroyTime = 0;
					ConfigHelper.isCollison = false;
					if (ConfigHelper.MyBallIsGoals == 0) {
						if (TourGameModel.getInstance ().getGameType () != 1) {
							RequestParameter p = new RequestParameter ();
							p.Add ("m", PlayerInfoModel.getInstance ().getCurrentMatchId ().ToString ());
							p.Add ("&g", 0);
							RequestCookie<RTBase> (RequestHelper.BuildRequestUrl ("Match", "goals", p), GetManagerCallback, false, false);
						}
						ConfigHelper.m_MyBallIsHot = 0;
					}
				}
			} else {
				if (ConfigHelper.isAiCollison) {
					if (PlayerInfoModel.getInstance ().getRivalIsBot () == 1) {
						ConfigHelper.BallAiDestroyTime = 1f;
					} else {
						ConfigHelper.BallAiDestroyTime = 0;
					}
					ConfigHelper.isAiCollison = false;
					if (ConfigHelper.AiBallIsGoals == 0) {
						ConfigHelper.m_AiBallIsHot = 0;
					}
				}
			}
		}
	}


	private void GetManagerCallback (RTBase manager)
{   if(manager.Code == (int)RTCode.SUCCESS)   {
        	
        }
	}
}
