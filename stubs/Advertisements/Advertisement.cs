// Stand-in for Unity Ads (UnityEngine.Advertisements): a placeholder so that AdsPanel's using compiles; no ad is shown.
namespace UnityEngine.Advertisements;

public static class Advertisement { }
