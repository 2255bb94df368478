/*
 * Links a theme toggle to the book cover: Start reads the theme name from the child
 * Themename(Clone), and switching the toggle on passes that name to BookImageCreat.
 */
using UnityEngine;
using UnityEngine.UI;

public class ListenToggle : MonoBehaviour
{
    public string Name;
    private void Start()
    {
        Name = gameObject.transform.Find("Themename(Clone)").GetComponent<Text>().text;
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener((bool value) =>
        {
            On(gameObject.GetComponent<Toggle>(), value);
        });
    }

    public void On(Toggle to,bool value)
    {
        if (value)
        {
            BookImageCreat.S.ChnageBookThemeImage(Name);
        }
        else
        {
            print("空");
        }
    }
}
