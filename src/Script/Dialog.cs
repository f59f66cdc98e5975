/*
 * Shows a single localized message on a Text component, which is hidden until a message is
 * requested. The public methods look up the text through LocalizationManager. A message either
 * fades out on its own through AutoHide or stays up until Hide is called. Only one fade runs at a
 * time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
    public static Dialog Instance;
    private Color textColor;
    private Text text;
    private void Awake()
    {
        // The Text must be fetched before its color is read, and the color is kept as the default
        // restored by ShowDialogByKey(string).
        text = GetComponent<Text>();
        Instance = this;
        textColor = text.color;
        //设置字体
        LocalizationManager.Instance.SetFont(text);
        // Deactivating here keeps the dialog hidden until the first message is shown.
        gameObject.SetActive(false);
    }

    private void ShowDialog(string str,Color color)
    {
        gameObject.SetActive(true);
        // Stopping all coroutines first keeps an older fade from hiding or dimming this new
        // message.
        text.text = str;
        //停止协程
        StopAllCoroutines();
        //开启协程
        StartCoroutine(AutoHide(color));
    }

    //根据key值去显示文本
    public void ShowDialogByKey(string key)
    { 
        //恢复本来的颜色
        text.color = textColor;
        string str = LocalizationManager.Instance.GetValue(key);
        if (str == null)
        {
            Debug.LogWarning("请输入正确的key");
            return;
        }
        ShowDialog(str,textColor);
    }

    //根据key和颜色显示
    public void ShowDialogByKey(string key,Color color)
    {
        //设置传入的颜色
        text.color = color;
        string str = LocalizationManager.Instance.GetValue(key);
        if (str == null)
        {
            Debug.LogWarning("请输入正确的key");
            return;
        }
        ShowDialog(str,color);
    }

    /// <summary>
    /// Keeps the text fully visible for 1.5 seconds, then lowers alpha by 0.02 each frame until it
    /// reaches zero and the dialog is deactivated; from alpha 1 this takes about 50 frames.
    /// </summary>
    IEnumerator AutoHide(Color color)
    {
        text.color = color;
        yield return new WaitForSeconds(1.5f);
        while(text.color.a > 0)
        {
            text.color -= new Color(0,0,0,0.02f);
            yield return new WaitForEndOfFrame();
        }
        gameObject.SetActive(false);
    }

    //根据key值去显示文本
    public void ShowDialogByKeyDontHide(string key)
    {
        //设置为黑色
        text.color = Color.black;
        string str = LocalizationManager.Instance.GetValue(key);
        if (str == null)
        {
            Debug.LogWarning("请输入正确的key");
            return;
        }
        // No fade is started here, and the call below cancels any fade that is running, so the
        // text stays until Hide or another Show call.
        gameObject.SetActive(true);
        text.text = str;
        //停止自动隐藏
        StopAllCoroutines();
    }

    /// <summary>
    /// 隐藏对话框
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
