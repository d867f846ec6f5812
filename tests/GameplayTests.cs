using UnityEngine;
using Xunit;

public class GameplayTests
{
    [Fact]
    public void LaidPlatformMovesAndTurnsAtItsBounds()
    {
        Session s = Play.Start();
        s.Do("click GoToScene Gameplay");
        s.Do("wait 0.04");
        Platform platform = GameObject.Find("Platform 0").GetComponent<Platform>();
        Assert.Equal((-0.5f, 0.5f, 1f), (platform.boundLeft, platform.boundRight, platform.speed));
        float min = 1, max = -1, x = Play.At("Platform 0").x;
        for (int i = 0; i < 100; i++) {
            s.Do("wait 0.02");
            float next = Play.At("Platform 0").x;
            Assert.Equal(0.02f, System.Math.Abs(next - x), 3);
            x = next;
            min = System.Math.Min(min, x);
            max = System.Math.Max(max, x);
        }
        Assert.InRange(min, -0.53f, -0.49f);
        Assert.InRange(max, 0.49f, 0.53f);
    }
}
