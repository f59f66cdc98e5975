/*
 * Checks the knapsack after a new game: items given through the password input, their slot, name
 * text and outline, Top and Bottom browsing, using and destroying the selected item, the saved
 * item list across a restart, and the collection panel. Each test starts from the constructor's
 * NewGame click, and most checks read the printed screen or the PlayerPrefs saves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests : GameTest
{
    public ItemTests() => Click("Start/NewGame");

    [Fact]
    public void CheatCodeGivesAnItemWhoseSlotPopsAndShowsItsName()
    {
        // An id with no item adds no slot; "3" then gives the candle, whose slot is not yet at
        // scale one after the Click's half second and reaches it within 0.3 seconds more.
        GetItem("abc");
        Assert.DoesNotContain("Item(Clone)", Screen);
        GetItem("3");
        Transform slot = Get<Transform>("Game/Knapsack/ItemBg/Item(Clone)");
        Assert.NotEqual(Vector3.one, slot.localScale);
        Assert.Contains("NameText \"Candle\"", Screen);
        Host.Run(0.3f);
        Assert.Equal(Vector3.one, slot.localScale);
        GetItem("1");
        Assert.Contains("<key>", Screen);
        Assert.DoesNotContain("<candle>", Screen);
        // The save lists ids in the order given, each followed by a comma, while the newest item
        // (key) is the one shown.
        Assert.Equal("3,1,", PlayerPrefs.GetString("Itemlist"));
        // Two more seconds hide the name text.
        Host.Run(2);
        Assert.False(Shown("Game/Knapsack/NameText"));
    }

    [Fact]
    public void SelectingTogglesTheOutline()
    {
        GetItem("2");
        Host.Run(2);
        Click("Game/Knapsack/ItemBg");
        Assert.Contains("<gem> RGBA(0.20, 0.20, 0.20, 1.00)", Screen);
        Assert.Contains("NameText \"Gem\"", Screen);
        Click("Game/Knapsack/ItemBg");
        Assert.Contains("<gem>\n", Screen);
    }

    [Fact]
    public void TopAndBottomCycleAndWrap()
    {
        // Browsing an empty knapsack must log no error.
        Assert.DoesNotContain("Error", Log(() => Click("Game/Knapsack/Top", "Game/Knapsack/Bottom")));
        GetItem("1");
        GetItem("2");
        GetItem("3");
        // Given key, gem, candle, the newest (candle) shows first; Top steps back through gem and
        // key and wraps to candle, and Bottom from candle wraps to key.
        Click("Game/Knapsack/Top");
        Assert.Contains("<gem>", Screen);
        Click("Game/Knapsack/Top", "Game/Knapsack/Top");
        Assert.Contains("<candle>", Screen);
        Click("Game/Knapsack/Bottom");
        Assert.Contains("<key>", Screen);
    }

    [Fact]
    public void UsingTheSelectedItemAndLosingIt()
    {
        GetItem("1");
        GetItem("3");
        Click("Game/Knapsack/Top", "Game/Knapsack/ItemBg");
        // UseItem is true only for the selected item's id (key, after one Top); destroying it
        // leaves the candle shown and only "3," saved.
        Assert.True(Knapsack.Instance.UseItem(1) && !Knapsack.Instance.UseItem(3));
        Knapsack.Instance.DestroyCurItem();
        Host.Run(0.5f);
        Assert.Contains("<candle>", Screen);
        Assert.Equal("3,", PlayerPrefs.GetString("Itemlist"));
    }

    [Fact]
    public void KnapsackComesBackAndKDeletesTheSaves()
    {
        GetItem("1");
        GetItem("3");
        Restart();
        Click("Start/Continue");
        Assert.True(Knapsack.Instance.FindItemById(1) && Knapsack.Instance.FindItemById(3));
        Host.Press(KeyCode.K);
        Host.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("hasSave"));
    }

    [Fact]
    public void CollectionBrowsesAndKeepsWhatIsUnlocked()
    {
        Click("Game/MusicBox", "Game/Menu", "System/Start", "Start/Collection");
        Assert.Contains("Name \"\"\n    Des \"Not collected yet.\"", Screen);
        // Left is still disabled a tenth of a second after Right is clicked, and Right is usable
        // again within another half second; the music box unlocked earlier stays shown after a
        // restart.
        Host.Click("Canvas/Collection/Right");
        Host.Run(0.1f);
        Assert.False(Get<Button>("Collection/Left").interactable);
        Host.Run(0.5f);
        Assert.True(Get<Button>("Collection/Right").interactable);
        Assert.Contains("Entry1\n", Screen);
        Assert.Contains("Name \"Music box\"\n    Des \"It still plays a tune.\"", Screen);
        Restart();
        Click("Start/Collection", "Collection/Right");
        Assert.Contains("Name \"Music box\"", Screen);
    }
}
