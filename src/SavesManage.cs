/*
 * Writes the game state to five JSON files under Application.persistentDataPath, whose paths are
 * built in Awake. Update triggers MakeSaves once each morning: when the clock reads 8 and the Save
 * flag is false, it saves and sets the flag, and the flag is cleared again once the clock reaches
 * 9. Each Save method copies values from other singletons into a serializable class, stores it in
 * Personlist, serializes it with LitJson and passes the JSON through ToChinese. The draft and
 * updating-book files are deleted instead of written when those activities are not active.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using System.IO;
using System;
using System.Text.RegularExpressions;
[Serializable]
public class RoleSaves
{
    public string Name;
    public int Sex;
    public int Light;
    public int Fans;
    public int Money;
    public int[] Skills;
    public int Speed;
    public int Day;
    public int Moon;
    public string HotType;
    public string HotTheme;
    public int[] Guides;
    public int Age;
    public int Higest;
    public int Level;
    public int Enegy;
    public int[] Days;
    public int[] Moons;
}

[Serializable]
public class CaogaoSaves
{
    public string TTt;
    public string TTa;
    public int[] NowNum = new int[4];
    public int[] EndNum;
    public int Process;
}

[Serializable]
public class TypeThemeSaves
{
    public List<string> ThemeList;
}

[Serializable]
public class HouseSaves
{
    public int HouseLevel;
    public int DeskLevel;
    public int BedLevel;
    public int BookcaseLevel;
    public int AircontrolLevel;
    public int TVLevel;
    public int HouseJindu;
    public int JiajuJindu;
    public List<string> Up;
    public string HL;
    public string JL;
    public List<string> LetterList;
}
[Serializable]
public class SaveList
{
    /// <summary>
    /// Holds the most recent snapshot of each save file; each Save method replaces one field.
    /// </summary>
    public RoleSaves rolesaves = new RoleSaves();
    public HouseSaves housesaves = new HouseSaves();
    public TypeThemeSaves themelist = new TypeThemeSaves();
    public CaogaoSaves Draftfile = new CaogaoSaves();
    public TheUpdateingBookItem Updating = new TheUpdateingBookItem();
}
public class SavesManage : MonoBehaviour
{

    public SaveList Personlist = new SaveList();

    public string RolePath;
    public string HousePath;
    public string ThemePath;
    public string DraftPath;
    public string UpdatePath;

    /// <summary>
    /// Starting at true means a session does not save at its first 8 o'clock until the clock has
    /// passed 9 once.
    /// </summary>
    public bool Save = true;

    void Awake()
    {
        Save = true;

        RolePath = Application.persistentDataPath + "/JsonPerson.json";

        HousePath = Application.persistentDataPath + "/HouseFile.json";

        ThemePath = Application.persistentDataPath + "/ThemeFile.json";

        DraftPath = Application.persistentDataPath + "/DraftFile.json";

        UpdatePath = Application.persistentDataPath + "/UpdateFile.json";
    }

    void Update()
    {
        // Because Save is set to true here, staying at 8 for many frames still saves only once.
        if (Main.S.TimeShow == 8 && Save == false)
        {
            MakeSaves();
            FinshBook.S.SaveFinsh();
            Save = true;
            ThinkandCom.S.Addthink("早上好！");
            print("存档成功");

        }
        if (Main.S.TimeShow >= 9)
        {
            Save = false;
        }

    }

    public void MakeSaves()
    {
        SavePerson();
        SaveHouse();
        SaveTheme();
        SaveDraft();
        SaveUpdating();
    }

    public void SavePerson()
    {
        RoleSaves rs = new RoleSaves();
        rs.Name = ToChinese(Role.Name);
        rs.Sex = Role.Sex;
        rs.Light = Role.Light;
        rs.Money = Main.Money;
        // The array reference is stored as is, so the snapshot shares storage with Role.Skill
        // until it is serialized.
        rs.Skills = Role.Skill;
        rs.Fans = (int)Role.Fans;
        rs.Speed = Role.Speed;
        rs.Day = Main.Day;
        rs.Moon = Main.Moon;
        rs.HotType = Fitness.S.Hots[0];
        rs.HotTheme = Fitness.S.Hots[1];
        rs.Guides = Guide.S.Guides;
        rs.Age = Role.S.Age;
        rs.Higest = Role.S.HighestDingyue;
        rs.Level = LightandStudy.S.Level;
        string path = RolePath;
        rs.Enegy = Role.Enegy;
        rs.Days = EventMake.S.Days;
        rs.Moons = EventMake.S.Moon;
        Personlist.rolesaves = rs;

        // CreateText creates the file or overwrites an existing one.
        StreamWriter writer = new FileInfo(path).CreateText();

        string json = ToChinese(JsonMapper.ToJson(Personlist.rolesaves));

        writer.WriteLine(json);

        writer.Close();
        writer.Dispose();
    }

    public void SaveHouse()
    {
        HouseSaves hs = new HouseSaves();
        hs.HouseLevel = HouseManage.S.HouseLevel;
        hs.DeskLevel = HouseManage.S.DeskLevel;
        hs.BedLevel = HouseManage.S.BedLevel;
        hs.AircontrolLevel = HouseManage.S.AirControl;
        hs.BookcaseLevel = HouseManage.S.BookCase;
        hs.TVLevel = HouseManage.S.TVlevel;
        hs.HouseJindu = LevelUp.S.HouseJindu;
        hs.JiajuJindu = LevelUp.S.JiajuJindu;
        hs.Up = LevelUp.S.JiajuUPlist;
        hs.LetterList = LetterManerge.S.Lelist;
        // The two flags are stored as the strings T and F.
        if (LevelUp.S.JiajuUp)
        {
            hs.JL = "T";
        }
        else
        {
            hs.JL = "F";
        }
        if (LevelUp.S.HouseLevel)
        {
            hs.HL = "T";
        }
        else
        {
            hs.HL = "F";
        }
        string path = HousePath;
        Personlist.housesaves = hs;

        StreamWriter writer = new FileInfo(path).CreateText();

        string json = ToChinese(JsonMapper.ToJson(Personlist.housesaves));

        writer.WriteLine(json);

        writer.Close();
        writer.Dispose();
    }

    public void SaveTheme()
    {
        TypeThemeSaves ttss = new TypeThemeSaves();
        ttss.ThemeList = Bookmanerge.S.BookThemeList;

        string path = ThemePath;
        Personlist.themelist = ttss;

        StreamWriter writer = new FileInfo(path).CreateText();

        string json = ToChinese(JsonMapper.ToJson(Personlist.themelist));

        writer.WriteLine(json);

        writer.Close();
        writer.Dispose();

    }

    public void SaveDraft()
    {
        string path = DraftPath;
        if (TheCreating.Drafting == false)
        {
            // Removes any stale draft so a later load finds none; File.Delete does not throw when
            // the file is already absent.
            File.Delete(path);
            return;
        }
        CaogaoSaves cs = new CaogaoSaves();
        cs.TTt = TheCreating.S.TTN[0];
        cs.TTa = TheCreating.S.TTN[1];
        cs.EndNum = TheCreating.S.TheEndNum;
        // NowNum already has 4 slots from its initializer, and each value is converted with an int
        // cast.
        for (int i = 0; i < 4; i++)
        {
            cs.NowNum[i] = (int)TheCreating.S.TheCreatNum[i];
        }
        cs.Process = TheCreating.S.PPS;

        Personlist.Draftfile = cs;

        StreamWriter writer = new FileInfo(path).CreateText();

        string json = ToChinese(JsonMapper.ToJson(Personlist.Draftfile));

        writer.WriteLine(json);

        writer.Close();
        writer.Dispose();

    }

    public void SaveUpdating()
    {
        string path = UpdatePath;
        // Same pattern as SaveDraft: no book being uploaded means the file is removed.
        if (TheUpdatingBook.Uploading == false)
        {
            File.Delete(path);
            return;
        }

        Personlist.Updating = TheUpdatingBook.S.UpdatingBook;

        StreamWriter writer = new FileInfo(path).CreateText();

        string json = ToChinese(JsonMapper.ToJson(Personlist.Updating));

        writer.WriteLine(json);

        writer.Close();
        writer.Dispose();
    }

    string ToChinese(string Chinese)
    {
        string strResult = new Regex(@"(?i)\\[uU]([0-9a-f]{4})").Replace(
         Chinese, delegate (Match m) {return ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString();});
        return strResult;
    }

}
