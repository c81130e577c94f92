using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
    [Fact]
    public void IntroVideoEndsAndTitleLoads()
    {
        var host = new Host("Intro");
        host.Wait(2.5f);
        Assert.Equal("Intro", SceneManager.GetActiveScene().name);
        host.Wait(1f);
        Assert.Equal("Title", host.Scene);
    }
}
