/*
 * Runs the start menu. Either the new-game button or the continue button is visible, depending on
 * the "hasSave" flag in PlayerPrefs. The other methods play a click sound and open the matching
 * panel through UIManager.
 */
using UnityEngine;


public class StartPanel : BasePanel
{
    public GameObject newGameButton;
    public GameObject continueGameButton;
    protected override void Awake()
    {
        base.Awake();
        if (GameManager.save)
        {
            Load();
        }
    }
    public void StartNewGame()
    {
        //重新开始
        AudioManager.Instance.GetPlayByName("click");
        //显示已经保存
        PlayerPrefs.SetInt("hasSave", 1);
        SwitchStartAndContinue();
        UIManager.Instance.ShowPanel(UIPanelName.Game);
    }
    public void ContinueGame()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanel(UIPanelName.Game);
    }

    public void SwitchStartAndContinue()
    {
        // Swaps whichever button is active, so it works only while exactly one of the two is
        // visible.
        if (newGameButton.activeSelf)
        {
            newGameButton.SetActive(false);
            continueGameButton.SetActive(true);
        }
        else
        {
            newGameButton.SetActive(true);
            continueGameButton.SetActive(false);
        }
    }

    public void ShowShop()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanel(UIPanelName.Shop);
    }

    public void ShowSystem()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanel(UIPanelName.System);
    }

    public void ShowCollection()
    {
        AudioManager.Instance.GetPlayByName("click");
        UIManager.Instance.ShowPanel(UIPanelName.Collection);
    }

    public void Load()
    {
        // The default setup shows the new-game button, so one swap switches it to continue.
        if(PlayerPrefs.GetInt("hasSave") == 1)
        {
            SwitchStartAndContinue();
        }    
    }
}
