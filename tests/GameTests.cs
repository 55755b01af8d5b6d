// One short test a job of shared/JOBS.md, through the start's scenes and commands, then the rules they rest on.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// xUnit makes a new instance for each test, so the constructor's Begin reloads the menu at normal
/// time before every one; the engine's state is static, which is why parallel runs are turned off
/// for the assembly.
/// </summary>
public class GameTests
{
    public GameTests()
    {
        Example.Begin();
    }

    static string Scene => SceneManager.GetActiveScene().name;
    static GameObject Player => Example.Find("Player");
    static Slider Health => Player.GetComponent<Slider>();
    static string Anim => Player.GetComponent<Animator>().state;
    static string Score => Example.Find("uiMarcador").GetComponent<Text>().text;
    static MonoBehaviour Game => Example.Find("Game").GetComponent<MonoBehaviour>();
    /// <summary>
    /// Reads gameState by reflection; ToString gives the enum member's name, such as Playing or
    /// Ended.
    /// </summary>
    static string State => Game.GetType().GetField("gameState").GetValue(Game).ToString();

    static void Play(string scene)
    {
        // The Niveles message names the scene and Button's frame loads it; the Click is then the
        // new scene's first frame, running Start and then Update with the click set.
        Example.Button("Niveles", "Niveles", scene);
        Example.Click();
    }

    static void Touch(string tag, int times)
    {
        for (int i = 0; i < times; i++)
            Example.Touch(tag);
    }

    [Fact]
    public void PlayFromTheMenuLoadsRunner()
    {
        Example.Button("Control", "EscenaJuego");
        Assert.Equal("Runner", Scene);
    }

    [Theory]
    [InlineData("Control", "Nivel3", "Nivel3")]
    [InlineData("Niveles", "Final", "Final")]
    [InlineData("Control", "", "Menu")]
    [InlineData("Niveles", "Nivel9", "Menu")]
    public void ASceneLoadsByNameAndAnEmptyOrUnknownNameLeavesTheMenu(string target, string name, string scene)
    {
        Example.Button(target, "Niveles", name);
        Assert.Equal(scene, Scene);
        // Only the menu's fill builds Control, so finding it tells whether the scene stayed at the
        // menu.
        Assert.Equal(scene == "Menu", Example.Find("Control") != null);
    }

    [Theory]
    [InlineData("EscenaJuego", "Runner")]
    [InlineData("EscenaJuego2", "Nivel2")]
    [InlineData("EscenaJuego3", "Nivel3")]
    [InlineData("EscenaJuego4", "Nivel4")]
    [InlineData("EscenaJuego5", "Nivel5")]
    public void LevelButtonsLoadTheirLevel(string button, string scene)
    {
        Example.Button("Niveles", button);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Example.Button("Control", "Salir");
        Assert.True(Example.quit);
    }

    [Theory]
    [InlineData("Runner", "playerrun", "Obstaculo")]
    [InlineData("Nivel2", "playerrun2", "Fin")]
    [InlineData("Nivel3", "playerrun3", "Fin")]
    [InlineData("Nivel4", "playerrun4", "Inicio")]
    [InlineData("Nivel5", "playerrun5", "Obstaculo")]
    public void TheFirstClickStartsTheLevel(string scene, string run, string spawned)
    {
        Example.Button("Niveles", "Niveles", scene);
        // A second in standby: no generator may have spawned before the first click, which then
        // must spawn exactly one of that tag.
        Example.Wait(1);
        Assert.Equal(0, Example.Count(spawned));
        Example.Click();
        Assert.Equal("Playing", State);
        Assert.Equal(run, Anim);
        Assert.False(Example.Find("uiStandby").activeSelf);
        Assert.True(Example.Find("uiMarcador").activeSelf && Example.Find("uiSlader").activeSelf);
        Assert.Equal(1, Example.Count(spawned));
    }

    [Theory]
    [InlineData("Runner", 1.5f)]
    [InlineData("Nivel4", 1.2f)]
    public void TheGroundScrollsFasterThanTheBackground(string scene, float ratio)
    {
        Play(scene);
        Example.Wait(1);
        var background = Example.Find("background").GetComponent<RawImage>().uvRect.x;
        // Fifty frames at scale 1 make one second, after which the background's offset is 0.04 and
        // the ground's that times the row's ratio, such as 0.06 in Runner.
        Assert.Equal(0.04f, background, 3);
        Assert.Equal(background * ratio, Example.Find("ground").GetComponent<RawImage>().uvRect.x, 4);
    }

