// The two scenes, built in code from the real scripts as the Unity editor would wire them. Art and
// sound are named blank placeholders. Objects are made in the order their Starts need them.
using UnityEngine;

public static class Scenes
{
    /// <summary>The scene data that held the store address of the Rate button is not in the repository: a placeholder.</summary>
    const string RatePage = "https://store.example/rate";

    static GameObject Make(string name, float x, float y, GameObject parent = null, float z = 0)
    {
        var o = new GameObject(name);
        if (parent) o.transform.parent = parent.transform;
        o.transform.localPosition = new Vector3(x, y, z);
        return o;
    }

    static SpriteRenderer Image(GameObject o, string sprite)
    {
        var r = o.AddComponent<SpriteRenderer>();
        r.sprite = new Sprite(sprite);
        return r;
    }

    static Collider2D Box(GameObject o, float width, float height)
    {
        var c = o.AddComponent<Collider2D>();
        c.size = new Vector2(width, height);
        return c;
    }

    /// <summary>A tappable button in front of the play field (lower z).</summary>
    static T Button<T>(string name, float x, float y, GameObject parent) where T : Clickable, new()
    {
        var o = Make(name, x, y, parent, -1);
        o.tag = "Clickable";
        // A 1.2 × 0.8 tap area centred on the button.
        Box(o, 1.2f, 0.8f);
        Image(o, name);
        var b = o.AddComponent<T>();
        // The tests look for "Sound: click" from this clip.
        b.clip = new AudioClip("click");
        return b;
    }

    static GameObject PopUp(string name, Animator fade = null)
    {
        var o = Make(name, 0, 0);
        o.AddComponent<Animation>();
        if (fade) o.AddComponent<FadeOn>().fade = fade;
        // Pop-ups start inactive, so Find sees none of them until one is shown.
        o.SetActive(false);
        return o;
    }

    static TextMesh Text(string name, float x, float y, GameObject parent)
    {
        var o = Make(name, x, y, parent);
        o.AddComponent<Renderer>();
        return o.AddComponent<TextMesh>();
    }

    static Animator Start(float cameraY)
    {
        // At z -10 the camera stands in front of everything; buttons at z -1 are nearer to it than
        // the play field.
        var cam = Make("Main Camera", 0, cameraY, null, -10);
        cam.AddComponent<Camera>();
        cam.AddComponent<Raycaster2D>();
        // One Fade animator per scene, shared by its scene buttons and fading pop-ups.
        return new GameObject("Fade").AddComponent<Animator>();
    }

    static ButtonOnKey Escape(params Clickable[] buttons)
    {
        var k = new GameObject("EscapeKey").AddComponent<ButtonOnKey>();
        k.key = KeyCode.Escape;
        k.buttons = buttons;
        return k;
    }

    static ButtonChangeScene SceneButton(string name, ExtraInfo.SCENE scene, Animator fade, float x, float y, GameObject parent)
    {
        var b = Button<ButtonChangeScene>(name, x, y, parent);
        b.scene = scene;
        // A one-second delay: the tests see the old scene after 0.8 s and the new one after 1.1 s.
        b.delay = 1;
        b.fade = fade;
        return b;
    }

