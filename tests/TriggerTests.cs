/*
 * Checks the scene's triggers after a new game: the box opened with the drawer's item and kept
 * open across a restart, a wrong item, the drawer's saved active states, a trigger that needs no
 * item, the door's scene change, the eyes' brief white flash, and shop purchases answered unpaid
 * or paid.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class TriggerTests : GameTest
{
    public TriggerTests() => Click("Start/NewGame");

    [Fact]
    public void TriggerOpensWithItsItemAndStaysOpenOnTheNextStart()
    {
        bool opened = false;
        Get<SimpleTrigger>("Game/Box").OnTriggerOpen += () => opened = true;
        // The drawer gives the key (id 1); using it on the box spends it, so only the gem's id 2
        // stays saved.
        Click("Game/Drawer", "Game/Knapsack/ItemBg", "Game/Box");
        Assert.True(opened && Shown("Game/BoxOpen") && !Shown("Game/Box"));
        Assert.Contains("open ~open", Screen);
        Assert.Contains("Dialog \"The box opens. A gem lies inside.\"", Screen);
        Assert.Equal("2,", PlayerPrefs.GetString("Itemlist"));
        Restart();
        Click("Start/Continue");
        Assert.True(Shown("Game/BoxOpen") && !Shown("Game/Box") && !Shown("Dialog"));
        // On Continue the opened state comes back without replaying the sound or the dialog.
        Assert.DoesNotContain("open ~open", Screen);
        Assert.Equal("2,", PlayerPrefs.GetString("Itemlist"));
    }

    [Fact]
    public void WrongItemIsAMistake()
    {
        bool mistake = false;
        Get<SimpleTrigger>("Game/Box").OnTriggerMistake += () => mistake = true;
        GetItem("3");
        Click("Game/Knapsack/ItemBg", "Game/Box");
        Assert.True(mistake && Shown("Game/Box") && !Shown("Game/BoxOpen"));
        Assert.Contains("wrong ~wrong", Screen);
        Assert.Contains("Dialog \"The box is locked.\"", Screen);
    }

    [Fact]
    public void SimpleSaveKeepsActiveStates()
    {
        Click("Game/Drawer");
        // The Desk save holds one character per object; it reads "11" just after the click and
        // "01" after a restart, and a save too short for its objects must load without an error
        // log.
        Assert.Equal("11", PlayerPrefs.GetString("Desk"));
        Restart();
        Assert.Equal("01", PlayerPrefs.GetString("Desk"));
        Click("Start/Continue");
        Assert.True(Shown("Game/DrawerOpen") && !Shown("Game/Drawer"));
        Restart();
        PlayerPrefs.SetString("Desk", "0");
        Assert.DoesNotContain("Error", Log(() => Click("Start/Continue")));
        Assert.False(Shown("Game/Drawer"));
    }

    [Fact]
    public void ItemFreeTriggerOpensWithAnEmptyKnapsack()
    {
        Get<SimpleTrigger>("Game/Drawer").needToDestroyItem = true;
        Click("Game/Drawer");
        Assert.Equal("1,", PlayerPrefs.GetString("Itemlist"));
    }

    [Fact]
    public void DoorLoadsItsScene()
    {
        Get<SimpleChengeScene>("Game/Door").SceneName = "Nowhere";
        Assert.Contains("Error: Scene 'Nowhere'", Log(() => Click("Game/Door")));
        Get<SimpleChengeScene>("Game/Door").SceneName = "Room2";
        Click("Game/Door");
        Assert.Equal("Room2", SceneManager.GetActiveScene().name);
        Assert.Contains("Title \"Room 2\"", Screen);
    }

    [Fact]
    public void EyesFlashWhiteBriefly()
    {
        Image image = Get<Image>("Game/Eyes");
        int white = 0, longest = 0;
        // 300 frames of 0.02 seconds (six seconds) must show at least one white flash lasting one
        // to three frames in a row.
        for (int frame = 0; frame < 300; frame++)
        {
            Host.Run(0.02f);
            white = image.color.Equals(Color.white) ? white + 1 : 0;
            longest = System.Math.Max(longest, white);
        }
        Assert.InRange(longest, 1, 3);
    }

    [Fact]
    public void PurchaseAnsweredUnpaidAddsNothingAndPaidAddsItsCoins()
    {
        Click("Game/Menu", "System/Shop", "Shop/Coins2");
        Assert.True(Shown("WaitPanel"));
        // The stub store answers a second after the click; 0.6 more seconds past the Click's half
        // second covers it, and the wait panel closes either way.
        Host.Run(0.6f);
        Assert.False(Shown("WaitPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("tipsCount"));
        // paid is static, so it is set back at once to keep it out of later tests.
        IAPButton.paid = true;
        Click("Shop/Coins5");
        Host.Run(0.6f);
        IAPButton.paid = false;
        Assert.Equal(5, PlayerPrefs.GetInt("tipsCount"));
        Assert.False(Shown("WaitPanel"));
    }
}