    [Theory]
    [InlineData("Runner", "PlayerJump")]
    [InlineData("Nivel2", "PlayerJump2")]
    [InlineData("Nivel3", "PlayerJump3")]
    [InlineData("Nivel4", "PlayerJump4")]
    [InlineData("Nivel5", "PlayerJump5")]
    public void AClickJumpsOnlyWhilePlaying(string scene, string jump)
    {
        Play(scene);
        Assert.DoesNotContain("Jump", Anim);
        Example.Click();
        Assert.Equal(jump, Anim);
        var animator = Player.GetComponent<Animator>();
        // The animation is reset and gameState is forced to Ended through its own enum type, so
        // the next click must leave the animation as it is.
        animator.Play("run");
        var field = Game.GetType().GetField("gameState");
        field.SetValue(Game, Enum.Parse(field.FieldType, "Ended"));
        Example.Click();
        Assert.Equal("run", animator.state);
    }

    [Theory]
    [InlineData("Runner", "Obstaculo", 0)]
    [InlineData("Runner", "VidaE", 5)]
    [InlineData("Nivel2", "Obstaculo", 2)]
    [InlineData("Nivel2", "Inicio", 4)]
    [InlineData("Nivel2", "Fin", 0)]
    [InlineData("Nivel3", "Inicio", 6)]
    [InlineData("Nivel5", "Fin", 10)]
    public void EachGeneratorFirstSpawnsAfterItsOwnDelay(string scene, string tag, float delay)
    {
        Play(scene);
        float waited = 0;
        // Polls in 0.1 second steps for up to 20 seconds; the range allows one step's lateness and
        // float drift, so a delay of 5 passes when the first one appears by 5.0 or 5.1 seconds.
        for (; Example.Count(tag) == 0 && waited < 20; waited += 0.1f)
            Example.Wait(0.1f);
        Assert.InRange(waited, delay - 0.01f, delay + 0.11f);
    }

    [Theory]
    [InlineData("Fin")]
    [InlineData("VidaE")]
    public void MovingObjectsDriftLeftAndGoAtTheDestructor(string tag)
    {
        Play("Nivel2");
        // After 5.1 seconds in Nivel2 both a Fin and a VidaE exist; within eight more seconds of
        // drifting left, each must be gone.
        Example.Wait(5.1f);
        var thing = Engine.objects.First(o => o.tag == tag);
        var x = thing.transform.position.x;
        Example.Wait(1);
        Assert.True(thing.transform.position.x < x);
        Example.Wait(8);
        Assert.DoesNotContain(thing, Engine.objects);
    }

    [Theory]
    [InlineData("Runner", 10, 3, 3)]
    [InlineData("Nivel2", 5, 3, 3)]
    [InlineData("Nivel3", 10, 11, 1)]
    [InlineData("Nivel3", 10, 10, 10)]
    [InlineData("Nivel4", 10, 6, 1)]
    [InlineData("Nivel4", 10, 5, 5)]
    [InlineData("Nivel5", 2, 3, 3)]
    public void AHitTakesDaDebolaAndPointsOnlyAboveTheLevelThreshold(string scene, float daDebola, int before, int after)
    {
        Play(scene);
        Touch("Point", before);
        Assert.False(Example.Touch("Obstaculo"));
        Assert.Equal(100 - daDebola, Health.value);
        // Per the rows, in Nivel3 eleven points fall to 1 on a hit while ten stay 10, and in
        // Nivel4 six fall to 1 while five stay 5.
        Assert.Equal("Score: " + after, Score);
    }

    [Theory]
    [InlineData("Runner", 10)]
    [InlineData("Nivel2", 5)]
    [InlineData("Nivel3", 10)]
    [InlineData("Nivel4", 10)]
    [InlineData("Nivel5", 2)]
    public void APickupAddsTenWithinTheSliderRangeAndIsGone(string scene, float daDebola)
    {
        Play(scene);
        Assert.False(Example.Touch("VidaE"));
        // A pickup at full health cannot go past the slider's maximum of 100.
        Assert.Equal(100, Health.value);
        Touch("Obstaculo", 6);
        Example.Touch("VidaE");
        // Six hits and then one pickup: in Runner 100 - 60 + 10 = 50, in Nivel5 100 - 12 + 10 =
        // 98, both 110 - 6 * daDebola.
        Assert.Equal(110 - 6 * daDebola, Health.value);
    }

