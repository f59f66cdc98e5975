/*
 * Lists the languages the game can be localized into.
 */
using UnityEngine;

//语言类型
public enum LanguageType
{
    Chinese,
    English,
    Japanese
}
