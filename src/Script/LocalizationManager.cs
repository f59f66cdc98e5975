/*
 * Chooses Chinese, Japanese or English from the system language in Awake, loads that language's
 * key=value text from Resources into a dictionary that GetValue reads, and lets SetFont give a
 * Text the matching font. Awake must run before any lookup, and Instance is the last manager to
 * wake.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多语言 根据系统语言读取文本和字体
/// </summary>
public class LocalizationManager : MonoBehaviour
{
    public static LocalizationManager Instance;
    //每种语言的字体 顺序同LanguageType
    public Font[] fontArray;
    private LanguageType language;
    private Dictionary<string, string> textDic = new Dictionary<string, string>();

    private void Awake()
    {
        Instance = this;
        switch (Application.systemLanguage)
        {
            case SystemLanguage.Chinese:
            case SystemLanguage.ChineseSimplified:
            case SystemLanguage.ChineseTraditional: language = LanguageType.Chinese; break;
            case SystemLanguage.Japanese: language = LanguageType.Japanese; break;
            default: language = LanguageType.English; break;
        }
        //每行 key=value
        TextAsset textAsset = Resources.Load<TextAsset>("Localization/" + language);
        foreach (string line in textAsset.text.Split('\n'))
        {
            int index = line.IndexOf('=');
            if (index > 0)
            {
                // Splits at the first '=', so "a=b=c" maps a to "b=c"; only the value is trimmed,
                // and a repeated key keeps its last value.
                textDic[line.Substring(0, index)] = line.Substring(index + 1).Trim();
            }
        }
    }

    //没有的key返回null
    public string GetValue(string key)
    {
        return textDic.GetValue(key);
    }

    public void SetFont(Text text)
    {
        text.font = fontArray[(int)language];
    }
}
