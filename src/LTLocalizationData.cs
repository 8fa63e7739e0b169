/*
 * Holds one language's key-to-text table and prints it as the language name followed by one
 * Key/Value line per entry.
 */
using System.Collections.Generic;
using UnityEngine;

public class LTLocalizationData
{
    public string LanguageType;
    public Dictionary<string, string> LanguageData;

    public override string ToString()
    {
        var str = "LanguageType:" + LanguageType;//语言种类
        var list = new List<string>(LanguageData.Keys);
        for (int i = 0; i < list.Count; i++)
        {
            str += "\nKey:[" + list[i] + "]|Value:[" + LanguageData[list[i]] + "]";
        }
        return str;
    }
}
