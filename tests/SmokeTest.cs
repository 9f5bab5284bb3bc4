using UnityEngine;
using Xunit;

public class SmokeTest
{
    [Fact]
    public void BootReachesTheGarage()
    {
        using var game = new GameFixture();
        string screen = game.Show();
        Assert.Equal("cheku", Application.loadedLevelName);
        Assert.Contains("page carport(Clone)", screen);
    }
}
