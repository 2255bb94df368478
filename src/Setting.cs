/*
 * Opens the audio settings panel and sets its two sliders from the camera and role AudioSources.
 * While the panel exists, the slider values are copied back each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Setting : MonoBehaviour
{
    static public Setting S;
    public GameObject Set;
    Slider Bgm;
    Slider FBX;
    GameObject A;
    private void Awake()
    {
        S = this;
    }
    private void Update()
    {
        // A destroyed panel tests false, so the syncing stops once the panel is closed.
        if(A)
        {
            GameObject.Find("Main Camera").GetComponent<AudioSource>().volume = Bgm.value;
            GameObject.Find("Role").GetComponent<AudioSource>().volume = FBX.value;
        }
    }
    public void OpenSetting()
    {
        A = Instantiate(Set);
        A.GetComponent<RectTransform>().SetParent(GameObject.Find("Event2").transform);
        Event.S.SetThePostion(A, 0, 0, 0, 0);
        GameObject primen = GameObject.Find("BackMain").gameObject;
        Bgm = A.transform.Find("Image").Find("BgmCon").GetComponent<Slider>();
        FBX = A.transform.Find("Image").Find("FBXcon").GetComponent<Slider>();
        // The sliders are set before any Update runs, so opening the panel does not change the
        // volumes.
        Bgm.value = GameObject.Find("Main Camera").GetComponent<AudioSource>().volume;
        FBX.value = GameObject.Find("Role").GetComponent<AudioSource>().volume;
        if(GameObject.Find("MainMenu")){
            primen.SetActive(false);
        }
    }
}
