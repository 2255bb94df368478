/*
 * Fills the creation window's Themes and Types groups with one toggle per owned theme and per book
 * type, then selects the first of each. Picking a type changes the BookTypeImage sprite and passes
 * the type to TheCreating; the theme method does the same for BookTheme. Both look the sprite up
 * in Book.S.BookDic by the plain name, so each name needs a sprite there or the lookup throws.
 */
using UnityEngine;
using UnityEngine.UI;
// 创作窗口：选择类型和题材
public class BookImageCreat : MonoBehaviour
{
    public static BookImageCreat S;
    public GameObject ThemeToggle;
    public GameObject Themename;
    public GameObject TypeToggle;
    void Awake()
    {
        S = this;
    }
    void Start()
    {
        Transform themes = transform.Find("Themes");
        foreach (string theme in Bookmanerge.S.BookThemeList)
        {
            GameObject t = Instantiate(ThemeToggle);
            // Theme copies are named Theme_ plus the theme, and type copies Type_ plus the type.
            t.name = "Theme_" + theme;
            t.GetComponent<RectTransform>().SetParent(themes);
            t.GetComponent<Toggle>().group = themes.GetComponent<ToggleGroup>();
            GameObject n = Instantiate(Themename);
            n.GetComponent<Text>().text = theme;
            n.GetComponent<RectTransform>().SetParent(t.transform);
        }
        Transform types = transform.Find("Types");
        foreach (string type in Bookmanerge.S.BookTypeList)
        {
            GameObject t = Instantiate(TypeToggle);
            t.name = "Type_" + type;
            t.GetComponent<RectTransform>().SetParent(types);
            t.transform.Find("Label").GetComponent<Text>().text = type;
            t.GetComponent<Toggle>().group = types.GetComponent<ToggleGroup>();
            // The lambda captures this iteration's type, so each toggle reports its own type; only
            // switching on reacts, not the toggle the group switches off.
            t.GetComponent<Toggle>().onValueChanged.AddListener((bool on) =>
            {
                if (on)
                {
                    ChnageBookTypeImage(type);
                }
            });
        }
        // 默认选中第一个类型和第一个题材
        themes.GetChild(0).GetComponent<Toggle>().isOn = true;
        // Theme toggles get no value listener in this file, so the first theme is applied by this
        // direct call; setting the first type toggle on below fires its listener instead. Both
        // lists must be non-empty.
        ChnageBookThemeImage(Bookmanerge.S.BookThemeList[0]);
        types.GetChild(0).GetComponent<Toggle>().isOn = true;
    }
    public void ChnageBookThemeImage(string name)
    {
        GameObject.Find("BookTheme").GetComponent<Image>().sprite = Book.S.BookDic[name];
        TheCreating.S.ThemeName(name);
    }
    public void ChnageBookTypeImage(string name)
    {
        GameObject.Find("BookTypeImage").GetComponent<Image>().sprite = Book.S.BookDic[name];
        TheCreating.S.TypeName(name);
    }
}
