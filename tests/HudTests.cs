using UnityEngine;
using Xunit;

public class HudTests
{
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
        Assert.Equal("2 2 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
        Scene.Run("kill Tents");
        Assert.Equal("2 1 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
    }

    [Fact]
    public void MenuOnThePausePanelGoesToTheMenu()
    {
        Started();
        Scene.Run("Escape", "menu", "wait 1");
        Assert.IsType<GuiMethodsForMenu>(Program.script);
    }

    [Fact]
    public void RestartOnGameOverPlaysTheLevelAgain()
    {
        Started();
        Scene.Run("displayGameOver", "wait 2", "restart", "wait 1", "startHeli", "wait 3");
        GuiMethods hud = Assert.IsType<GuiMethods>(Program.script);
        Assert.Equal("allWidgets aim_new", Scene.Shown(hud.allWidgets, hud.aim_new));
        Assert.Equal(1, Time.timeScale);
    }
}
