/*
 * Tests of the game scene's HUD script. They drive it through Program.Run exactly as typed
 * commands drive the example, and read the results from scene objects and static flags. Each test
 * starts from Scene.Open, which rebuilds the scene and resets the shared statics. Timings are
 * counted in frames: a button command costs one 0.1 s frame, "wait N" costs N × 10 frames, and
 * Invoke calls fire in the frame whose summed time reaches their due time.
 */
using UnityEngine;
using Xunit;

public class HudTests
{
    /// <summary>
    /// Opens a fresh game scene and presses start. The button's own frame plus the 30 frames of
    /// wait 3 make 3.1 s, which is past the three-second start delay, so the helicopter is running.
    /// </summary>
    static GuiMethods Started()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        Scene.Run("startHeli", "wait 3");
        return hud;
    }

    [Fact]
    public void CountersFollowTheTargetsByTag()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        // Program.Build makes two destructible objects, two Tents and one tankdestructible. The
        // two wave-2 tanks also carry tankdestructible, but they start inactive and
        // FindGameObjectsWithTag skips inactive objects, so the counts read 2 2 1.
        Assert.Equal("2 2 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
        // kill destroys only the first match (Take(1)) and then runs one frame, which refreshes
        // the labels to 2 1 1.
        Scene.Run("kill Tents");
        Assert.Equal("2 1 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
    }

    [Fact]
    public void TapToStartBeginsWaveOneThreeSecondsLater()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        // startHeli's frame plus the 28 frames of wait 2.8 make 2.9 s, one frame short of the
        // start.
        Scene.Run("startHeli", "wait 2.8");
        Assert.Equal("ObjectiveText", Scene.Shown(hud.ObjectiveText, hud.tapToStart, hud.allWidgets, hud.aim_new));
        Assert.False(BBHelicopterScript.start);

        // The 30th frame reaches 3.0 s. The stub's small time margin lets the due Invoke fire in
        // this frame despite float sums.
        Scene.Run("wait 0.1");
        Assert.Equal("allWidgets aim_new", Scene.Shown(hud.ObjectiveText, hud.tapToStart, hud.allWidgets, hud.aim_new));
        Assert.True(hud.followCamera.GetComponent<RadarSystem>().enabled);
        Assert.True(BBHelicopterScript.start);
    }

    [Fact]
    public void ClearingWavesLeadsToMissionComplete()
    {
        GuiMethods hud = Started();
        // Each of the five kills removes one first-wave target and runs a frame, emptying every
        // count. After 4.9 s more, the wave-2 banner and tanks show, with weapons still off and
        // the helicopter held.
        Scene.Run("kill destructible", "kill destructible", "kill Tents", "kill Tents", "kill tankdestructible", "wait 4.9");
        Assert.Equal("Wave2 wave2Tank wave2Tank", Scene.Shown(hud.Wave2, hud.allWidgets, hud.wave2Enemies[0], hud.wave2Enemies[1]));
        Assert.False(hud.wave2Enemies[0].GetComponentInChildren<enemyWeapon>().enabled);
        Assert.False(BBHelicopterScript.start);

        // One more frame ends the banner: the HUD returns, the tanks' weapons switch on and the
        // helicopter is released.
        Scene.Run("wait 0.1");
        Assert.Equal("allWidgets", Scene.Shown(hud.Wave2, hud.allWidgets));
        Assert.True(hud.wave2Enemies[1].GetComponentInChildren<enemyWeapon>().enabled);
        Assert.True(BBHelicopterScript.start);

        // The now-active wave-2 tanks are the only tankdestructible objects left, so two kills
        // clear them. The complete panel is still hidden after 1.9 s and appears with the next 0.1
        // s.
        Scene.Run("kill tankdestructible", "kill tankdestructible", "wait 1.9");
        Assert.False(hud.levelCompleteGroup.activeSelf);
        // Escape here opens no pause panel. GUI.drawn is cleared and refilled every frame, so it
        // holds only the labels of the Escape frame.
        Scene.Run("wait 0.1", "Escape");
        Assert.Equal("levelCompleteGroup MoreLevelsText", Scene.Shown(hud.levelCompleteGroup, hud.MoreLevelsText, hud.allWidgets, hud.pauseGroup));
        Assert.Equal(new[] { "More Levels Are Comming Soon..." }, GUI.drawn);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void EscapePausesAndResumesOnlyAfterTheStart()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        // Before the start, Escape is ignored.
        Scene.Run("Escape");
        Assert.False(hud.pauseGroup.activeSelf);

        hud = Started();
        // While paused, timeScale is 0, so deltaTime is 0 and scaled time stands still. The 10
        // frames of wait 1 check that the pause holds.
        Scene.Run("Escape", "wait 1");
        Assert.Equal("pauseGroup", Scene.Shown(hud.pauseGroup, hud.allWidgets, hud.aim_new));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0, Time.timeScale);
        Assert.False(hud.followCamera.GetComponent<RadarSystem>().enabled);

        Scene.Run("Escape");
        Assert.Equal("allWidgets aim_new", Scene.Shown(hud.pauseGroup, hud.allWidgets, hud.aim_new));
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Assert.True(hud.followCamera.GetComponent<RadarSystem>().enabled);

        // Escape followed by the resume button ends in the same state as a second Escape.
        Scene.Run("Escape", "resume");
        Assert.Equal("allWidgets aim_new", Scene.Shown(hud.pauseGroup, hud.allWidgets, hud.aim_new));
    }

    [Fact]
    public void FireChangeCyclesCamerasAndWidgets()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        GameObject[] views = { hud.downCamera, hud.followCamera, hud.missile, hud.grenade, hud.gunFire };
        // Build leaves missile shown and hides downCamera, grenade and gunFire. The three presses
        // step through three views, and the third returns to followCamera with missile.
        Scene.Run("fireChange");
        Assert.Equal("followCamera gunFire", Scene.Shown(views));
        Scene.Run("fireChange");
        Assert.Equal("downCamera grenade", Scene.Shown(views));
        Scene.Run("fireChange");
        Assert.Equal("followCamera missile", Scene.Shown(views));
    }

    [Fact]
    public void FireShootsTheMachineGunOnlyInGunMode()
    {
        GuiMethods hud = Started();
        GameObject[] effects = { hud.MachineGunParticleEffect, hud.RightMachineGunParticleEffect, hud.sideparticles };
        // In the starting fire mode, fire leaves the machine-gun flag off. After one fireChange,
        // fire sets it.
        Scene.Run("fire");
        Assert.False(BBHelicopterScript.fireMachineGun);
        Scene.Run("fireChange", "fire");
        Assert.True(BBHelicopterScript.fireMachineGun);

        // The activate and deactivate messages switch all three particle objects together, and
        // deactivating also clears the flag.
        Scene.Run("fireMachinegunactivate");
        Assert.Equal("MachineGunParticleEffect RightMachineGunParticleEffect sideparticles", Scene.Shown(effects));
        Scene.Run("fireMachinegundeactivate");
        Assert.False(BBHelicopterScript.fireMachineGun);
        Assert.Equal("", Scene.Shown(effects));
    }

    [Fact]
    public void ChangeCamTogglesTheCabinAndResumeHidesItsCrosshair()
    {
        GuiMethods hud = Started();
        // Escape twice pauses and resumes, so the check covers what resume restores: with the
        // cabin camera on, aim_new stays hidden and the cabin's radar is enabled.
        Scene.Run("changeCam", "Escape", "Escape");
        Assert.Equal("cabinCamera", Scene.Shown(hud.cabinCamera, hud.aim_new));
        Assert.True(hud.cabinCamera.GetComponent<RadarSystem>().enabled);

        Scene.Run("changeCam", "Escape", "Escape");
        Assert.Equal("aim_new", Scene.Shown(hud.cabinCamera, hud.aim_new));
    }

    [Fact]
    public void GameOverShowsTwoSecondsLaterAndStopsTime()
    {
        GuiMethods hud = Started();
        // displayGameOver's frame plus wait 1.8 make 1.9 s. The panel shows at 2.0 s, and Escape
        // then leaves the pause panel closed and time stopped.
        Scene.Run("displayGameOver", "wait 1.8");
        Assert.False(hud.gameOverGroup.activeSelf);
        Scene.Run("wait 0.1", "Escape");
        Assert.Equal("gameOverGroup", Scene.Shown(hud.gameOverGroup, hud.allWidgets, hud.pauseGroup));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void HelicopterSoundFollowsRotorAndSetting()
    {
        Scene.Open<GuiMethodsForMenu>(Program.Menu);
        // soundOnOff turns sound off in the menu. Play starts the load, which the stub finishes on
        // its fourth frame, well inside wait 1. startHeli then runs in the game scene.
        Scene.Run("soundOnOff", "Play", "wait 1", "startHeli");
        GuiMethods hud = (GuiMethods)Program.script;
        Assert.False(hud.BBHeli.GetComponent<AudioSource>().enabled);
        // 3.3 s after startHeli the helicopter's audio source is on, while the volume stays 0
        // because the menu's sound setting carries over the scene load.
        Scene.Run("wait 3.2");
        Assert.True(hud.BBHeli.GetComponent<AudioSource>().enabled);
        Assert.Equal(0, AudioListener.volume);
    }

    [Fact]
    public void MenuOnThePausePanelGoesToTheMenu()
    {
        Started();
        // The stub advances a load per frame whatever timeScale is, so ten frames are ample even
        // while paused.
        Scene.Run("Escape", "menu", "wait 1");
        Assert.IsType<GuiMethodsForMenu>(Program.script);
    }

    [Fact]
    public void RestartOnGameOverPlaysTheLevelAgain()
    {
        Started();
        // Game over stops time. After restart and a fresh start, the HUD and crosshair are back
        // and time runs again.
        Scene.Run("displayGameOver", "wait 2", "restart", "wait 1", "startHeli", "wait 3");
        GuiMethods hud = Assert.IsType<GuiMethods>(Program.script);
        Assert.Equal("allWidgets aim_new", Scene.Shown(hud.allWidgets, hud.aim_new));
        Assert.Equal(1, Time.timeScale);
    }
}
