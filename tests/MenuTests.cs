/*
 * Tests of the menu scene's script: the stored sound setting, the help and quit dialogs, the store
 * links, and the loading bar that leads into the game. Each test opens the menu through
 * Scene.Open, which deletes PlayerPrefs.txt and resets the statics. It then sends button names and
 * Escape through Program.Run, one 0.1 s frame each.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SoundSettingIsReadAtStart()
    {
        GuiMethodsForMenu menu = Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // At launch no file exists, and GetInt gives 0 for a missing key, so 1 means the menu
        // stored sound as on. The camera's AudioListener is not added by Program.Build.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("btnSoundOn", Scene.Shown(menu.btnSoundOn, menu.btnSoundOff));
        Assert.NotNull(menu.cameraFollow.GetComponent<AudioListener>());

        // Program.Load, unlike Scene.Open, keeps the file and the statics. This reload therefore
        // reads the stored 0: the off button shows, the helicopter's sound source is on and the
        // volume is 0.
        PlayerPrefs.SetInt("sound", 0);
        Program.Load(Program.Menu);
        menu = (GuiMethodsForMenu)Program.script;
        Assert.Equal("btnSoundOff", Scene.Shown(menu.btnSoundOn, menu.btnSoundOff));
        Assert.True(menu.heli.GetComponent<AudioSource>().enabled);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void SoundOnOffSwapsAndStoresTheSetting()
    {
        GuiMethodsForMenu menu = Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // Each press flips the static SoundOn, stores 0 or 1 under sound, and swaps both the
        // buttons and the volume.
        Scene.Run("soundOnOff");
        Assert.False(GuiMethodsForMenu.SoundOn);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Equal("btnSoundOff", Scene.Shown(menu.btnSoundOn, menu.btnSoundOff));
        Assert.Equal(0, AudioListener.volume);

        Scene.Run("soundOnOff");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.Equal("btnSoundOn", Scene.Shown(menu.btnSoundOn, menu.btnSoundOff));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void HelpShowsAndHides()
    {
        GuiMethodsForMenu menu = Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // The help dialog replaces the controls and mutes the sound; hideHelp undoes both.
        Scene.Run("Help");
        Assert.Equal("HelpDialog", Scene.Shown(menu.HelpDialog, menu.AllControls));
        Assert.Equal(0, AudioListener.volume);

        Scene.Run("hideHelp");
        Assert.Equal("AllControls", Scene.Shown(menu.HelpDialog, menu.AllControls));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void BackKeyClosesDialogsBeforeAskingToQuit()
    {
        GuiMethodsForMenu menu = Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // Escape with nothing open asks to quit and mutes; a second Escape closes the question.
        Scene.Run("Escape");
        Assert.Equal("QuitMenu", Scene.Shown(menu.QuitMenu, menu.HelpDialog, menu.AllControls));
        Assert.Equal(0, AudioListener.volume);

        Scene.Run("Escape");
        Assert.Equal("AllControls", Scene.Shown(menu.QuitMenu, menu.HelpDialog, menu.AllControls));
        Assert.Equal(1, AudioListener.volume);

        // With help open, Escape only closes the help, so the quit question does not appear.
        Scene.Run("Help", "Escape");
        Assert.Equal("AllControls", Scene.Shown(menu.QuitMenu, menu.HelpDialog, menu.AllControls));

        Assert.False(Application.quit);
        // Only the stub's Application.Quit sets this flag, which also ends Program.Main's loop.
        Scene.Run("Escape", "QuitYes");
        Assert.True(Application.quit);
    }

    [Fact]
    public void MoreAndShareOpenTheStoreAddresses()
    {
        Scene.Open<GuiMethodsForMenu>(Program.Menu);
        StringWriter output = new StringWriter();
        // The stubs print URL opens and shares to the console, so redirecting it captures both
        // calls.
        Console.SetOut(output);
        Scene.Run("More", "Share");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
        Assert.Matches(@"Share: \w.* https://play\.google\.com/store/apps/details\?id=com\.example\.", output.ToString());
    }

    [Fact]
    public void PlayLoadsTheGameBehindTheLoadingBar()
    {
        GuiMethodsForMenu menu = Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // Play's own frame moves the load to 0.25, which the slider shows, with the controls
        // hidden and audio paused.
        Scene.Run("Play");
        Assert.Equal("Loading LoadingText", Scene.Shown(menu.AllControls, menu.Loading, menu.LoadingText));
        Assert.Equal(0.25f, menu.LevelSlider.sliderValue);
        Assert.True(AudioListener.pause);

        // Two frames add 0.25 each, making 0.75. The third frame reaches 1.0, so the stub loads
        // the game scene, where audio is no longer paused.
        Scene.Run("wait 0.2");
        Assert.Equal(0.75f, menu.LevelSlider.sliderValue);
        Scene.Run("wait 0.1");
        Assert.IsType<GuiMethods>(Program.script);
        Assert.False(AudioListener.pause);
    }
}
