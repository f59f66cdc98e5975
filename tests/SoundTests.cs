/*
 * Checks sound and text: the clip each click or trigger plays, muting and unmuting music and sound
 * from the system panel, the dialog's display, fade and hiding, and the language and font chosen
 * from LANG.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void ClicksAndTriggersPlayTheirSounds()
    {
        Click("Start/NewGame");
        // The screen lists each playing source as its object name then ~clip, with (muted) added
        // when muted.
        Assert.Contains("click ~click\n", Screen);
        Click("Game/Knapsack/ItemBg");
        Assert.Contains("click2 ~click2\n", Screen);
        Click("Game/Drawer");
        Assert.Contains("open ~open\n", Screen);
    }

    [Fact]
    public void MusicAndSoundMuteAndUnmute()
    {
        Click("Start/NewGame", "Game/Menu", "System/musicBg", "System/audioBg");
        Assert.Contains("Managers ~music (muted)", Screen);
        Assert.Contains("Fountain ~water (muted)", Screen);
        Assert.True(Shown("System/musicBg/close") && Shown("System/audioBg/close"));
        Click("System/musicBg", "System/audioBg");
        Assert.Contains("Managers ~music\n", Screen);
        Assert.Contains("Fountain ~water\n", Screen);
        Assert.False(Shown("System/musicBg/close") || Shown("System/audioBg/close"));
    }

    [Fact]
    public void DialogShowsTheKeysTextThenFades()
    {
        Text text = Dialog.Instance.GetComponent<Text>();
        Dialog.Instance.ShowDialogByKey("box_locked");
        // Shown and fully opaque 1.4 seconds on, the dialog is gone 1.2 seconds later; a colour
        // given is used as is, the DontHide form still shows after five seconds in black, and an
        // unknown key logs a message and shows nothing.
        Host.Run(1.4f);
        Assert.Contains("Dialog \"The box is locked.\"", Screen);
        Assert.Equal(1, text.color.a);
        Host.Run(1.2f);
        Assert.False(Shown("Dialog"));
        Dialog.Instance.ShowDialogByKey("box_open", new Color(1, 0, 0, 1));
        Assert.Equal(new Color(1, 0, 0, 1), text.color);
        Host.Run(1);
        Dialog.Instance.ShowDialogByKeyDontHide("col_locked");
        Host.Run(5);
        Assert.True(Shown("Dialog") && text.color.Equals(Color.black));
        Dialog.Instance.Hide();
        Assert.Contains("请输入正确的key", Log(() => Dialog.Instance.ShowDialogByKey("no_such_key")));
        Assert.False(Shown("Dialog"));
    }

    [Theory]
    [InlineData("zh_CN.UTF-8", "抽屉里有一把钥匙。", "SimHei")]
    [InlineData("ja_JP.UTF-8", "引き出しに鍵がある。", "MS Gothic")]
    public void LanguageComesFromTheSystem(string lang, string text, string font)
    {
        // Restart makes LocalizationManager wake again and read the new LANG, where zh maps to
        // ChineseSimplified.
        Environment.SetEnvironmentVariable("LANG", lang);
        Restart();
        Click("Start/NewGame", "Game/Drawer");
        Assert.Equal(text, Dialog.Instance.GetComponent<Text>().text);
        Assert.Equal(font, Dialog.Instance.GetComponent<Text>().font.name);
    }
}
