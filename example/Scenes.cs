/*
 * Builds the three scenes that LoadScene can name: Register maps each name to a builder, and
 * Engine runs that builder after emptying the scene. Each builder creates objects through Make,
 * adds components and wires their fields, with Set reaching serialized fields by reflection,
 * private ones included. Hazard and present templates are made as prefabs, kept out of
 * Engine.objects, so they neither update nor collide until a spawner copies them with Instantiate.
 * Register has to run before the first frame is stepped, or LoadNext finds no builder for the
 * requested name.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The three scenes that the scripts load by name, built from the real classes of src/ as the engine
/// builds them from scene files. Serialized values keep the code's defaults but for those it leaves
/// unset; art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The keys must match the strings passed to LoadScene exactly; calling Register again only
        // overwrites the same three entries.
        Engine.scenes["SC_Title"] = Title;
        Engine.scenes["SC_Welrorex"] = Welrorex;
        Engine.scenes["SC_Result"] = Result;
    }

    static void Title()
    {
        Scenery();
        // The fade object starts at y 11, above the top of the view at y 5; the start test expects
        // it near y 0 about 2.4 s after the sign is touched.
        var fade = Make("Fade", "Untagged", 0f, 11f);
        var sign = Make("Sign", "T_Start", 4f, -2f);
        sign.AddComponent<Collider2D>();
        // With fSpeed 45, the title test sees the sign rock between about -30 and 30 degrees.
        sign.AddComponent<s_StartManager>().fSpeed = 45f;

        var player = Make("Player", "Player", -4f, -2f);
        player.AddComponent<s_StartMove>();
        var trigger = player.AddComponent<s_StartTrriger>();
        trigger.goFadeObj = fade;
        trigger.fFadeSpeed = 5f;
        trigger.cgUi = new GameObject("TitleUI").AddComponent<CanvasGroup>();
        // A field name that GetField cannot find makes it return null, so SetValue throws a
        // NullReferenceException when the scene is built.
        Set(trigger, "audioSource", player.AddComponent<AudioSource>());
        // The start test reads this clip's name from the player's AudioSource once the sign has
        // been touched.
        Set(trigger, "audioClip", new[] { Clip("start", 1f) });
        player.AddComponent<Animator>();
        player.AddComponent<Collider2D>();
    }

    static void Welrorex()
    {
        Scenery();
        var time = Text("Time", "");
        var score = Text("Score", "");
        var ready = Text("Ready", "Ready").gameObject;
        var start = Text("Start", "Start").gameObject;
        // Ready and Start are built hidden; the intro test expects Ready to be shown by 1.5 s,
        // Start to replace it by 3.5 s and both to be gone by 5.2 s.
        ready.SetActive(false);
        start.SetActive(false);

        var player = Make("Player", "Player", 0f, -3f);
        var demo = player.AddComponent<s_PlayerDemo>();
        var scoreGet = player.AddComponent<s_ScoreGet>();
        scoreGet.textscore = score;
        Set(scoreGet, "PlayerDemo", demo);
        Set(scoreGet, "audioSource", player.AddComponent<AudioSource>());
        // The scoring test identifies sounds by these names, end, pickup, bomb and arrow, so each
        // entry's position in the array decides which event plays it; entry 1 has zero length.
        Set(scoreGet, "audioClip", new[] { Clip("end", 2f), Clip("unused", 0f), Clip("pickup", 0.5f), Clip("bomb", 1f), Clip("arrow", 1f) });
        player.AddComponent<s_Points>();
        // While the bool anim_damage is true, Tick adds time, and after 1 s it sends Damage_End to
        // the player's scripts; the scoring test sees the player stay still for 0.5 s after a bomb
        // and move again by 1.1 s.
        player.AddComponent<Animator>().clips.Add(("anim_damage", 1f, "Damage_End"));
        player.AddComponent<Collider2D>();

        var manager = Make("Manager", "T_Manager", 0f, 0f);
        var countDown = manager.AddComponent<s_CountDown>();
        countDown.TextTime = time;
        countDown.PlayerDemo = demo;
        var startUp = manager.AddComponent<s_StartUpManager>();
        startUp.goLayer = new GameObject("Layer");
        startUp.goReady = ready;
        startUp.goStart = start;
        startUp.cgUi = new GameObject("UI").AddComponent<CanvasGroup>();
        manager.AddComponent<s_ResultTrriger>();
        // The scoring test pairs these five prefabs, in this order, with 10, 20, 30, 3 and 7
        // points.
        manager.AddComponent<s_spawnManagement>().present = new[] { Present("T_Doll"), Present("T_Card"), Present("T_Moai"), Present("T_Switch"), Present("T_Ball") };

        // As a prefab the bomb stays out of Engine.objects, so only its copies fall and collide.
        var bomb = Make("Bomb", "T_Bom", 0f, 0f, true);
        bomb.AddComponent<s_objectFoll>();
        bomb.AddComponent<s_objectRotate>();
        Set(bomb.AddComponent<s_objectDelete>(), "present", false);
        bomb.AddComponent<Collider2D>();
        // Set returns the component, so the cap is set and striker assigned in one statement; the
        // hazard test counts two bombs above ten seconds left and four below.
        Set(manager.AddComponent<s_strikeManagement>(), "feverTimeSpawnMax", 4).striker = new[] { bomb };

        var arrow = Make("Arrow", "T_Arrow", 0f, 0f, true);
        arrow.AddComponent<s_arrowRotate>();
        Set(arrow.AddComponent<s_objectFoll>(), "fallSpeed", 1f);
        // The nested Set calls set two fields on the same s_objectDelete.
        Set(Set(arrow.AddComponent<s_objectDelete>(), "present", false), "up", false);
        arrow.AddComponent<Collider2D>();
        // Spawning at y -5.5 puts arrows just under the bottom edge at -5; the hazard test finds
        // them between -5.49 and -4.4 once they have risen.
        var under = Set(Set(manager.AddComponent<s_strikeManageUnder>(), "feverTimeSpawnMax", 4), "spawnPositionY", -5.5f);
        under.striker = new[] { arrow };
    }

    static void Result()
    {
        Camera();
        for (int i = 1; i <= 3; i++)
        {
            // The field name is built from the loop index, so the three texts get rank1, rank2 and
            // rank3 in that order, which the result test reads as 50, 40 and 30.
            Set(Text("Rank" + i, "").gameObject.AddComponent<s_scoreRankSet>(), "rank" + i, true);
        }
        new GameObject("TitleButton").AddComponent<s_TittleTrriger>();
    }

    static void Camera()
    {
        // The tag lets Camera.main find it; the default size 5 and aspect 16/9 give a view about
        // 17.78 by 10 centred on the origin.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
    }

    /// <summary>The camera and a background one view wide that scrolls left.</summary>
    static void Scenery()
    {
        Camera();
        var background = new GameObject("BackGround");
        // The width is 17.8 because 2 × 5 × 16 / 9 ≈ 17.78, the view's width, and the height is
        // 10, its full height.
        background.AddComponent<SpriteRenderer>().bounds.size = new Vector3(17.8f, 10f);
        Set(background.AddComponent<s_BackGround>(), "speed", 2f);
    }

    static GameObject Make(string name, string tag, float x, float y, bool prefab = false)
    {
        // The prefab flag decides whether the constructor adds the object to Engine.objects; the
        // position goes on the Transform that the constructor always adds first.
        var gameObject = new GameObject(name, prefab) { tag = tag };
        gameObject.transform.position = new Vector3(x, y);
        return gameObject;
    }

    static GameObject Present(string tag)
    {
        var present = Make(tag, tag, 0f, 0f, true);
        present.AddComponent<s_presentFall>();
        present.AddComponent<s_presentDelete>();
        present.AddComponent<Collider2D>();
        return present;
    }

    static Text Text(string name, string text)
    {
        var component = new GameObject(name).AddComponent<Text>();
        component.text = text;
        return component;
    }

    /// <summary>
    /// An AudioSource reports isPlaying for this length after Play, so a zero-length clip stops
    /// counting as playing at once.
    /// </summary>
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    /// <summary>Sets a serialized field, private ones too, as the engine does when it loads a scene.</summary>
    static T Set<T>(T component, string field, object value)
    {
        // The field is looked up on T, the static type passed in, so a private field declared only
        // on a base class of T would not be found.
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }
}
