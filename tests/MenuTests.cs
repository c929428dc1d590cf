using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void FirstLaunchSetsUpTheSave()
    {
        Play.Menu();
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        Assert.Equal("100", Play.Text("Text"));
    }
}