    public static void Menu()
    {
        var fade = Start(0);
        new GameObject("Config").AddComponent<MusicAndSoundConfig>();
        var music = new GameObject("MusicSource");
        music.AddComponent<AudioSource>().clip = new AudioClip("theme");
        music.AddComponent<MusicSource>();
        var sound = new GameObject("SoundPlayer");
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundPlayer>();

        var hiObject = Make("HiScore", 0, 0);
        hiObject.AddComponent<Animation>();
        var hi = hiObject.AddComponent<HiScore>();
        hi.positioning = hiObject.AddComponent<PositionOnScreen>();
        hi.t_hiScore = Text("HiScoreText", 0, 0, hiObject);
        hi.t_shadow = Text("HiScoreShadow", 0.05f, -0.05f, hiObject);

        var menu = Make("MenuButtons", 0, 0);
        var play = SceneButton("Play", ExtraInfo.SCENE.Game, fade, 0, 1.5f, menu);
        play.quickHide = true;
        var settings = Button<SettingsButton>("Settings", 0, 0.5f, menu);
        var info = Button<ButtonPopUp>("Info", 0, -0.5f, menu);
        info.state = 0;
        var more = Button<ButtonMoreGames>("MoreGames", 0, -1.5f, menu);
        more.button = more.GetComponent<SpriteRenderer>();
        more.web = new Sprite("web");
        var exit = SceneButton("Exit", ExtraInfo.SCENE.Exit, fade, 0, -2.5f, menu);

        settings.pop = PopUp("SettingsPopUp", fade);
        // Music at x -2 and Sound at x 2, both in the row at y 1 of the pop-up.
        foreach (var isMusic in new[] { true, false })
        {
            var toggle = Button<ButtonConfig>(isMusic ? "Music" : "Sound", isMusic ? -2 : 2, 1, settings.pop);
            toggle.isMusic = isMusic;
            toggle.spriteRenderer = toggle.GetComponent<SpriteRenderer>();
            // Gives "Music off" and "Sound off", the sprite names the settings test reads.
            toggle.offTexture = new Sprite(toggle.gameObject.name + " off");
        }
        Button<BackButton>("Back", 2, -1, settings.pop);

        info.popUp = PopUp("InfoPopUp");
        var infoBack = Button<ButtonPopUp>("InfoBack", 0, -3.5f, info.popUp);
        infoBack.state = 1;
        // InfoBack's pop-up is the menu itself, so the two ButtonPopUps swap MenuButtons and
        // InfoPopUp in turn.
        infoBack.popUp = menu;

        // In the menu, Escape presses Exit.
        var escape = Escape(exit);
        var rate = new GameObject("RateUs").AddComponent<RateUsPopUp>();
        rate.popUp = PopUp("RatePopUp");
        // The Escape key is kept off while the rate prompt shows; the rate test checks EscapeKey.
        rate.popUp.AddComponent<DisableScript>().script = escape;
        foreach (var name in new[] { "Rate", "Never", "Later" })
        {
            var answer = Button<ButtonRate>(name, name == "Rate" ? -2 : name == "Never" ? 0 : 2, -3.5f, rate.popUp);
            // Only the Rate answer gets the store page. Never and Later open nothing.
            answer.url = name == "Rate" ? RatePage : "";
            answer.never = name == "Never";
            answer.script = escape;
        }
    }

