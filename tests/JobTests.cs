/*
 * Plays the game's scenes as Scenes builds them and Engine steps them, and asserts on positions,
 * texts, sounds, scene names and PlayerPrefs. Engine, Time, Input and PlayerPrefs are static and
 * shared, so the assembly attribute turns off parallel runs, and each test starts through Load,
 * which puts the game's statics back and loads a fresh scene. The static constructor registers the
 * scenes and points PlayerPrefs at a temporary file before the first test runs. Time moves only
 * through Program.Play, in 1/60 s frames, and tests set static timers directly to skip ahead.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job of shared/jobs.md, through the scenes as the host builds and steps them, and the
/// branches that the jobs rest on.
/// </summary>
public class JobTests
{
    /// <summary>
    /// Setting path clears the cached values, so tests read and write a fresh temporary file rather
    /// than PlayerPrefs.txt in the working folder.
    /// </summary>
    static JobTests()
    {
        Scenes.Register();
        PlayerPrefs.path = Path.GetTempFileName();
    }

    /// <summary>
    /// Loads the scene with the game's statics as a new start has them and plays its first frame.
    /// Unless asked for, hazards are kept off the player by filling their spawners' slots.
    /// </summary>
    static GameObject Load(string scene, bool hazards = false)
    {
        // These statics outlive scene loads, so each test starts from the values that the
        // round-end test expects after a round: 60, 5 and 0.
        s_CountDown.Interval = 5f;
        s_CountDown.CountDown = 60f;
        s_spawnManagement.spawnNum = 0;
        foreach (var spawner in new[] { typeof(s_strikeManagement), typeof(s_strikeManageUnder) })
        {
            // The hazard spawners' counts are private statics, reached by reflection; 99 is above
            // the caps of 2 and 4 that the hazard test sees, and 0 frees every slot.
            spawner.GetField("spawnNum", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, hazards ? 0 : 99);
        }
        SceneManager.LoadScene(scene);
        // LoadScene only sets nextScene; this frame's first LoadNext builds the scene, and the
        // same frame then runs Start on its scripts.
        Program.Play(Program.Frame);
        // This is null for SC_Result, which has no Player; the result test ignores it.
        return GameObject.FindGameObjectWithTag("Player");
    }

    /// <summary>
    /// Prefab templates are not in Engine.objects, so only spawned copies are counted.
    /// </summary>
    static GameObject[] Tagged(string tag) => Engine.objects.Where(o => o.tag == tag).ToArray();

    /// <summary>
    /// A rank never set reads as 0.
    /// </summary>
    static int[] Ranks() => new[] { "rank1", "rank2", "rank3" }.Select(key => PlayerPrefs.GetInt(key, 0)).ToArray();

    [Fact]
    public void TitlePlayerMovesInsideTheViewWhileTheSignRocksAndTheBackgroundWraps()
    {
        var player = Load("SC_Title").transform;
        var sign = GameObject.FindGameObjectWithTag("T_Start").transform;
        var background = Engine.objects.Single(o => o.GetComponent<s_BackGround>() != null).transform;
        float low = 0f, high = 0f;
        bool wrapped = false;
        // 600 frames make 10 s of holding left and up, long enough to reach both limits.
        for (int i = 0; i < 600; i++)
        {
            float x = background.position.x;
            Program.Play(Program.Frame, KeyCode.LeftArrow, KeyCode.W);
            low = Math.Min(low, sign.eulerAngles.z);
            high = Math.Max(high, sign.eulerAngles.z);
            // The background otherwise only scrolls left, so an increase in x means it has wrapped
            // back.
            wrapped |= background.position.x > x;
        }
        // The view is 8.89 by 5 each way from the origin; the player stops playerx and playery short.
        Assert.InRange(player.position.x, -7.91f, -7.88f);
        Assert.InRange(player.position.y, 4f, 4.02f);
        Assert.InRange(low, -31f, -30f);
        Assert.InRange(high, 30f, 31f);
        Assert.True(wrapped);
    }

    [Fact]
    public void TouchingTheStartSignFadesAndLoadsTheRound()
    {
        var player = Load("SC_Title");
        var trigger = player.GetComponent<s_StartTrriger>();
        // Holding D moves the player from x -4 toward the sign at x 4; the loop stops as soon as
        // the sign is gone, or after 600 frames.
        for (int i = 0; i < 600 && GameObject.FindGameObjectWithTag("T_Start") != null; i++)
        {
            Program.Play(Program.Frame, KeyCode.D);
        }
        Assert.Null(GameObject.FindGameObjectWithTag("T_Start"));
        Assert.Equal("start", player.GetComponent<AudioSource>().clip.name);
        Assert.True(player.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, trigger.cgUi.alpha);
        // At 2.4 s the fade has come down from y 11 to about 0 while the title is still loaded;
        // the round loads within the next 0.2 s.
        Program.Play(2.4f);
        Assert.InRange(trigger.goFadeObj.transform.position.y, -0.1f, 0f);
        Assert.Equal("SC_Title", Engine.sceneName);
        Program.Play(0.2f);
        Assert.Equal("SC_Welrorex", Engine.sceneName);
    }

    [Fact]
    public void RoundIntroSlidesTheLayerThenShowsReadyThenStartThenLetsThePlayerMove()
    {
        Load("SC_Welrorex");
        var intro = GameObject.FindGameObjectWithTag("T_Manager").GetComponent<s_StartUpManager>();
        Program.Play(1.5f);
        Assert.InRange(intro.goLayer.transform.position.y, 14.5f, 15.5f);
        Assert.True(intro.goReady.activeSelf);
        Assert.Equal(1f, intro.cgUi.alpha);
        Program.Play(2f);
        Assert.False(intro.goReady.activeSelf);
        Assert.True(intro.goStart.activeSelf);
        // canmove is static, so Load does not reset it; here it is still false while Start shows.
        Assert.False(s_PlayerDemo.canmove);
        Program.Play(1.7f);
        Assert.False(intro.goStart.activeSelf);
        Assert.True(s_PlayerDemo.canmove);
    }

    [Fact]
    public void TimerShowsOneDecimalSpeedsThePlayerUpOnceAtTenAndEnds()
    {
        var player = Load("SC_Welrorex").transform;
        var time = GameObject.FindGameObjectWithTag("T_Manager").GetComponent<s_CountDown>().TextTime;
        // With Interval 0, the timer and movement run from the next frame instead of after the
        // intro.
        s_CountDown.Interval = 0f;
        Program.Play(0.5f);
        Assert.Matches(@"^59\.\d$", time.text);
        // At 10.01 the ten-second mark falls within the next frame, so the speed-up happens while
        // RightArrow is held: 1 s moves about 2 units, twice the 1 unit a second of the movement
        // test.
        s_CountDown.CountDown = 10.01f;
        Program.Play(1f, KeyCode.RightArrow);
        Assert.InRange(player.position.x, 1.9f, 2f);
        Program.Play(1f, KeyCode.LeftArrow);
        // Going back for the same second returns to about 0, so the speed stays at 2 and is not
        // raised again.
        Assert.InRange(player.position.x, -0.05f, 0.05f);
        // 0.01 runs out within one frame of 1/60 ≈ 0.0167 s.
        s_CountDown.CountDown = 0.01f;
        Program.Play(Program.Frame);
        Assert.Equal("終了！", time.text);
    }

    [Fact]
    public void RoundPlayerMovesInsideTheViewOnlyAfterTheStartUndamagedAndInTime()
    {
        var player = Load("SC_Welrorex");
        var at = player.transform;
        Program.Play(1f, KeyCode.RightArrow);
        // Interval is still 5, so input does nothing during the intro.
        Assert.Equal(0f, at.position.x);
        s_CountDown.Interval = 0f;
        Program.Play(1f, KeyCode.D);
        Assert.InRange(at.position.x, 0.95f, 1f);
        Program.Play(2f, KeyCode.S);
        // 2 s at 1 unit a second would take y from -3 to -5, but the player stops at -4.
        Assert.InRange(at.position.y, -4.02f, -3.98f);
        // Calling AnimChange directly locks the player as a hit would; 0.5 s plus 0.6 s passes the
        // 1 s damage clip, so the next A moves 0.5.
        player.GetComponent<s_PlayerDemo>().AnimChange();
        Program.Play(0.5f, KeyCode.A);
        Assert.InRange(at.position.x, 0.95f, 1f);
        Program.Play(0.6f);
        Program.Play(0.5f, KeyCode.A);
        Assert.InRange(at.position.x, 0.45f, 0.5f);
        s_CountDown.CountDown = 0f;
        Program.Play(0.5f, KeyCode.A);
        // With no time left, A no longer moves the player.
        Assert.InRange(at.position.x, 0.45f, 0.5f);
    }

    [Fact]
    public void PresentsDropUpToTheirCapFallAndFreeTheirSlots()
    {
        var player = Load("SC_Welrorex");
        GameObject[] Presents() => Engine.objects.Where(o => o.GetComponent<s_presentDelete>() != null).ToArray();
        void Drop()
        {
            for (int i = 0; i < 30; i++)
            {
                // Forcing the remaining time below zero every frame makes the spawner due in each
                // of the 30 frames, so only the cap limits the count.
                s_spawnManagement.spawnTimeRemaining = -1f;
                Program.Play(Program.Frame);
            }
        }
        Drop();
        Assert.Equal(5, Presents().Length);
        // Below ten seconds the cap goes from 5 to 10.
        s_CountDown.CountDown = 9f;
        Drop();
        var presents = Presents();
        Assert.Equal(10, presents.Length);
        Assert.Equal(10, s_spawnManagement.spawnNum);
        Assert.Subset(new[] { "T_Doll", "T_Card", "T_Moai", "T_Switch", "T_Ball" }.ToHashSet(), presents.Select(p => p.tag).ToHashSet());
        Assert.All(presents, p => Assert.InRange(p.transform.position.x, -6.1f, 10f));

        // 100 s keeps new presents from filling the slots freed below.
        s_spawnManagement.spawnTimeRemaining = 100f;
        var fallen = presents[9].transform;
        Vector3 from = fallen.position;
        Program.Play(1f);
        // The present falls 1 unit and drifts 0.1 left in a second.
        Assert.InRange(from.y - fallen.position.y, 0.99f, 1.01f);
        Assert.InRange(from.x - fallen.position.x, 0.09f, 0.11f);
        // Below the view the present is removed and its slot freed, taking spawnNum from 10 to 9.
        fallen.position = new Vector3(0f, -6.5f);
        Program.Play(Program.Frame);
        Assert.DoesNotContain(fallen.gameObject, Engine.objects);
        Assert.Equal(9, s_spawnManagement.spawnNum);
        presents[0].transform.position = player.transform.position;
        // Two frames are allowed for the contact and the removal.
        Program.Play(2 * Program.Frame);
        Assert.DoesNotContain(presents[0], Engine.objects);
        Assert.Equal(8, s_spawnManagement.spawnNum);
    }

    [Fact]
    public void BombsFallAndArrowsRiseUpToTheirCapsAndFreeTheirSlotsOffScreen()
    {
        // With hazards on, both spawn counts start at 0.
        var player = Load("SC_Welrorex", hazards: true);
        void Strike()
        {
            for (int i = 0; i < 30; i++)
            {
                s_strikeManagement.spawnTimeRemaining = -1f;
                s_strikeManageUnder.spawnTimeRemaining = -1f;
                Program.Play(Program.Frame);
            }
        }
        Strike();
        Assert.Equal(2, Tagged("T_Bom").Length);
        Assert.Equal(2, Tagged("T_Arrow").Length);
        s_CountDown.CountDown = 9f;
        Strike();
        var bombs = Tagged("T_Bom");
        var arrows = Tagged("T_Arrow");
        Assert.Equal(4, bombs.Length);
        Assert.Equal(4, arrows.Length);
        // Bombs appear above the view and arrows below it, and neither has yet left the band
        // around its edge.
        Assert.All(bombs, b => Assert.InRange(b.transform.position.y, 4.4f, 5.49f));
        Assert.All(arrows, a => Assert.InRange(a.transform.position.y, -5.49f, -4.4f));

        // Past the opposite edge each hazard is removed and frees one slot, which Strike refills
        // up to 4.
        bombs[0].transform.position = new Vector3(8f, -5.5f);
        arrows[0].transform.position = new Vector3(8f, 5.5f);
        Program.Play(Program.Frame);
        Assert.Equal(3, Tagged("T_Bom").Length);
        Assert.Equal(3, Tagged("T_Arrow").Length);
        Strike();
        Assert.Equal(4, Tagged("T_Bom").Length);
        Assert.Equal(4, Tagged("T_Arrow").Length);

        // A hit frees one slot, that of the hazard's own spawner.
        Tagged("T_Bom")[0].transform.position = player.transform.position;
        Tagged("T_Arrow")[0].transform.position = player.transform.position;
        Program.Play(Program.Frame);
        Strike();
        Assert.Equal(4, Tagged("T_Bom").Length);
        Assert.Equal(4, Tagged("T_Arrow").Length);
    }

    [Fact]
    public void CatchesScoreAndHazardsPenaliseAndLockThePlayerUntilTheDamageClipEnds()
    {
        // The score saved from the previous round is 100.
        PlayerPrefs.SetInt("SCORE", 100);
        var player = Load("SC_Welrorex");
        var manager = GameObject.FindGameObjectWithTag("T_Manager");
        var score = player.GetComponent<s_ScoreGet>();
        var audio = player.GetComponent<AudioSource>();
        s_CountDown.Interval = 0f;
        GameObject Drop(GameObject prefab)
        {
            // The copy is made at the player's position, so the colliders overlap at once; two
            // frames are then played for the catch.
            var dropped = UnityEngine.Object.Instantiate(prefab, player.transform.position, Quaternion.identity);
            Program.Play(2 * Program.Frame);
            return dropped;
        }
        foreach (var (present, points) in manager.GetComponent<s_spawnManagement>().present.Zip(new[] { 10, 20, 30, 3, 7 }))
        {
            int before = score.Score;
            Assert.DoesNotContain(Drop(present), Engine.objects);
            Assert.Equal(before + points, score.Score);
            Assert.Equal("pickup", audio.clip.name);
        }
        // 10 + 20 + 30 + 3 + 7 = 70.
        Assert.Equal("70", score.textscore.text);

        var bomb = Drop(manager.GetComponent<s_strikeManagement>().striker[0]);
        Assert.DoesNotContain(bomb, Engine.objects);
        // The bomb takes 10: 70 becomes 60.
        Assert.Equal(60, score.Score);
        Assert.Equal("bomb", audio.clip.name);
        float x = player.transform.position.x;
        Program.Play(0.5f, KeyCode.D);
        Assert.Equal(x, player.transform.position.x);
        Program.Play(0.6f, KeyCode.D);
        Assert.True(player.transform.position.x > x);

        float time = s_CountDown.CountDown;
        Drop(manager.GetComponent<s_strikeManageUnder>().striker[0]);
        // The arrow takes 2 s off the timer; the upper bound of 2.1 allows for the frames Drop
        // plays.
        Assert.InRange(time - s_CountDown.CountDown, 2f, 2.1f);
        Assert.Equal(60, score.Score);
        Assert.Equal("arrow", audio.clip.name);
        // A negative timer ends the round, which plays the 2 s end clip.
        s_CountDown.CountDown = -1f;
        Program.Play(Program.Frame);
        Assert.Equal("end", audio.clip.name);
        Program.Play(2.1f);
        Assert.False(audio.isPlaying);

        // s_Points adds its growing ScorePoint, 10, 30, 60, 63 and 70, and takes 10 for the bomb;
        // it saves the total as the round ends and starts the next round from it.
        Program.Play(1f);
        Assert.Equal("SC_Result", Engine.sceneName);
        // 100 + 10 + 30 + 60 + 63 + 70 − 10 = 323.
        Assert.Equal(323, PlayerPrefs.GetInt("SCORE", 0));
        Assert.Equal(323, Load("SC_Welrorex").GetComponent<s_Points>().Score);
    }

    [Fact]
    public void RoundEndRanksTheScoreResetsTheTimersAndLoadsTheResult()
    {
        foreach (var key in new[] { "rank1", "rank2", "rank3" })
        {
            PlayerPrefs.SetInt(key, 0);
        }
        // The score is set directly on s_ScoreGet to the value that the ranks should show.
        Load("SC_Welrorex").GetComponent<s_ScoreGet>().Score = 42;
        // 100 s keeps presents from spawning while the round ends.
        s_spawnManagement.spawnTimeRemaining = 100f;
        s_CountDown.Interval = 0f;
        s_CountDown.CountDown = 0.05f;
        Program.Play(2.5f);
        Assert.Equal("SC_Welrorex", Engine.sceneName);
        // One slow frame, in which the waits of all the frames since time up end.
        Engine.Step(0.2f, new KeyCode[0]);
        // Step resumes every coroutine due within 1e-4 of the new time, and the LoadNext at the
        // end of the frame then builds SC_Result.
        Assert.Equal("SC_Result", Engine.sceneName);
        // 42 beats the three zeros, so it becomes rank1.
        Assert.Equal(new[] { 42, 0, 0 }, Ranks());
        Assert.Equal(60f, s_CountDown.CountDown);
        Assert.Equal(5f, s_CountDown.Interval);
        Assert.Equal(0, s_spawnManagement.spawnNum);
    }

    [Fact]
    public void SetScoreKeepsTheTopThreeDescendingInPlayerPrefs()
    {
        PlayerPrefs.SetInt("rank1", 50);
        PlayerPrefs.SetInt("rank2", 30);
        PlayerPrefs.SetInt("rank3", 20);
        // 40 goes between 50 and 30, and 20 drops out.
        s_saveManagement.SetScore(40);
        PlayerPrefs.Save();
        // Reads the file again.
        PlayerPrefs.path = PlayerPrefs.path;
        Assert.Equal(new[] { 50, 40, 30 }, Ranks());
        s_saveManagement.SetScore(10);
        // 10 is below all three, so the ranks stay the same.
        Assert.Equal(new[] { 50, 40, 30 }, Ranks());
    }

    [Fact]
    public void ResultShowsTheTopThreeAndEnterOrTheButtonReturnsToTheTitle()
    {
        // The rank array holds four scores, but only the first three are shown.
        s_saveManagement.rank = new[] { 50, 40, 30, 20 };
        Load("SC_Result");
        Assert.Equal(new[] { "50", "40", "30" }, Engine.objects.Select(o => o.GetComponent<Text>()).Where(t => t != null).Select(t => t.text));
        // No key was held in the frame Load played, so Return counts as pressed down in this
        // frame.
        Program.Play(Program.Frame, KeyCode.Return);
        Assert.Equal("SC_Title", Engine.sceneName);
        Load("SC_Result");
        // TitleBack is called directly, as a button click would call it.
        Engine.objects.Select(o => o.GetComponent<s_TittleTrriger>()).Single(t => t != null).TitleBack();
        Program.Play(Program.Frame);
        Assert.Equal("SC_Title", Engine.sceneName);
    }
}
