/*
 * Runs the system menu. The mute buttons call AudioManager and show a "close" marker when sound or
 * music is off. The navigation buttons open the shop or Reset panel, pop this panel, or clear the
 * panel stack back to the Start panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SystemPanel : BasePanel
{
    private GameObject audioCloseImage;
    private GameObject musicCloseImage;

    /// <summary>
    /// Both flags start true and change only when the buttons are clicked, so the markers assume
    /// audio and music are on at first.
    /// </summary>
    private bool hasAudio = true;
    private bool hasMusic = true;
    protected override void Awake()
    {
        base.Awake();
        audioCloseImage = transform.Find("audioBg/close").gameObject;
        musicCloseImage = transform.Find("musicBg/close").gameObject;
    }
    
    public void OnClickMuteMusic()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetMuteMusic();
        hasMusic = !hasMusic;
        if (hasMusic)
        {
            musicCloseImage.SetActive(false);
        }
        else
        {
            musicCloseImage.SetActive(true);
        }

    }
    public void OnClickMuteAudio()
    {
        AudioManager.Instance.GetPlayByName("click");
        AudioManager.Instance.SetAudioMute();
        hasAudio = !hasAudio;
        if (hasAudio)
        {
            audioCloseImage.SetActive(false);
        }
        else
        {
            audioCloseImage.SetActive(true);
        }
    }
    public void BackToStart()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ClearAndShowPanel(UIPanelName.Start);
    }
    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanel(UIPanelName.Shop);
    }
    public void ContinueGame()
    {
        AudioManager.Instance.GetPlayByName("click");
        // Continue and exit both just pop this panel, which shows the panel below it again.
        UIManager.Instance.PopPanel();
    }
    public void OnClickExit()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.PopPanel();
    }

    public void Reset()
    {
        UIManager.Instance.ShowPanel(UIPanelName.Reset);
    }
}
