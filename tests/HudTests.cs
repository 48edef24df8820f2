using UnityEngine;
using Xunit;

public class HudTests
{
    [Fact]
    public void CountersFollowTheTargetsByTag()
    {
        GuiMethods hud = Scene.Open<GuiMethods>(Program.Game);
        Assert.Equal("2 2 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
        Scene.Run("kill Tents");
        Assert.Equal("2 1 1", hud.TowerNumberLable.text + " " + hud.TentNumberLable.text + " " + hud.TankNumberLable.text);
    }
}