    [Fact]
    public void APointAddsOneToTheScore()
    {
        Play("Runner");
        Example.Touch("Point");
        Assert.Equal("Score: 1", Score);
    }

    [Theory]
    [InlineData("Runner", 20, "Parte1")]
    [InlineData("Nivel2", 20, "Nivel3")]
    [InlineData("Nivel3", 20, "Nivel4")]
    [InlineData("Nivel4", 10, "Nivel5")]
    [InlineData("Nivel5", 25, "Final")]
    public void EnoughPointsLoadTheNextSceneAtNormalTime(string scene, int points, string next)
    {
        Play(scene);
        // After 35.1 seconds the time scale has risen once, so the last assert shows that the
        // scene change restores scale 1.
        Example.Wait(35.1f);
        Assert.True(Time.timeScale > 1);
        Touch("Point", points - 1);
        Assert.Equal(scene, Scene);
        Example.Touch("Point");
        Assert.Equal(next, Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData("Parte1", "Nivel2")]
    [InlineData("Final", "Runner")]
    public void AClickMovesOnFromTheInBetweenScreens(string scene, string next)
    {
        Example.Button("Niveles", "Niveles", scene);
        Example.Click();
        Assert.Equal(next, Scene);
    }

    [Theory]
    [InlineData("Runner", 0.05f)]
    [InlineData("Nivel2", 0.03f)]
    [InlineData("Nivel3", 0.04f)]
    [InlineData("Nivel4", 0.03f)]
    [InlineData("Nivel5", 0.03f)]
    public void TimeSpeedsUpEveryThirtyFiveSeconds(string scene, float scaleInc)
    {
        Play(scene);
        // Wait counts unscaled seconds, so the first speed-up, due at 35 seconds, falls between
        // 34.9 and 35.1 and adds the level's increment once.
        Example.Wait(34.9f);
        Assert.Equal(1, Time.timeScale);
        Example.Wait(0.2f);
        Assert.Equal(1 + scaleInc, Time.timeScale, 4);
    }

    [Theory]
    [InlineData("Runner", "Runner")]
    [InlineData("Nivel2", "Nivel2")]
    [InlineData("Nivel3", "Runner")]
    [InlineData("Nivel4", "Runner")]
    [InlineData("Nivel5", "Nivel5")]
    public void AtNoHealthThePlayerDiesAndAClickRestarts(string scene, string restart)
    {
        Play(scene);
        // Left alone for 150 seconds, the run must end in death with the time scale back at 1.
        Example.Wait(150);
        Assert.Equal("playerdie", Anim);
        Assert.Equal("Ended", State);
        Assert.Equal(1, Time.timeScale);
        var game = Game;
        Example.Click();
        Assert.Equal(restart, Scene);
        // A restart builds a fresh Game object even when it reloads the same scene, so the old
        // reference must differ.
        Assert.NotSame(game, Game);
    }

    [Fact]
    public void DeathStopsEveryGenerator()
    {
        Play("Nivel5");
        // Health is zeroed straight through the slider; 17 seconds later no tagged object but the
        // Destructor may remain, so nothing new was spawned and earlier spawns are all gone.
        Health.value = 0;
        Example.Wait(17);
        Assert.DoesNotContain(Engine.objects, o => o.tag != "Untagged" && o.tag != "Destructor");
    }

    [Theory]
    [InlineData("Nivel2", "Fin", "Menu")]
    [InlineData("Nivel3", "Fin", "Parte1")]
    [InlineData("Nivel4", "Fin", "Nivel2")]
    [InlineData("Nivel5", "Fin", "Nivel2")]
    [InlineData("Nivel2", "Inicio", "Menu")]
    [InlineData("Nivel3", "Inicio", "Menu")]
    [InlineData("Nivel4", "Inicio", "Menu")]
    [InlineData("Nivel5", "Inicio", "Menu")]
    public void MarkersGoBackOrToTheStart(string scene, string marker, string target)
    {
        Play(scene);
        Example.Touch(marker);
        Assert.Equal(target, Scene);
    }

    [Fact]
    public void TheRandomEnemyPlacesOneObjectOfItsList()
    {
        Example.Button("Niveles", "Niveles", "Nivel4");
        Example.Wait(0.02f);
        // The one frame runs Start, and exactly one object of the enemy's two templates must then
        // exist.
        Assert.Single(Engine.objects, o => o.tag == "Obstaculo" || o.tag == "VidaE");
    }
}
