/*
 * Builds every scene in code by registering one builder per scene with Engine. Each builder
 * creates objects, adds components and wires their fields to each other. Templates for shots,
 * balls and bonuses sit under an inactive "Prefabs" root, so they stay hidden until game code
 * clones them. Loading's root also survives scene loads, so the Helper template and the bonus list
 * it fills stay usable. All 25 levels come from BuildLevel, which adds extra pieces for Level10,
 * Level12, Level15 and Level21 by name.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds the game's scenes in code from its own classes, with the values a scene would hold:
/// Loading 0, Menu 1, Level1..Level25 2..26. Sprites and audio clips are blank placeholders named
/// after their fields. Positions are for the 1920x1080 screen and an orthographic camera of size 5.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// LevelCount drives both the scene registration and the menu's level buttons, so the two stay
    /// in step. LevelTime becomes each level's Level.time.
    /// </summary>
    public const int LevelCount = 25;
    public const float LevelTime = 60f;

    // Floor top and ceiling bottom as ManagerGame places the walls.
    const float FloorTop = -3.1f;

    public static void Register()
    {
        // The builders are added in the order Loading, Menu, Level1..Level25, the order of the
        // indexes in the summary.
        Engine.AddScene("Loading", BuildLoading);
        Engine.AddScene("Menu", BuildMenu);
        for (int i = 1; i <= LevelCount; i++)
        {
            // A fresh copy for each pass. If the lambda captured i instead, every level builder
            // would see 26 once the loop ends.
            int level = i;
            Engine.AddScene("Level" + level, () => BuildLevel(level));
        }
    }

    /// <summary>
    /// The parent is set before the position, so x and y are local to the parent. With a null
    /// parent they are world coordinates.
    /// </summary>
    static GameObject Make(string name, Transform parent, float x = 0f, float y = 0f)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// Makes a blank asset that only has a name. For example, Named&lt;Sprite&gt;("enableSound")
    /// gives a sprite called enableSound.
    /// </summary>
    static T Named<T>(string name) where T : Object, new()
    {
        T asset = new T();
        asset.name = name;
        return asset;
    }

    /// <summary>
    /// The sprite takes the object's name. Show lists every object with an enabled SpriteRenderer
    /// together with its position.
    /// </summary>
    static SpriteRenderer Visible(GameObject go)
    {
        SpriteRenderer sr = go.AddComponent<SpriteRenderer>();
        sr.sprite = Named<Sprite>(go.name);
        return sr;
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Make(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// The Image comes first, then the Button. With a null onClick the button has no listener, and
    /// another component acts for it: MusicController on Sound, MenuManager through btnHighScore,
    /// HoldButton on Left and Right.
    /// </summary>
    static Button Tap(string name, Transform parent, Action onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Image>();
        Button b = go.AddComponent<Button>();
        if (onClick != null)
        {
            b.onClick.AddListener(onClick);
        }
        return b;
    }

    // Every AudioClip field gets a clip named after it.
    static void FillClips(object target)
    {
        // GetFields() returns public fields only. Only fields typed exactly AudioClip are filled,
        // so a list or array of clips stays as it was.
        foreach (FieldInfo f in target.GetType().GetFields())
        {
            if (f.FieldType == typeof(AudioClip))
            {
                f.SetValue(target, Named<AudioClip>(f.Name));
            }
        }
    }

    static GameObject Prefabs()
    {
        GameObject root = new GameObject("Prefabs");
        // The root is inactive, so its children are not activeInHierarchy: Show skips them and
        // ActiveButton cannot find them.
        root.SetActive(false);
        return root;
    }

    // ---- Loading: the Helper prefab, kept like an asset, and the splash ----

    static void BuildLoading()
    {
        GameObject assets = Prefabs();
        // The Loading root outlives its scene. Data.bonusList and InitHelpers.prefabHelper keep
        // pointing at live objects after Menu loads.
        Object.DontDestroyOnLoad(assets);

        GameObject helper = Make("Helper", assets.transform);
        helper.tag = Tags.HELPER;
        Data data = helper.AddComponent<Data>();
        // One bonus template per Bonuses value, for example BonusConventionalBoom. They are added
        // to data.bonusList in enum order.
        foreach (Bonuses type in Enum.GetValues(typeof(Bonuses)))
        {
            GameObject bonus = Make("Bonus" + type, assets.transform);
            bonus.tag = Tags.BONUS;
            bonus.layer = 12;
            Visible(bonus);
            bonus.AddComponent<Rigidbody2D>();
            bonus.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
            bonus.AddComponent<Bonus>().typeBonus = type;
            data.bonusList.Add(bonus.GetComponent<Bonus>());
        }
        AudioHelper audio = helper.AddComponent<AudioHelper>();
        FillClips(audio);
        // The AudioHelper plays through an AudioSource on the same Helper object.
        audio.soundSource = helper.AddComponent<AudioSource>();
        helper.AddComponent<DataBaseHelper>();
        helper.AddComponent<HighScoreHelper>();
        helper.AddComponent<SceneHelper>();
        helper.AddComponent<AdsManager>();
        helper.AddComponent<AndroidLog>();

        // InitHelpers sits outside the inactive root, so it is active, and it receives the Helper
        // template rather than a live copy.
        Make("InitHelpers", null).AddComponent<InitHelpers>().prefabHelper = helper;

        GameLoading loading = Make("GameLoading", null).AddComponent<GameLoading>();
        loading.loadBarImg = Make("LoadBar", null).AddComponent<Image>();
        loading.characterAnimator = Make("Character", null).AddComponent<Animator>();
        // Five numbered character Animators go in the list, in addition to the single
        // characterAnimator above.
        for (int i = 1; i <= 5; i++)
        {
            loading.charactersAnimator.Add(Make("Character" + i, null).AddComponent<Animator>());
        }
    }

    // ---- Menu ----

    static void BuildMenu()
    {
        // One click clip shared by every menu button collected in buttons.
        AudioClip click = Named<AudioClip>("click");
        List<Button> buttons = new List<Button>();

        GameObject canvas = Make("Canvas", null);
        MenuManager menu = Make("MenuManager", null).AddComponent<MenuManager>();
        menu.animPlayer = Make("MenuPlayer", canvas.transform).AddComponent<Animator>();
        menu.anim = Make("MenuWalls", canvas.transform).AddComponent<Animator>();

        GameObject window = Make("WindowLevelPlay", canvas.transform);
        menu.WindowLevelPlay = window;
        for (int i = 1; i <= LevelCount; i++)
        {
            string level = "Level" + i;
            // The lambda captures the level string declared inside the loop body, so each button
            // passes its own name, for example "Level7".
            buttons.Add(Tap(level, window.transform, () => menu.ClickLevelPlayButton(level)));
        }
        // Cancel closes the level window through MenuManager.
        buttons.Add(Tap("Cancel", window.transform, menu.ClickCancelWindowLevelPlay));

        menu.panelScore = Make("PanelScore", canvas.transform);
        for (int i = 1; i <= 6; i++)
        {
            GameObject row = Make("Row" + i, menu.panelScore.transform);
            row.AddComponent<Image>();
            HighScoreItem item = row.AddComponent<HighScoreItem>();
            item.dateTxt = Label("Date" + i, row.transform);
            item.scoreTxt = Label("Score" + i, row.transform);
            menu.hsList.Add(item);
        }
        menu.btnHighScore = Tap("HighScore", canvas.transform, null);
        buttons.Add(menu.btnHighScore);

        buttons.Add(Tap("Play", canvas.transform, menu.ClickPlayButton));
        // Levels opens the level window directly, without going through MenuManager.
        buttons.Add(Tap("Levels", canvas.transform, () => window.SetActive(true)));
        buttons.Add(Tap("Exit", canvas.transform, menu.ClickExitButton));
        // AdsManager.Instance is read when the button is clicked, not when the scene is built, so
        // it only has to exist by the time of the click.
        buttons.Add(Tap("Ad", canvas.transform, () => AdsManager.Instance.ShowRewVideo()));
        Button sound = Tap("Sound", canvas.transform, null);
        MusicController music = sound.gameObject.AddComponent<MusicController>();
        music.enableSound = Named<Sprite>("enableSound");
        music.disableSound = Named<Sprite>("disableSound");
        buttons.Add(sound);

        // Every button added to the list gets the click sound: the 25 level buttons, Cancel,
        // HighScore, Play, Levels, Exit, Ad and Sound.
        foreach (Button b in buttons)
        {
            b.gameObject.AddComponent<ButtonClickPlaySound>().clip = click;
        }

        GameObject torch = Make("Torch", null);
        // The torch plays through its own AudioSource.
        torch.AddComponent<TorchController>().soundSource = torch.AddComponent<AudioSource>();
    }

    // ---- Levels, all from one builder ----

    static GameObject Wall(string name, Vector2 size)
    {
        GameObject wall = Make(name, null);
        // The tag equals the name, so one Tags constant serves to name the wall and to recognise
        // it.
        wall.tag = name;
        wall.AddComponent<BoxCollider2D>().size = size;
        return wall;
    }

    static GameObject Ball(string name, Transform parent, float scale, int score, float velocityX, float velocityY, float startVelocityY, GameObject child, GameObject burst)
    {
        GameObject go = Make(name, parent);
        go.tag = Tags.BALL;
        // Layer 8 is the layer that Game.Start makes ignore itself, so balls pass through each
        // other.
        go.layer = 8;
        go.transform.localScale = new Vector3(scale, scale, 1f);
        Visible(go);
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<CircleCollider2D>();
        Ball ball = go.AddComponent<Ball>();
        ball.ScoreBall = score;
        ball.childBall = child;
        ball.destroyedGO = burst;
        ball.velocityX = velocityX;
        ball.velocityY = velocityY;
        // The starting horizontal speed equals velocityX, while the starting vertical speed is
        // passed separately.
        ball.startVelocityX = velocityX;
        ball.startVelocityY = startVelocityY;
        return go;
    }

    static GameObject Chain(string name, Transform parent)
    {
        GameObject go = Make(name, parent);
        go.tag = Tags.BULLET;
        Visible(go);
        // The harpoon's rope hangs below its head, so everything in the column under it is hit.
        BoxCollider2D col = go.AddComponent<BoxCollider2D>();
        col.isTrigger = true;
        col.size = new Vector2(0.2f, 6.5f);
        // The offset is half the height: a 6.5-high box moved down by 3.25 spans from the head at
        // 0 down to -6.5.
        col.offset = new Vector2(0f, -3.25f);
        Chain chain = go.AddComponent<Chain>();
        // Chains move at speed 8 and start with the ConventionalBoom bonus.
        chain.speed = 8f;
        chain.currentBonus = Bonuses.ConventionalBoom;
        return go;
    }

    static GameObject DoorWall(string name, float x, float y, float height)
    {
        // Placed in world coordinates because it has no parent. It is 0.4 wide and height tall,
        // and the caller adds the behaviour that moves it.
        GameObject wall = Make(name, null, x, y);
        Visible(wall);
        wall.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, height);
        return wall;
    }

    static void BuildLevel(int level)
    {
        string name = "Level" + level;
        // A new root for each level. Unlike Loading's, it is not marked DontDestroyOnLoad.
        GameObject prefabs = Prefabs();

        GameObject camera = Make("Main Camera", null);
        // The MainCamera tag is the one Unity's Camera.main looks for.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        // Side walls are scaled (world height, 0.8), so their collider stands upright this way.
        GameObject top = Wall(Tags.WALL_COLLIDER_TOP, new Vector2(1f, 1f));
        GameObject bottom = Wall(Tags.WALL_COLLIDER_BOTTOM, new Vector2(1f, 1f));
        GameObject left = Wall(Tags.WALL_COLLIDER_LEFT, new Vector2(0.08f, 12.5f));
        GameObject right = Wall(Tags.WALL_COLLIDER_RIGHT, new Vector2(0.08f, 12.5f));

        // ManagerGame receives all four walls. The FloorTop comment says it is ManagerGame that
        // places them.
        ManagerGame manager = Make("ManagerGame", null).AddComponent<ManagerGame>();
        manager.wallColliderTop = top;
        manager.wallColliderBottom = bottom;
        manager.wallColliderLeft = left;
        manager.wallColliderRight = right;
        manager.currentBonus = Bonuses.ConventionalBoom;
        // Every level gets the same time, and every Bonuses value is allowed as a drop.
        manager.level = new Level { time = LevelTime, bonus = new List<Bonuses>((Bonuses[])Enum.GetValues(typeof(Bonuses))) };
        manager.prickle = Make("Prickle", null);
        manager.prickle.tag = Tags.BULLET;
        Visible(manager.prickle);
        // The prickle is a bullet-tagged trigger. It sits at the scene root, so unlike the shot
        // templates it is active.
        BoxCollider2D prickleCol = manager.prickle.AddComponent<BoxCollider2D>();
        prickleCol.isTrigger = true;
        prickleCol.size = new Vector2(0.3f, 0.6f);
        manager.prickle.AddComponent<Prickle>();

        BackGroundController background = Make("Background", null).AddComponent<BackGroundController>();
        background.backImg = background.gameObject.AddComponent<Image>();
        // Sixteen background sprites, from Background0 to Background15.
        for (int i = 0; i < 16; i++)
        {
            background.listBackSpr.Add(Named<Sprite>("Background" + i));
        }

        // Shots and the turret.
        GameObject arrow = Chain("Chain", prefabs.transform);
        GameObject spring = Make("Spring", prefabs.transform);
        spring.tag = Tags.BULLET;
        Visible(spring);
        spring.AddComponent<CapsuleCollider2D>().isTrigger = true;
        spring.AddComponent<Spring>().speed = 6f;
        GameObject turret = Make("Turret", prefabs.transform);
        turret.tag = Tags.TURRET;
        Visible(turret);
        turret.AddComponent<BoxCollider2D>().isTrigger = true;
        TurretController turretController = turret.AddComponent<TurretController>();
        turretController.spawnPosition = Make("Muzzle", turret.transform, 0f, 0.6f).transform;
        // The turret shoots its own Chain template, built the same way as the player's arrow but
        // under another name.
        turretController.turretBullet = Chain("TurretBullet", prefabs.transform);

        // Player.
        GameObject playerGO = Make("Player", null, 0f, FloorTop + 0.75f);
        playerGO.tag = Tags.PLAYER;
        Visible(playerGO);
        playerGO.AddComponent<Rigidbody2D>();
        playerGO.AddComponent<BoxCollider2D>().size = new Vector2(1f, 1.5f);
        playerGO.AddComponent<Animator>();
        PlayerSchield schield = playerGO.AddComponent<PlayerSchield>();
        schield.schieldGO = Make("Shield", playerGO.transform);
        schield.schieldSpriteRenderer = Visible(schield.schieldGO);
        // The shield exists from the start but stays inactive until something turns it on.
        schield.schieldGO.SetActive(false);
        Player player = playerGO.AddComponent<Player>();
        player.halloBlackSprite = Make("HalloBlack", playerGO.transform);
        Visible(player.halloBlackSprite);
        player.turretSpawnPosition = Make("TurretSpawn", playerGO.transform, 1.5f, -0.25f).transform;
        // Bottom and top spawn points sit at the player's feet and head: ±0.75 is half of the 1.5
        // height.
        player.bulletSpawnPositionBot = Make("BulletSpawnBot", playerGO.transform, 0f, -0.75f).transform;
        player.bulletSpawnPositionTop = Make("BulletSpawnTop", playerGO.transform, 0f, 0.75f).transform;
        player.arrowBullet = arrow;
        player.springBullet = spring;
        player.turretGO = turret;

        // Balls: big -> medium -> small; the smallest just breaks.
        GameObject burst = Make("BallBurst", prefabs.transform);
        Visible(burst);
        // One burst template, removed 0.5 seconds after it appears, is shared by all three ball
        // sizes.
        burst.AddComponent<SelfDestroy>().timeToDestroy = 0.5f;
        // Built from the smallest up, because each ball refers to the next smaller one as its
        // child. Smaller balls score more: 200, 150 and 100.
        GameObject small = Ball("BallSmall", prefabs.transform, 0.6f, 200, 3f, 7f, 5f, null, burst);
        GameObject medium = Ball("BallMedium", prefabs.transform, 1f, 150, 2.5f, 8f, 5f, small, burst);
        GameObject big = Ball("BallBig", prefabs.transform, 1.6f, 100, 2f, 9f, 0f, medium, burst);

        // What a few levels hold besides: doors, a sliding wall, side spawns.
        if (name == "Level10")
        {
            DoorController door = Make("DoorController", null).AddComponent<DoorController>();
            door.walls.Add(DoorWall("DoorBottom", 3f, -1.5f, 3.2f).AddComponent<WallTopDown>());
            door.walls.Add(DoorWall("DoorTop", 3f, 1.75f, 3.3f).AddComponent<WallTopDown>());
            // This ball starts right of the door walls at x 3, shut in until the doors move.
            Object.Instantiate(big, new Vector3(6f, -1.5f, 0f), Quaternion.identity).name = "BallBehindDoor";
        }
        if (name == "Level12")
        {
            // A single tall wall at x 3 that MoveRightWall slides.
            DoorWall("MovingWall", 3f, 0.15f, 6.5f).AddComponent<MoveRightWall>();
        }
        if (name == "Level15")
        {
            DoorController15Lvl doors = Make("DoorController15Lvl", null).AddComponent<DoorController15Lvl>();
            // Two door pairs at x -6 and x 6, each with a ball beyond it at x ±7.3.
            doors.walls.Add(DoorWall("DoorLeftBottom", -6f, -1.5f, 3.2f).AddComponent<WallTopDown>());
            doors.walls.Add(DoorWall("DoorLeftTop", -6f, 1.75f, 3.3f).AddComponent<WallTopDown>());
            doors.walls.Add(DoorWall("DoorRightBottom", 6f, -1.5f, 3.2f).AddComponent<WallTopDown>());
            doors.walls.Add(DoorWall("DoorRightTop", 6f, 1.75f, 3.3f).AddComponent<WallTopDown>());
            Object.Instantiate(big, new Vector3(-7.3f, -1.5f, 0f), Quaternion.identity).name = "BallBehindDoor";
            Object.Instantiate(big, new Vector3(7.3f, -1.5f, 0f), Quaternion.identity).name = "BallBehindDoor";
        }
        // Level21 is the only level without the starting big ball at (-4, -1.5). Its spawner gets
        // the big and medium templates instead. Level10 therefore starts with two big balls and
        // Level15 with three.
        if (name == "Level21")
        {
            Level21Controll spawner = Make("Level21Controll", null).AddComponent<Level21Controll>();
            // Low enough that a medium ball launched from here stays below the ceiling.
            spawner.spawnLeftTrs = Make("SpawnLeft", null, -7f, 1f).transform;
            spawner.spawnRightTrs = Make("SpawnRight", null, 7f, 1f).transform;
            spawner.ballPrefab.Add(big);
            spawner.ballPrefab.Add(medium);
        }
        else
        {
            // The clone is renamed so Show lists it under a plain name, while the template stays
            // hidden under the inactive root.
            Object.Instantiate(big, new Vector3(-4f, -1.5f, 0f), Quaternion.identity).name = "BallBig";
        }

        // The HUD needs the player so that Fire, Left and Right can call it.
        BuildHud(player);
    }

    static void BuildHud(Player player)
    {
        GameObject hud = Make("HUD", null);
        GameUI ui = hud.AddComponent<GameUI>();
        ui.wallsAnimator = Make("UIWalls", hud.transform).AddComponent<Animator>();
        ui.scoreTxt = Label("Score", hud.transform);
        ui.levelTxt = Label("Level", hud.transform);
        ui.timeProgressBar = Make("TimeBar", hud.transform).AddComponent<Image>();
        // Five life icons, each switching between the yesLife and notLife sprites.
        for (int i = 1; i <= 5; i++)
        {
            GameObject icon = Make("Life" + i, hud.transform);
            icon.AddComponent<Image>();
            Life life = icon.AddComponent<Life>();
            life.yesLife = Named<Sprite>("yesLife");
            life.notLife = Named<Sprite>("notLife");
            ui.lifeList.Add(life);
        }

        // Every window name contains "Window", so Show lists each one whenever it is active. Here
        // only QuitWindow and ComboText are switched off at build.
        ui.startWindow = Make("StartWindow", hud.transform);
        ui.startDellayTxt = Label("Countdown", ui.startWindow.transform);
        ui.gameOverWindow = Make("LoseWindow", hud.transform);
        ui.loseScoreTxt = Label("LoseScore", ui.gameOverWindow.transform);
        Tap("Menu", ui.gameOverWindow.transform, ui.OnClickYesQuit);
        ui.gameWinWindow = Make("WinWindow", hud.transform);
        ui.winScoreTxt = Label("WinScore", ui.gameWinWindow.transform);
        Tap("Menu", ui.gameWinWindow.transform, ui.OnClickYesQuit);
        ui.timeIsOverWindow = Make("TimeIsOverWindow", hud.transform);
        // The only label given fixed text at build; the other labels start empty.
        Label("TimeIsOver", ui.timeIsOverWindow.transform, "time is over");
        ui.QuitWindow = Make("QuitWindow", hud.transform);
        Tap("Yes", ui.QuitWindow.transform, ui.OnClickYesQuit);
        Tap("No", ui.QuitWindow.transform, ui.OnClickNoQuit);
        ui.QuitWindow.SetActive(false);
        ui.ComboText = Make("ComboText", hud.transform);
        ui.ComboText.AddComponent<Text>().text = "COMBO!";
        ui.ComboText.AddComponent<HideComboText>();
        ui.ComboText.SetActive(false);

        Tap("Quit", hud.transform, ui.OnClickQuit);
        Tap("Fire", hud.transform, player.OnClickFire);
        // Left moves with -1 and Right with 1, and releasing either calls OnClickUp. There is no
        // click listener, so these respond only to hold and release.
        Hold(Tap("Left", hud.transform, null), () => player.OnClickDown(-1), player.OnClickUp);
        Hold(Tap("Right", hud.transform, null), () => player.OnClickDown(1), player.OnClickUp);
    }

    static void Hold(Button button, Action down, Action up)
    {
        // Attaches the pressed and let-go actions that Game.Command reads for hold and release.
        HoldButton hold = button.gameObject.AddComponent<HoldButton>();
        hold.down = down;
        hold.up = up;
    }
}

/// <summary>
/// A button that acts while pressed and when let go, as the scene's pointer-down and pointer-up
/// triggers do on the Left and Right buttons.
/// </summary>
public class HoldButton : MonoBehaviour
{
    /// <summary>
    /// Game.Command runs down on "hold" and up on "release", through Engine.Call.
    /// </summary>
    public Action down;
    public Action up;
}
