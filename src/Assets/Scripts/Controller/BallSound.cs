/*
 * Plays the attached AudioSource at full volume each time this object's collider hits something.
 */
using UnityEngine;


public class BallSound : MonoBehaviour
{
    AudioSource myAudio;

    void Start()
    {
        //获取对象中的 AudioSource组件信息；
        myAudio = GetComponent<AudioSource>();
    }

    void OnCollisionEnter(Collision collision)
    {
        myAudio.Play();//音效开关
        myAudio.volume = 1f; //音量
    }

}
