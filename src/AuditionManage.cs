/*
 * Play looks up the Role object on each call and plays clip i once on its AudioSource; i must lie
 * inside Clips.
 */
using UnityEngine;
// 音效管理：0 菜单，2 通知
public class AuditionManage : MonoBehaviour
{
    public static AuditionManage S;
    public AudioClip[] Clips;
    void Awake()
    {
        S = this;
    }
    public void Play(int i)
    {
        GameObject.Find("Role").GetComponent<AudioSource>().PlayOneShot(Clips[i]);
    }
}
