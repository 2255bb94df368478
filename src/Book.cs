/*
 * Awake indexes each sprite under the Book resources folder by its name; a later sprite with the
 * same name replaces an earlier one.
 */
using System.Collections.Generic;
using UnityEngine;
// 每个类型和题材的图片，以名字查找
public class Book : MonoBehaviour
{
    public static Book S;
    public Dictionary<string, Sprite> BookDic = new Dictionary<string, Sprite>();
    void Awake()
    {
        S = this;
        foreach (Sprite s in Resources.LoadAll<Sprite>("Book"))
        {
            BookDic[s.name] = s;
        }
    }
}
