/*
 * xUnit tests play the real scene through the stub engine. They check jumping, ageing through
 * phases, bad items, game over and restart, spawning, platforms, smoke, floor cleanup and the
 * background colour cycle. The constructor loads scene 0 and runs one Step so the scene exists
 * before each test. Helpers then step frames, push input, or drop item copies onto the character
 * so they meet its box in the next Step. Each Step advances 0.02 s, so 50 Steps make one second.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    public GameTests()
    {
        Engine.AddScene(0, Scene0.Build);
        SceneManager.LoadScene(0);
        Engine.Step();
    }

    static GameObject Character
    {
        get { return GameObject.Find("character"); }
    }

    static GameManager Manager
    {
        get { return GameObject.Find("_GameManager").GetComponent<GameManager>(); }
    }

    static void Run(float seconds)
    {
        for (int frame = 0; frame < seconds * 50; frame++)
        {
            Engine.Step();
        }
    }

    static void StepUntil(Func<bool> done)
    {
        // Gives up after 600 frames (12 s). done is checked before each Step, so no Step runs if
        // it already holds.
        for (int frame = 0; frame < 600 && !done(); frame++)
        {
            Engine.Step();
        }
    }

    /// <summary>
    /// Returns the change in vertical velocity across the Step after the press. Physics runs before
    /// Update within a Step, so one frame of gravity is included.
    /// </summary>
    static float Jump(Action press)
    {
        float before = Character.GetComponent<Rigidbody2D>().velocity.y;
        press();
        Engine.Step();
        return Character.GetComponent<Rigidbody2D>().velocity.y - before;
    }

    static void Space()
    {
        Input.PressKey("space");
    }

    static void Catch(params GameObject[] items)
    {
        foreach (GameObject item in items)
        {
            // The copy overlaps the character's box, so the following Step sends both sides the
            // trigger-enter messages the game reacts to.
            GameObject.Instantiate(item, Character.transform.position, Quaternion.identity);
            Engine.Step();
        }
    }

    static bool AppearsAhead(float low, float high, params string[] names)
    {
        // Clones are matched by the "(Clone)" suffix Instantiate appends. The check is repeated
        // after stepping because StepUntil also stops at its frame limit.
        Func<bool> ahead = () => Engine.objects.Exists(o => names.Any(name => o.name == name + "(Clone)")
            && o.transform.position.x > Character.transform.position.x && o.transform.position.y >= low && o.transform.position.y <= high);
        StepUntil(ahead);
        return ahead();
    }

    static SpawGoodItens GoodItens
    {
        get { return GameObject.Find("SpawGoodItens").GetComponent<SpawGoodItens>(); }
    }

    [Fact]
    public void TheCharacterRunsAndJumpsOnceMoreInTheAirUntilItLands()
    {
        Run(1);
        Assert.True(Character.GetComponent<AudioSource>().isPlaying);
        Assert.InRange(Character.transform.position.x, 1.9f, 2f);
        // On the ground a jump changes velocity by 7. In the air 5.804 is 6 less one frame of
        // gravity, 9.81 × 0.02 ≈ 0.196. A third press gives -0.196, gravity alone, so it does
        // nothing. After landing the pattern repeats.
        Assert.Equal(7, Jump(Space), 2);
        Run(0.2f);
        Assert.Equal(5.804, Jump(Input.BeginTouch), 2);
        Run(0.2f);
        Assert.Equal(-0.196, Jump(Space), 2);
        Run(3);
        Assert.Equal(7, Jump(Input.BeginTouch), 2);
        Run(0.2f);
        Assert.Equal(5.804, Jump(Space), 2);
    }

    [Fact]
    public void GoodItemsGrowTheCharacterUpToOldAgeWhichEndsTheGame()
    {
        Run(4);
        Assert.Equal(2, Manager.getFase());
        Assert.Equal(4, Character.GetComponent<Player>().ballSpeed);
        Catch(GoodItens.Itensfase2);
        Assert.Equal(3, Manager.getFase());
        Assert.Equal(7, Character.GetComponent<Player>().ballSpeed);
        // Skip(3) leaves the last three of the six phase-3 items, which together with the phase-2
        // items are enough for phase 4.
        Catch(GoodItens.Itensfase3.Skip(3).ToArray());
        Assert.Equal(4, Manager.getFase());
        Assert.Equal(2, Character.GetComponent<Player>().ballSpeed);
        Assert.True(Manager.gameOver);
    }

    [Fact]
    public void TwoBadItemsAreLoggedAndTheThirdEndsTheGame()
    {
        GameObject badItem = GameObject.Find("spaw").GetComponent<spaw>().objectSpaw;
        StringWriter log = new StringWriter();
        // Debug.Log writes to Console, so redirecting Console captures the game's messages.
        Console.SetOut(log);
        Catch(badItem);
        Assert.Contains("ta mais ou menos", log.ToString());
        Catch(badItem);
        Assert.Contains("aqui a coisa fico preta", log.ToString());
        Assert.False(Manager.gameOver);
        Catch(badItem);
        Assert.True(Manager.gameOver);
    }

    [Fact]
    public void GameOverShowsItsTextAndANewRunInPhaseOneBeginsThreeSecondsLater()
    {
        Run(4);
        Manager.GameOver();
        // Running 2.9 s and then 0.2 s more checks the three-second restart delay from both sides.
        Run(2.9f);
        Assert.Equal("Game Over!", GameObject.Find("GameOver").GetComponent<Text>().text);
        Assert.Equal(2, Manager.getFase());
        Run(0.2f);
        Assert.Equal("", GameObject.Find("GameOver").GetComponent<Text>().text);
        Assert.Equal(1, Manager.getFase());
        Assert.InRange(Character.transform.position.x, 0, 0.5f);
    }

    [Fact]
    public void EachPhaseSpawnsItsItemsAheadAtTheirHeights()
    {
        Run(4);
        Assert.True(AppearsAhead(2, 7, "Piao", "Bola", "Livro"));
        Assert.True(AppearsAhead(7, 9, "Cigarro"));
        Assert.True(AppearsAhead(2.5f, 2.5f, "Cerveja"));
        Assert.True(AppearsAhead(2, 5, "Briga"));
        Catch(GoodItens.Itensfase2);
        Assert.True(AppearsAhead(2, 7, "Carro", "Casa", "Festa", "Dim", "Sexo", "Trampo"));
    }

    [Fact]
    public void TheCityOfPhaseThreeHasBuildingsAndPlatformsToLandOnAndJumpFrom()
    {
        Run(4);
        Catch(GoodItens.Itensfase2);
        Assert.True(AppearsAhead(1, 6, "Plataform"));
        Assert.True(AppearsAhead(2.2f, 2.2f, "Predio", "Torre", "Igreja"));
        Jump(Space);
        StepUntil(() => Character.GetComponent<Rigidbody2D>().velocity.y <= 0);
        GameObject plataform = GameObject.Find("SpawPlataform").GetComponent<SpawPlataform>().Plataform;
        // The platform's solid box is 0.2 high. Its top lies 0.7 below the character's centre, 0.3
        // below its bottom, and it spans 0.75 to 3.75 to the right. Zero vertical velocity and a
        // full 7 jump show a landing.
        GameObject.Instantiate(plataform, Character.transform.position + new Vector3(2.25f, -0.8f, 0), Quaternion.identity);
        Run(0.3f);
        Assert.Equal(0, Character.GetComponent<Rigidbody2D>().velocity.y);
        Assert.Equal(7, Jump(Space), 2);
    }

    [Fact]
    public void EachPhaseChangeShowsTheNextLifeStageWithAPuffOfSmoke()
    {
        Assert.Equal("baby", Program.Walk(Character));
        StepUntil(() => Manager.getFase() == 2);
        AssertStageWithSmoke("boyWalk");
        Catch(GoodItens.Itensfase2);
        AssertStageWithSmoke("adultWalk");
        Catch(GoodItens.Itensfase3.Skip(3).ToArray());
        AssertStageWithSmoke("oldWalk");
    }

    static void AssertStageWithSmoke(string stage)
    {
        Vector3 smoke = GameObject.Find("PositionSmoke").transform.position;
        Assert.Equal(stage, Program.Walk(Character));
        // The positions are compared exactly, with z 1, so the smoke must sit on the marker's x
        // and y.
        Assert.Equal(new Vector3(smoke.x, smoke.y, 1), Engine.objects.Last(o => o.name == "Smoke(Clone)").transform.position);
    }

    [Fact]
    public void FloorKeepsAppearingAheadAndWhatIsLeftBehindIsDestroyed()
    {
        Run(64);
        Assert.True(AppearsAhead(-0.28f, -0.28f, "Floor"));
        Assert.Equal(0.4f, Character.transform.position.y, 3);
        // After 64 s, the bounded object count shows that pieces left behind are destroyed rather
        // than piling up.
        Assert.InRange(Engine.objects.Count, 1, 40);
    }

    [Fact]
    public void TheBackgroundMovesFromCyanToYellowRedAndDarkPurpleThenStartsAgain()
    {
        Renderer bg = GameObject.Find("BG").GetComponent<Renderer>();
        int frame = 0;
        foreach (Color color in new[] { Color.cyan, Color.yellow, Color.red, new Color(0.2f, 0, 0.3f), Color.cyan })
        {
            // frame counts Steps across all five targets. A colour counts as reached once the
            // summed channel difference is at most 0.05, and frame++ < 600 bounds the loop.
            while (Math.Abs(bg.material.color.r - color.r) + Math.Abs(bg.material.color.g - color.g) + Math.Abs(bg.material.color.b - color.b) > 0.05f && frame++ < 600)
            {
                Engine.Step();
            }
        }
        // 540 to 560 frames is 10.8 to 11.2 s for the full cycle back to cyan.
        Assert.InRange(frame, 540, 560);
    }
}
