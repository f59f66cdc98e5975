/*
 * Checks panel navigation: the text start reading a click from standard input, New Game against
 * Continue across a restart, the panels opened from the start and from the game's menu and where
 * their exits lead, and the Reset panel sliding in and out and wiping progress.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class PanelTests : GameTest
{
    [Fact]
    public void TheStartReadsClicksAndPrintsTheScreen()
    {
        // Program.Main reads this one line, prints it after "> ", runs its frames and prints the
        // screen, then quits at end of input.
        Console.SetIn(new StringReader("click Canvas/Start/NewGame\n"));
        Assert.Contains("> click Canvas/Start/NewGame\nManagers ~music\n  click ~click\nCanvas\n  Game\n", Log(Program.Main));
    }

    [Fact]
    public void NewGameShowsGameAndNextStartOffersContinue()
    {
        Click("Start/NewGame");
        Assert.True(Shown("Game") && !Shown("Start"));
        Restart();
        Assert.True(Shown("Start/Continue") && !Shown("Start/NewGame"));
        Click("Start/Continue");
        Assert.True(Shown("Game"));
    }

    [Fact]
    public void StartOpensPanelsAndTheirExitsGoBack()
    {
        Click("Start/Shop");
        Assert.True(Shown("Shop") && Shown("Start"));
        Click("Shop/Exit", "Start/System");
        Assert.True(Shown("System") && Shown("Start") && !Shown("Shop"));
        Click("System/Exit", "Start/Collection");
        Assert.True(Shown("Collection") && !Shown("Start") && !Shown("System"));
        Click("Collection/Exit");
        Assert.True(Shown("Start") && !Shown("Collection"));
    }

    [Fact]
    public void SystemPanelFromTheGame()
    {
        Click("Start/NewGame", "Game/Menu");
        Assert.True(Shown("System") && Shown("Game"));
        Click("System/Continue", "Game/Menu", "System/Shop");
        Assert.True(Shown("Shop") && Shown("System"));
        Click("Shop/Exit", "System/Exit");
        Assert.True(!Shown("System") && Shown("Game"));
        Click("Game/Menu", "System/Start");
        Assert.True(Shown("Start") && !Shown("Game") && !Shown("System"));
    }

    [Fact]
    public void ResetSlidesInAndOutAndYesStartsAfresh()
    {
        Click("Start/NewGame", "Game/Drawer", "Game/MusicBox", "Game/Menu", "System/Reset");
        Transform reset = Host.Find("Canvas/Reset").transform;
        Assert.Equal(Vector3.zero, reset.localPosition);
        Click("Reset/No");
        // No slides the panel down to y -800 and hides it; Yes then resets, so a new game has no
        // items and the collection entry shows black again.
        Assert.Equal(new Vector3(0, -800, 0), reset.localPosition);
        Assert.True(!Shown("Reset") && Shown("System"));
        Click("System/Reset", "Reset/Yes", "Start/NewGame");
        Assert.DoesNotContain("Item(Clone)", Screen);
        Click("Game/Menu", "System/Start", "Start/Collection");
        Assert.Contains("Entry1 RGBA(0.00, 0.00, 0.00, 1.00)", Screen);
    }
}
