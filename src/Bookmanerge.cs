/*
 * Builds the type list from the first Theme entry of each Type in the Fitness JSON resource. It
 * then splits Fitness.S.Booktheme into owned themes, those listed in StartThemes, and the
 * remaining ones in BookThemelistPre.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
// 已拥有的题材：同一个题材只记一次
public class ThemeList : List<string>
{
    /// <summary>
    /// This Add hides List.Add, so duplicates are skipped only when the call goes through a
    /// ThemeList reference; a call through List&lt;string&gt; adds the theme anyway.
    /// </summary>
    public new void Add(string theme)
    {
        if (!Contains(theme))
        {
            base.Add(theme);
        }
    }
}
// 书的类型和题材
public class Bookmanerge : MonoBehaviour
{
    public static Bookmanerge S;
    public List<string> BookTypeList = new List<string>();
    public ThemeList BookThemeList = new ThemeList();
    public List<string> BookThemelistPre = new List<string>();
    public string[] StartThemes = { "都市", "学校", "穿越", "玄幻", "武侠" };
    // Fitness 要先醒来
    void Awake()
    {
        S = this;
        TextAsset F_t = Resources.Load("Fitness") as TextAsset;
        foreach (Fitlist f in JsonMapper.ToObject<ListFit>(F_t.text).Type)
        {
            BookTypeList.Add(f.Theme[0]);
        }
        foreach (string theme in Fitness.S.Booktheme)
        {
            if (System.Array.IndexOf(StartThemes, theme) >= 0)
            {
                BookThemeList.Add(theme);
            }
            else
            {
                BookThemelistPre.Add(theme);
            }
        }
    }
}
