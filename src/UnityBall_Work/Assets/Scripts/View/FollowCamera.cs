/*
 * Sways the object about the vertical axis at 0.5 degrees per second, one way for the first five
 * seconds and back for the next five, repeating roughly every ten seconds.
 */
using UnityEngine;

public class FollowCamera : BaseScript
{
	private float  timer;
	private int index;
	private bool isOnlyOne=true;
	private float time=-1;
	public FollowCamera() {}
	void Start ()
	{
		isOnlyOne=true;
	}
	void Update ()
	{	if(time>-1&&time<=5){
			time+=Time.deltaTime;
		}
		timer+=Time.deltaTime;
		if(timer<5f){
			transform.Rotate( Vector3.up * Time.deltaTime*-0.5f );
		}else {
			transform.Rotate( Vector3.up * Time.deltaTime*0.5f );
			if(timer>10){
				timer=0f;
			}
		}
	}
}
