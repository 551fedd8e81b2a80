/*
 * Builds a one-object scene on a fresh host, runs game time and checks what Shine, ShineRandom and
 * LocalizedText did to that object.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EngineTests
{
    static GameObject Scene(System.Action build)
    {
        Host.Reset();
        Host.RegisterScene("Test", build);
        Host.LoadScene("Test");
        return GameObject.Find("Thing");
    }

    [Fact]
    public void ShineTurnsBySpeedTimesTheElapsedTime()
    {
        GameObject thing = Scene(() => new GameObject("Thing").AddComponent<Shine>().speed = 90);
        // Two seconds at 90 degrees per second gives 180 on z, compared to one decimal place.
        Host.Run(2);
        Assert.Equal(180, thing.transform.eulerAngles.z, 1);
    }

    [Fact]
    public void ShineRandomFiresItsTriggerOnlyAfterFourToTenSeconds()
    {
        GameObject thing = Scene(() =>
        {
            var go = new GameObject("Thing");
            go.AddComponent<Animator>();
            go.AddComponent<ShineRandom>();
        });
        Host.Run(3.9f);
        Assert.Null(thing.GetComponent<Animator>().lastTrigger);
        // 3.9 + 6.2 = 10.1 seconds in all, just past the ten-second bound, so the trigger must
        // have fired by now.
        Host.Run(6.2f);
        Assert.Equal("Shine", thing.GetComponent<Animator>().lastTrigger);
    }

    [Fact]
    public void LocalizedTextSetsItsTextFromItsKeyOnStart()
    {
        Localizator.activeLanguage = Localizator.Language.ENG;
        GameObject thing = Scene(() =>
        {
            var go = new GameObject("Thing");
            go.AddComponent<Text>();
            go.AddComponent<LocalizedText>().key = "search";
        });
        Assert.Equal("", thing.GetComponent<Text>().text);
        // The text stays empty until one frame runs, so the key is applied on Start, not when the
        // component is added.
        Host.Step();
        Assert.Equal("SEARCH", thing.GetComponent<Text>().text);
    }
}
