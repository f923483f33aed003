/*
 * Resets ConfigHelper's goal counters for both sides on every Start. Only when they are still
 * null, it fills the static player and enemy prefab lists with seven assigned objects each,
 * ball1..ball7 and enemy1..enemy7 at indices 0..6. Because the lists are static and filled only
 * once, a later Start in another scene keeps the objects assigned the first time.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class LoadBall : MonoBehaviour
{
	public GameObject ball1;
	public GameObject ball2;
	public GameObject ball3;
	public GameObject ball4;
	public GameObject ball5;
	public GameObject ball6;
	public GameObject ball7;
	
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject enemy4;
	public GameObject enemy5;
	public GameObject enemy6;
	public GameObject enemy7;
	
	// Use this for initialization
	void Start () {
		ConfigHelper.MyBallIsGoals=0;
		ConfigHelper.AiBallIsGoals=0;
		if(ConfigHelper.BallEnemeyList==null){
			ConfigHelper.BallEnemeyList=new List<UnityEngine.Object>();
			ConfigHelper.BallEnemeyList.Add(enemy1);
			ConfigHelper.BallEnemeyList.Add(enemy2);
			ConfigHelper.BallEnemeyList.Add(enemy3);
			ConfigHelper.BallEnemeyList.Add(enemy4);
			ConfigHelper.BallEnemeyList.Add(enemy5);
			ConfigHelper.BallEnemeyList.Add(enemy6);
			ConfigHelper.BallEnemeyList.Add(enemy7);
		}
		if(ConfigHelper.BallPlayerList==null){
			ConfigHelper.BallPlayerList=new List<UnityEngine.Object>();
			ConfigHelper.BallPlayerList.Add(ball1);
			ConfigHelper.BallPlayerList.Add(ball2);
			ConfigHelper.BallPlayerList.Add(ball3);
			ConfigHelper.BallPlayerList.Add(ball4);
			ConfigHelper.BallPlayerList.Add(ball5);
			ConfigHelper.BallPlayerList.Add(ball6);
			ConfigHelper.BallPlayerList.Add(ball7);
		}
	}
}