    public static void Game()
    {
        // The lanes have y 0 (CharacterMovement), so the camera is raised 3 to show the character near the bottom.
        var fade = Start(3);
        var board = new GameObject("Board").AddComponent<Board>();

        // Lanes lie 1.42 apart at x -2.13, -0.71, 0.71 and 2.13, so the climber starts in the
        // second lane.
        var ch = Make("Character", -0.71f, 0);
        Image(ch, "climber");
        Box(ch, 0.8f, 0.8f);
        board.chm = ch.AddComponent<CharacterMovement>();
        board.chm.jumpClip = new AudioClip("jump");
        var player = ch.AddComponent<Player>();
        player.bushSount = new AudioClip("bush");
        player.potSound = new AudioClip("pot hit");
        board.chAnim = ch.AddComponent<Animator>();
        ch.AddComponent<Rigidbody2D>();
        // One unit above the climber, a 1 × 1 box covering y 0.5 to 1.5. It is enabled only while
        // an attack runs.
        var zone = Make("AttackZone", 0, 1, ch);
        board.chm.attZone = Box(zone, 1, 1);
        board.chm.attZone.enabled = false;

        // The pot waits 20 above the lanes until it falls.
        var potHolder = Make("PotHolder", 0, 20);
        var pot = Make("FlowerPot", 0, 0, potHolder);
        pot.tag = "FlowerPot";
        Box(pot, 0.8f, 0.8f);
        board.potMov = pot.AddComponent<FlowerPot>();
        board.potMov.img = Image(pot, "pot");
        board.potMov.normal = board.potMov.img.sprite;
        board.potMov.broken = new Sprite("broken pot");
        var attack = zone.AddComponent<Attack>();
        attack.pot = board.potMov;
        attack.potScore = zone.AddComponent<PotScore>();
        // A caught pot adds 50 to the score.
        attack.potScore.score = 50;
        attack.clip1 = new AudioClip("swing");
        attack.clip2 = new AudioClip("pot break");

        // Ladders use the default spacing: y 0, 9.842 and 19.684, each put back above the chain
        // once below -12.
        board.stairsMov = Movement("Ladders", 3, 0, 0, -12);
        board.bricksMov = Movement("Bricks", 3, -2.8f, 0, -12);
        // Four rows at y 10, 16, 22 and 28. The loop below reads _object[0..3], so the count must
        // stay 4.
        board.plantsMov = Movement("Plants", 4, 0, 10, -4, 6);
        var manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager.line = new Line[4];
        for (int i = 0; i < 4; i++)
        {
            var row = board.plantsMov._object[i].gameObject;
            var line = manager.line[i] = row.AddComponent<Line>();
            line.lineScore = row.AddComponent<LineScore>();
            // A row scores 10 for each plant left in it.
            line.lineScore.score = 10;
            line.obstacle = new GameObject[4];
            for (int lane = 0; lane < 4; lane++)
            {
                // GetPosition takes lanes 1 to 4, so each row's plants sit on the four lane
                // positions.
                var plant = line.obstacle[lane] = Make(row.name + " plant " + (lane + 1), board.chm.GetPosition(lane + 1).x, 0, row);
                plant.tag = "Obstacle";
                Box(plant, 1, 0.8f);
                Image(plant, "plant");
            }
        }

        var warning = Make("PotWarning", 0, 0);
        board.announcer = warning.AddComponent<PotAnnouncer>();
        board.announcer.announcer = Image(warning, "warning");
        board.announcer.arrow = Image(Make("PotArrow", 0, -0.8f, warning), "arrow");
        board.announcer.arrow.gameObject.AddComponent<Animation>();
        // The warning and arrow are hidden until a pot falls.
        board.announcer.announcer.enabled = board.announcer.arrow.enabled = false;

        board.score = new GameObject("Score").AddComponent<Score>();
        var scoreText = Text("ScoreText", -2, 7.5f, null);
        // Five digits, the same width as the score once it is shown.
        scoreText.text = "00000";
        scoreText.gameObject.AddComponent<ChangeSortingOrder>().sortingOrder = 2;
        var shadow = Text("ScoreShadow", 0.05f, -0.05f, scoreText.gameObject);
        shadow.text = "00000";
        board.score.t_score = scoreText.gameObject.AddComponent<TextProperties>();
        board.score.t_shadow = shadow.gameObject.AddComponent<TextProperties>();

        var pause = Button<PauseButton>("Pause", 2.2f, 7.4f, null);
        pause.gameObject.AddComponent<Animation>();
        pause.pop = PopUp("PausePopUp", fade);
        Button<KeepPlaying>("KeepPlaying", 0, 4, pause.pop);
        SceneButton("Menu", ExtraInfo.SCENE.Menu, fade, 0, 2.5f, pause.pop);
        // In the game, Escape presses Pause.
        Escape(pause);

        manager.GameOverPopUp = PopUp("GameOverPopUp", fade);
        board.interstitial = manager.GameOverPopUp.AddComponent<Interstitial>();
        SceneButton("Retry", ExtraInfo.SCENE.Game, fade, -1.2f, 2.5f, manager.GameOverPopUp);
        SceneButton("Menu", ExtraInfo.SCENE.Menu, fade, 1.2f, 2.5f, manager.GameOverPopUp);

        var tutorial = Make("Tutorial", 0, 0).AddComponent<Tutorial>();
        // Index 0 is the swipe hint and index 1 is the tap hint.
        tutorial.img = new[] { Image(Make("SwipeHint", 0, 5, tutorial.gameObject), "swipe to change lane"), Image(Make("TapHint", 0, 3.5f, tutorial.gameObject), "tap to attack") };
        foreach (var side in new[] { -1, 1 })
        {
            var arrow = Make(side < 0 ? "ArrowLeft" : "ArrowRight", 0, 0, tutorial.gameObject);
            Image(arrow, "arrow");
            // An offset of -1 or +1 keeps each arrow one unit to the left or right of the climber.
            arrow.AddComponent<TutorialArrow>().offset = side;
        }
    }

    /// <summary>An ObjectMovement over count objects spaced apart from y up, put back above the chain below limitY.</summary>
    static ObjectMovement Movement(string name, int count, float x, float y, float limitY, float spacing = 9.842f)
    {
        var m = new GameObject(name).AddComponent<ObjectMovement>();
        // Any name other than exactly "Plants" counts as a ladder, Bricks included. Only those
        // rows get an image named after them.
        m.isLadder = name != "Plants";
        m.Y = limitY;
        m._object = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            var o = m._object[i] = Make(name + " " + (i + 1), x, y + i * spacing).transform;
            if (m.isLadder) Image(o.gameObject, name);
        }
        return m;
    }
}
