// The game's five scenes, built in code as the Unity editor would hold them: each object is named
// after the field it fills, and buttons that fill none after the click command they stand for.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code for Host.Load, which runs a builder with its building flag set. Any
/// Wake asked for meanwhile is queued and done after the builder returns, so the fields filled here
/// are in place before the scene wakes. Objects named like "GoToScene Options" fill no field. They
/// let Session's click command find a public method by the first word and pass the rest as its
/// argument.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Host keeps builders in a dictionary by name, so registering a name again replaces its
    /// builder, and Host.Load of a name never registered only logs that the scene is not in the
    /// build.
    /// </summary>
    public static void Register()
    {
        Host.Register("MainMenu", MainMenu);
        Host.Register("Options", Options);
        Host.Register("CharacterSelection", CharacterSelection);
        Host.Register("SelectBooster", SelectBooster);
        Host.Register("Gameplay", Gameplay);
    }

    static void MainMenu()
    {
        Obj("GameManager").AddComponent<GameManager>();
        AudioManager audio = Obj("AudioManager").AddComponent<AudioManager>();
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        // Every public AudioClip field of AudioManager gets a clip named after the field, so a
        // clip field added there is filled without a line here; fields of other types are left
        // alone.
        foreach (FieldInfo f in typeof(AudioManager).GetFields()) {
            if (f.FieldType == typeof(AudioClip)) f.SetValue(audio, new AudioClip(f.Name));
        }
        Navigation();
        Obj("UnityAdsInitializer").AddComponent<UnityAdsInitializer>();
        AdShow ad = Obj("AdShow").AddComponent<AdShow>();
        ad.newCoinsEffect = Coins();
        // adButton holds the button's GameObject, not the Button component that Button returns.
        ad.adButton = Button("adButton").gameObject;
        Label("fps").gameObject.AddComponent<FPSCounter>();
        // Each of these makes "click GoToScene SelectBooster" call a public GoToScene taking a
        // string on the first script of an active object that has one; an argument that parses as
        // an int would be passed as an int instead.
        Button("GoToScene SelectBooster");
        Button("GoToScene CharacterSelection");
        Button("GoToScene Options");
    }

    static void Options()
    {
        OptionsController options = Obj("OptionsController").AddComponent<OptionsController>();
        options.nc = Navigation();
        options.musicBtn = Button("musicBtn");
        options.soundBtn = Button("soundBtn");
        options.musicOn = new Sprite("musicOn");
        options.musicOff = new Sprite("musicOff");
        options.soundOn = new Sprite("soundOn");
        options.soundOff = new Sprite("soundOff");
        // The third argument of Label is the text the label starts with; labels given none start
        // empty.
        options.aboutText = Label("aboutText", null, "Ninja jump, version <versionNumber>");
    }

    static void CharacterSelection()
    {
        CharacterSelectionController select = Obj("CharacterSelectionController").AddComponent<CharacterSelectionController>();
        select.naviCtr = Navigation();
        select.totalCoins = Coins();
        select.menuTotalCoins = Label("menuTotalCoins");
        select.n1 = Picture("n1");
        select.n2 = Picture("n2");
        select.n3 = Picture("n3");
        select.n4 = Picture("n4");
        select.description = Label("description");
        select.btnPrev = Button("btnPrev").gameObject;
        select.btnNext = Button("btnNext").gameObject;
        // The UnlockButton is made first, then its label as a child at the same height, so Screen
        // lists [UnlockButton] and then tButtonUnlock.
        select.tButtonUnlock = Label("tButtonUnlock", Button("UnlockButton").gameObject);
    }

    static void SelectBooster()
    {
        SelectBoosterController shop = Obj("SelectBoosterController").AddComponent<SelectBoosterController>();
        shop.nc = Navigation();
        shop.totalCoins = Coins();
        shop.desc = Label("desc", null, "Choose boosters for this run.");
        shop.bBooster1 = Button("bBooster1");
        // Each cost label is a child of its booster button, so it is listed right under that
        // button and is hidden with it when the button's object is inactive.
        shop.b1cost = Label("b1cost", shop.bBooster1.gameObject);
        shop.bBooster2 = Button("bBooster2");
        shop.b2cost = Label("b2cost", shop.bBooster2.gameObject);
        shop.bBooster3 = Button("bBooster3");
        shop.b3cost = Label("b3cost", shop.bBooster3.gameObject);
        // acceptBoostersCost fills no field; it stands for a click command with no argument, which
        // Session matches to a public parameterless method of that name.
        Button("acceptBoostersCost");
        Button("GoToScene Gameplay");
    }

    static void Gameplay()
    {
        GameObject cam = Body("Main Camera", "MainCamera");
        cam.AddComponent<CameraController>();
        ParallaxScrolling parallax = cam.AddComponent<ParallaxScrolling>();
        parallax.smoothing = 10;
        // Each background is a body tagged Bg at depth z 2 or 4, with a RandomSprite holding two
        // sprites to choose from.
        parallax.backgrounds = new[] { Background("Bg1", 2), Background("Bg2", 4) };
        // The camera sits at y 0, so the collector made as its child at -7 ends at y -7, while the
        // destroyer, a root, is at y -6; Body gives both a tag and a Collider2D for contacts.
        Body("PlatformCollector", "Untagged", cam, -7).AddComponent<PlatformCollector>();
        PlatformDestroyer destroyer = Body("PlatformDestroyer", "PlatformDestroyer", null, -6).AddComponent<PlatformDestroyer>();
        // part is filled by reflection because it is not public: the field must stay a non-public
        // instance field named part, or GetField gives null and SetValue throws, ending the build.
        typeof(PlatformDestroyer).GetField("part", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(destroyer, Effect("part"));

        GameObject playerObj = Body("Player", "Player", null, 1);
        // The Rigidbody2D makes Host's gravity pull the Player down in each frame where it rests
        // on nothing, and lets the collide command land it, since Session refuses collide when A
        // has no Rigidbody2D.
        playerObj.AddComponent<Rigidbody2D>();
        playerObj.AddComponent<SpriteRenderer>();
        Player player = playerObj.AddComponent<Player>();
        player.followingCamera = cam;
        player.images = new[] { new Sprite("character1"), new Sprite("character2"), new Sprite("character3"), new Sprite("character4") };
        player.platformParticles = Effect("platformParticles");
        player.crateParticles = Effect("crateParticles");
        player.chestDestroyed = Effect("chestDestroyed");
        player.effectStomp = Effect("effectStomp");
        // FadeOut is added with fade set in one line, then fetched with GetComponent to set
        // fadeSpeed on that same component.
        player.effectStomp.AddComponent<FadeOut>().fade = true;
        player.effectStomp.GetComponent<FadeOut>().fadeSpeed = 0.05f;
        // JumpingCoin makes a new prefab on each call, so the Player and each TotalCoins hold
        // separate coin popups.
        player.jumpingCoin = JumpingCoin();
        player.efBum = Effect("efBum");
        player.efBum.AddComponent<MoveConstant>();
        player.efBum.AddComponent<RotateMe>();
        player.efBum.AddComponent<FadeOut>().fade = true;
        player.efBum.GetComponent<FadeOut>().fadeSpeed = 0.05f;
        player.efBumText = JumpingCoin("efBumText");
        player.efBumText.GetComponent<Text>().text = "BUM!";

        GameplayController play = Obj("GameplayController").AddComponent<GameplayController>();
        play.platform = Effect("platform", "Platform");
        play.platform.AddComponent<Collider2D>();
        play.platform.AddComponent<Platform>();
        play.platformLine = Effect("platformLine");
        play.enemy01 = Effect("enemy01", "Enemy");
        play.enemy02 = Effect("enemy02", "Enemy");
        play.enemy03 = Effect("enemy03", "Enemy");
        MoveConstant flight = play.enemy03.AddComponent<MoveConstant>();
        flight.toRight = -1;
        flight.marginRight = -2;
        flight.marginReachedAction = MoveConstant.marginReachedStates.Bounce;
        play.coinBonus = Effect("coinBonus");
        play.coinBonus.AddComponent<RotateMe>();
        // Effect adds no Collider2D, so the enemies and the coin bonus get one here so that
        // contacts with them carry a collider.
        foreach (GameObject g in new[] { play.enemy01, play.enemy02, play.enemy03, play.coinBonus }) {
            g.AddComponent<Collider2D>();
        }

        // The Chest is a scene object, not a prefab, placed at y 6 and tagged Bonus.
        GameObject chest = Body("Chest", "Bonus", null, 6);
        chest.AddComponent<Bonus>();
        chest.AddComponent<SpriteRenderer>().sprite = new Sprite("chest");

        // hud is the parent of the HUD labels, pictures and pause button, and IngameMenuController
        // gets the whole object in menu.hud.
        GameObject hud = Obj("hud");
        HUDController hudController = hud.AddComponent<HUDController>();
        hudController.hudCoins = Label("hudCoins", hud);
        hudController.hudPoints = Label("hudPoints", hud);
        hudController.boost1 = Picture("boost1", hud);
        hudController.boost2 = Picture("boost2", hud);
        hudController.boost3 = Picture("boost3", hud);
        Button("pauseGame", hud);

        IngameMenuController menu = Obj("IngameMenuController").AddComponent<IngameMenuController>();
        menu.player = playerObj;
        menu.hud = hud;
        // Each panel is a root whose labels and buttons are its children, so making a panel
        // inactive hides all of them from Screen and look.
        GameObject summary = menu.summaryPanel = Obj("SummaryPanel");
        menu.panelSummaryCoins = Label("panelSummaryCoins", summary);
        menu.panelSummaryPoints = Label("panelSummaryPoints", summary);
        menu.panelTotalCoins = Label("panelTotalCoins", summary);
        menu.tContinueCost = Label("tContinueCost", summary);
        menu.bContinueAfterPayed = Button("bContinueAfterPayed", summary).gameObject;
        menu.bContinueAfterAd = Button("bContinueAfterAd", summary).gameObject;
        menu.noContinuesMore = Label("noContinuesMore", summary, "NO MORE CONTINUES").gameObject;
        Button("AddCoinsToTotal", summary);
        Button("GoToScene MainMenu", summary);
        GameObject pause = menu.pausePanel = Obj("PausePanel");
        menu.panelPauseCoins = Label("panelPauseCoins", pause);
        menu.panelPausePoints = Label("panelPausePoints", pause);
        Button("unpauseGame", pause);
        Navigation();
    }

    /// <summary>
    /// y counts from the parent's height: with cam at y 0, Obj("PlatformCollector", cam, -7) ends
    /// at y -7; x and z always start at 0.
    /// </summary>
    static GameObject Obj(string name, GameObject parent = null, float y = 0)
    {
        GameObject g = new GameObject(name);
        g.transform.SetParent(parent?.transform);
        // The position is set after SetParent, and only the parent's y is added, so children stay
        // at x 0 whatever the parent's x.
        g.transform.position = new Vector3(0, (parent == null ? 0 : parent.transform.position.y) + y);
        return g;
    }

    // An object that takes part in contacts.
    static GameObject Body(string name, string tag, GameObject parent = null, float y = 0)
    {
        GameObject g = Obj(name, parent, y);
        g.tag = tag;
        g.AddComponent<Collider2D>();
        return g;
    }

    static Text Label(string name, GameObject parent = null, string text = "")
    {
        Text t = Obj(name, parent).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Button Button(string name, GameObject parent = null)
    {
        // The Button gets an Image. Screen prints any object with a Button as [name], adding ":
        // off" when it is not interactable, and prints an object with only an Image as (name).
        GameObject g = Obj(name, parent);
        g.AddComponent<Image>();
        return g.AddComponent<Button>();
    }

    static GameObject Picture(string name, GameObject parent = null)
    {
        GameObject g = Obj(name, parent);
        g.AddComponent<Image>().sprite = new Sprite(name);
        return g;
    }

    // A prefab with a blank sprite of its own name.
    static GameObject Effect(string name, string tag = "Untagged")
    {
        GameObject g = Obj(name);
        g.tag = tag;
        g.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
        // Marked after its components are added; copies made by Host.Clone are not marked, so they
        // are ordinary scene objects woken at once.
        Host.Prefab(g);
        return g;
    }

    // A popup that jumps up and goes, with gotCoin and a Text.
    static GameObject JumpingCoin(string name = "jumpingCoin")
    {
        GameObject g = Obj(name);
        g.AddComponent<Rigidbody2D>();
        g.AddComponent<JumpNDestroy>();
        // gotCoin.text points at the Text on the same object; Host.Clone redirects such references
        // to the copy's own parts, so each copy's gotCoin writes to its own Text.
        g.AddComponent<gotCoin>().text = g.AddComponent<Text>();
        Host.Prefab(g);
        return g;
    }

    static Transform Background(string name, float z)
    {
        GameObject g = Body(name, "Bg");
        // Body leaves the position at (0, 0, 0); only z is set here, which is the depth each
        // background keeps.
        g.transform.position = new Vector3(0, 0, z);
        g.AddComponent<SpriteRenderer>();
        g.AddComponent<RandomSprite>().sprites = new[] { new Sprite("bgForest"), new Sprite("bgMountains") };
        return g.transform;
    }

    static NavigationController Navigation()
    {
        // Each call makes its own object named NavigationController; its backPanel is a Picture
        // turned into a prefab, so it stays off the screen until copied.
        NavigationController nav = Obj("NavigationController").AddComponent<NavigationController>();
        nav.backPanel = Picture("backPanel");
        Host.Prefab(nav.backPanel);
        return nav;
    }

    static TotalCoins Coins()
    {
        // Each call makes a new TotalCoins with its number label as a child and with its own coin
        // popup and newCoins prefab.
        TotalCoins total = Obj("TotalCoins").AddComponent<TotalCoins>();
        total.tNumber = Label("tNumber", total.gameObject);
        total.jumpingCoin = JumpingCoin();
        // coinsTarget and the moveTo target of newCoins are set to the same point, (-2, 4).
        total.coinsTarget = new Vector2(-2, 4);
        total.newCoins = Effect("newCoins");
        moveTo move = total.newCoins.AddComponent<moveTo>();
        move.moveType = moveTo.MoveType.speed;
        move.targetPosition = new Vector3(-2, 4);
        total.newCoins.AddComponent<FadeOut>().fade = true;
        return total;
    }
}
