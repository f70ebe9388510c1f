using UnityEngine;
using Xunit;

public class ProgressTests : Play
{
    [Fact]
    public void CompletingTheHighestOpenLevelUnlocksTheNext()
    {
        StartLevel(1);
        Do("call GameManager LevelComplete", "wait 2.5");
        Assert.Equal(2, Preferences.Instance.LevelUnlock);
        Assert.True(Find("LevelCompletePanel").activeSelf);
        Assert.Equal(1f, Find<UnityEngine.UI.Slider>("LevelCompleteSlider").value);
    }
}
