/*
 * Loads the Rank text asset from Resources at startup and maps its JSON into RANK's two string
 * arrays.
 */
using UnityEngine;

public class RANK
{
    public string[] RoleRank;
    public string[] BookRank;
}
public class Rank : MonoBehaviour
{
    static public Rank S;
    public RANK rank;
    private void Awake()
    {
        S = this;
        TextAsset rankjson = Resources.Load<TextAsset>("Rank");
        rank = LitJson.JsonMapper.ToObject<RANK>(rankjson.text);
    }
}
