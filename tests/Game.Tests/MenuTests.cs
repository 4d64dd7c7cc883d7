using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void M1_StartShowsCashFirstBonusAndSignInState()
    {
        PlayerPrefs.SetInt("AC_TotalCoins", 1500);
        Launch();
        Do("wait 1");
        Assert.True(Screen.Contains("text TotalCash: 1500"), string.Join("\n", Log));
        Assert.Contains("on  DailyBonus", Screen);
        Assert.Contains("off SignOutObj", Screen);
        Assert.Equal(1, PlayerPrefs.GetInt("Audio"));
        Assert.Equal(1f, AudioListener.volume);
    }
}
