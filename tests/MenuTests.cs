/*
 * Clicks and hovers through the MainMenu, Combate 2, VictoryScreen and DefeatScreen scenes and
 * checks the active scene's name, the [sound] lines printed and the SoundManager kept across
 * loads. The Exit case sets StandIn.quit, and a finally block sets it back to false for the tests
 * that run after it.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Jobs 12 to 14: menus, the tutorial and the sound manager.</summary>
public class MenuTests
{
    static string Scene => SceneManager.GetActiveScene().name;

    [Fact]
    public void MenuButtonsSoundAndChangeScenes()
    {
        Host.Start("MainMenu", 1);
        // Hovering a button prints Hover before any other line.
        Assert.StartsWith("[sound] Hover", Host.Run("hover Play"));
        string output = Host.Run("click Play");
        Assert.StartsWith("[sound] ButtonClick", output);
        Assert.Equal("Combate", Scene);

        Host.Start("MainMenu", 1, "click Tutorial");
        Assert.Equal("Combate 2", Scene);

        Host.Start("VictoryScreen", 1, "click Menu");
        Assert.Equal("MainMenu", Scene);
        Host.Start("DefeatScreen", 1, "click Menu");
        Assert.Equal("MainMenu", Scene);

        try
        {
            // Exit prints Application.Quit, and afterwards the show command returns false.
            Assert.Contains("Application.Quit", Host.Run("click Exit"));
            Assert.False(Commands.Run("show"));
        }
        finally
        {
            StandIn.quit = false;
        }
    }

    [Fact]
    public void EachTutorialPanelShowsTheNextAndTheLastStartsTheMatch()
    {
        Host.Start("Combate 2", 1, "wait 0.1");
        Assert.NotNull(GameObject.Find("Tutorial1"));
        Assert.Null(GameObject.Find("Tutorial2"));
        Assert.Null(GameObject.Find("Tutorial3"));
        // The tutorial scene's GameManager is a GameManagerTutorial, and it has already dealt five
        // cards.
        Assert.IsType<GameManagerTutorial>(GameManager.instance);
        Assert.Equal(5, GameManager.instance.cardsInHandPlayer.Count);

        // Each panel click hides that panel and shows the next.
        Host.Run("click Tutorial1");
        Assert.Null(GameObject.Find("Tutorial1"));
        Assert.NotNull(GameObject.Find("Tutorial2"));

        Host.Run("click Tutorial2");
        Assert.NotNull(GameObject.Find("Tutorial3"));

        // The last panel loads Combate.
        Host.Run("click Tutorial3");
        Assert.Equal("Combate", Scene);
    }

    [Fact]
    public void OneSoundManagerSurvivesAndPlaysAtARandomPitch()
    {
        Host.Start("MainMenu", 1);
        SoundManager first = SoundManager.instance;
        Host.Start("Combate", 1, "wait 0.1");
        // Loading Combate keeps the first SoundManager, and only one object carries that
        // component.
        Assert.Same(first, SoundManager.instance);
        Assert.Single(StandIn.Objects(), o => o.GetComponent<SoundManager>() != null);

        float[] pitches = Enumerable.Range(0, 20).Select(_ =>
        {
            string line = Host.Run("key D");
            Assert.StartsWith("[sound] DealCard", line);
            // The pitch is read as the five characters after "pitch ", parsed with invariant
            // culture.
            return float.Parse(line.Split("pitch ")[1].Substring(0, 5), CultureInfo.InvariantCulture);
        }).ToArray();
        Assert.All(pitches, p => Assert.InRange(p, 0.9f, 1.1f));
        // All twenty pitches lie between 0.9 and 1.1, and at least two differ.
        Assert.True(pitches.Distinct().Count() > 1);

        // An unknown sound name prints nothing.
        Assert.Equal("", Host.Capture(() => SoundManager.instance.Play("Unknown")));
    }
}
