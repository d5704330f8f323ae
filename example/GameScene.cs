// The host's part: what the engine would load from the game's scene, built in code (the scene
// file is not here; every sprite is blank). Each object that the scripts name, with its
// components and serialized fields set as the scene sets them, and each button wired.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class GameScene
{
    /// <summary>
    /// Filled while Build runs; Host reads ads to choose which kind of advert counts as loaded.
    /// </summary>
    public MainManager main;
    public GameManager game;
    public UIManager ui;
    public AdmobManager ads;

    /// <summary>
    /// SpaTools and SpaTags are read by the same index. Tool i gets tag i, BuildSpa hands tools[0]
    /// to perieDrag through tools[5] to drierDrag, and BuildUI names button i "Btn" plus the same
    /// entry. Reordering one array without the other pairs tools with the wrong tags and buttons.
    /// </summary>
    static readonly string[] SpaTools = { "Perie", "Dush", "Sampon", "Prosop", "Conditioner", "Uscator" };
    static readonly string[] SpaTags = { "perieDrag", "showerDrag", "shampooDrag", "prosopDrag", "conditionerDrag", "drierDrag" };
    /// <summary>
    /// SalonTools and SalonTypes are parallel as well. Index i picks the tool name, its
    /// SalonDragStateMachine DragType, the game field it fills, and its slot in
    /// ui.hairSalonButtons.
    /// </summary>
    static readonly string[] SalonTools = { "Placa", "Ondulator", "Grower", "Foarfece" };
    static readonly SalonDragStateMachine.DragType[] SalonTypes =
    {
        SalonDragStateMachine.DragType.Placa, SalonDragStateMachine.DragType.Ondulator,
        SalonDragStateMachine.DragType.Grower, SalonDragStateMachine.DragType.Foarfece
    };

    /// <summary>
    /// Builds the scene and loads it (Awake and OnEnable run); the frames are the host's.
    /// </summary>
    public static GameScene Load()
    {
        // Every reference is wired before the scene loads, so each Awake already sees its fields.
        // For example, MainManager.Awake calls saveManager.Init, which is assigned in Build.
        GameScene scene = new GameScene();
        scene.Build();
        Engine.LoadScene();
        return scene;
    }

    void Build()
    {
        // The camera sits at z -10, looking at objects placed at z 0. Camera.main is assigned by
        // hand because Host turns world points into touches through it.
        GameObject cameraObject = Make("Main Camera", null, 0f, 0f);
        cameraObject.transform.localPosition = new Vector3(0f, 0f, -10f);
        Camera.main = cameraObject.AddComponent<Camera>();

        // All six managers share one object. game, ui and ads are kept here too, because the later
        // Build steps write into them directly.
        GameObject managers = Make("MainManager", null, 0f, 0f);
        main = managers.AddComponent<MainManager>();
        main.saveManager = managers.AddComponent<SaveManager>();
        main.soundManager = managers.AddComponent<SoundManager>();
        main.admobManager = ads = managers.AddComponent<AdmobManager>();
        main.purchasesManager = managers.AddComponent<PurchasesManager>();
        main.gameManager = game = managers.AddComponent<GameManager>();
        main.uiManager = ui = managers.AddComponent<UIManager>();

        // The order matters: BuildSalon creates game.hairColors, and BuildUI sizes the colour
        // buttons from it.
        BuildSounds(managers.transform);
        BuildSpa();
        BuildSalon();
        BuildUI();
    }

    void BuildSounds(Transform parent)
    {
        SoundManager sounds = main.soundManager;
        // The third argument becomes the clip length in seconds. dushSound and drierSound loop;
        // the one-shot sounds last 0.3 to 1 second.
        sounds.dushSound = Sound("dushSound", parent, 1f, true);
        sounds.drierSound = Sound("drierSound", parent, 1f, true);
        sounds.foarfeceSound = Sound("foarfeceSound", parent, 0.5f, false);
        sounds.growerSound = Sound("growerSound", parent, 0.5f, false);
        sounds.ondulatorSound = Sound("ondulatorSound", parent, 0.5f, false);
        sounds.placaSound = Sound("placaSound", parent, 0.5f, false);
        sounds.cameraClickSound = Sound("cameraClickSound", parent, 0.3f, false);
        // The three win sounds are kept as an array.
        sounds.winSounds = new SoundScript[] { Sound("winSound1", parent, 1f, false), Sound("winSound2", parent, 1f, false), Sound("winSound3", parent, 1f, false) };
    }

    void BuildSpa()
    {
        // Every spa layer is a child of this root, so hiding it at the end of the method hides
        // them all.
        GameObject spa = Make("TipaSpa", null, 0f, 0f);
        TipaSpa tipaSpa = game.tipaSpa = spa.AddComponent<TipaSpa>();
        // The background is 5.6 by 10 units at the origin. The hair layers are stacked at (0, 1.5)
        // with the same 2.4 by 3 size and collider.
        tipaSpa.background = Layer("background", spa.transform, 0f, 0f, 5.6f, 10f, HairSpa.TriggerActivater.Empty);
        tipaSpa.defaultHair = Layer("defaultHair", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Empty);
        // Only defaultHairBad, defaultHairWet and hairSpuma get a trigger (Perie, Shower and
        // Shampoo). Every other layer gets Empty.
        tipaSpa.defaultHairBad = Layer("defaultHairBad", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Perie);
        tipaSpa.defaultHairWet = Layer("defaultHairWet", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Shower);
        tipaSpa.hairWater = Layer("hairWater", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Empty);
        tipaSpa.hairShampoo = Layer("hairShampoo", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Empty);
        tipaSpa.hairSpuma = Layer("hairSpuma", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Shampoo);
        tipaSpa.hairConditioner = Layer("hairConditioner", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Empty);
        tipaSpa.hairEnd = Layer("hairEnd", spa.transform, 0f, 1.5f, 2.4f, 3f, HairSpa.TriggerActivater.Empty);

        GameObject calti = Make("Calti", spa.transform, 0f, 0f);
        tipaSpa.calti = calti.AddComponent<CaltiManager>();
        // calti is a private field, so it is set through reflection. The two 0.6-unit pieces sit
        // at (-0.5, 2) and (0.5, 1), relative to Calti.
        Set(tipaSpa.calti, "calti", new HairSpa[]
        {
            Layer("calti1", calti.transform, -0.5f, 2f, 0.6f, 0.6f, HairSpa.TriggerActivater.Perie),
            Layer("calti2", calti.transform, 0.5f, 1f, 0.6f, 0.6f, HairSpa.TriggerActivater.Perie)
        });
        // Calti starts hidden on its own, separately from the spa root.
        calti.SetActive(false);

        DragScript[] tools = new DragScript[SpaTools.Length];
        for (int i = 0; i < SpaTools.Length; i++)
        {
            // The tools are root objects, so hiding the spa root leaves them shown. They stand in
            // a column at x 3.5, with y = 2.5 - i: 2.5 for i 0 down to -2.5 for i 5.
            GameObject tool = Make(SpaTools[i], null, 3.5f, 2.5f - i);
            tool.tag = SpaTags[i];
            Renderer(tool, 0.4f, 0.4f);
            // The collider matches the 0.4-unit sprite.
            tool.AddComponent<Collider2D>().size = new Vector2(0.4f, 0.4f);
            // DragScript.Awake records this position, and ReleaseDrag sends the tool back to it.
            tools[i] = tool.AddComponent<DragScript>();
        }
        game.perieDrag = tools[0];
        game.showerDrag = tools[1];
        game.shampooDrag = tools[2];
        game.prosopDrag = tools[3];
        game.conditionerDrag = tools[4];
        game.drierDrag = tools[5];
        game.spaToolSelectPos = new Vector3(0f, -3f, 0f);
        game.alphaDecreaseSpeed = 0.5f;
        game.alphaIncreaseSpeed = 0.5f;
        spa.SetActive(false);
    }

    void BuildSalon()
    {
        DragScript[] tools = new DragScript[SalonTools.Length];
        for (int i = 0; i < SalonTools.Length; i++)
        {
            // The salon tools form a column at x -3.5, using the same y steps as the spa tools.
            // They get no tag and no collider.
            GameObject tool = Make(SalonTools[i], null, -3.5f, 2.5f - i);
            Renderer(tool, 0.4f, 0.4f);
            tools[i] = tool.AddComponent<DragScript>();
            // DragScript.PlayAnimation sets the "Animate" bool. This one-second state carries the
            // DragType for slot i.
            tool.AddComponent<Animator>().AddState("Animate", 1f, new SalonDragStateMachine { dragType = SalonTypes[i] });
        }
        game.placaDrag = tools[0];
        game.ondulatorDrag = tools[1];
        game.growerDrag = tools[2];
        game.foarfeceDrag = tools[3];

        game.hairColors = new HairColors();
        // There are four base colours; their order is the colour id, and 0 is the natural hair.
        Color[] natural = { new Color(0.45f, 0.3f, 0.2f), new Color(1f, 0.4f, 0.7f), new Color(0.3f, 0.5f, 1f), new Color(0.6f, 0.3f, 0.8f) };
        Color[][] shades = new Color[5][];
        for (int shade = 0; shade < 5; shade++)
        {
            shades[shade] = new Color[natural.Length];
            for (int c = 0; c < natural.Length; c++)
            {
                // Each shade darkens the base colour by a tenth more, so k runs 1, 0.9, 0.8, 0.7,
                // 0.6. For example, shade 2 turns (0.45, 0.3, 0.2) into (0.36, 0.24, 0.16).
                float k = 1f - shade * 0.1f;
                shades[shade][c] = new Color(natural[c].r * k, natural[c].g * k, natural[c].b * k);
            }
        }
        // c1Colors gets the undarkened shade. Every array holds one entry per colour id.
        game.hairColors.c1Colors = shades[0];
        game.hairColors.c2Colors = shades[1];
        game.hairColors.c3Colors = shades[2];
        game.hairColors.c4Colors = shades[3];
        game.hairColors.c5Colors = shades[4];

        GameObject salon = Make("TipaSalon", null, 0f, 0f);
        game.tipaSalon = salon.AddComponent<TipaSalon>();
        HairManager hair = game.tipaSalon.hairManager = salon.AddComponent<HairManager>();
        // HairManager loops over suviteCrete.Length and indexes both arrays, so the two arrays
        // must keep the same length.
        hair.suviteCrete = new SuvitaColor[3];
        hair.suviteDrepte = new SuvitaColor[3];
        for (int id = 0; id < 3; id++)
        {
            // Strand id 0, 1 and 2 is placed at x -0.8, 0 and 0.8. Each id gets a straight and a
            // curly variant at the same place.
            hair.suviteDrepte[id] = Strand("SuvitaDreapta" + id, salon.transform, id);
            hair.suviteCrete[id] = Strand("SuvitaCreata" + id, salon.transform, id);
        }

        GameObject eyelids = Make("Pleoape", salon.transform, 0f, 0.3f);
        Renderer(eyelids, 0.8f, 0.2f);
        // The "Blink" state is 0.2 seconds long and goes into PleoapeScript's anim field.
        Animator blink = eyelids.AddComponent<Animator>();
        blink.AddState("Blink", 0.2f);
        Set(eyelids.AddComponent<PleoapeScript>(), "anim", blink);

        GameObject eyebrows = Make("Sprancene", salon.transform, 0f, 0.6f);
        Renderer(eyebrows, 0.8f, 0.1f);
        // Sprancene2 is a child of Sprancene, offset 0.3 to the right. Each gets its own Animator,
        // stored in anim and anim2.
        GameObject eyebrows2 = Make("Sprancene2", eyebrows.transform, 0.3f, 0f);
        Renderer(eyebrows2, 0.4f, 0.1f);
        SpranceneScript brows = eyebrows.AddComponent<SpranceneScript>();
        Set(brows, "anim", Brows(eyebrows));
        Set(brows, "anim2", Brows(eyebrows2));

        // The default dress stays active and becomes visible whenever the salon root is shown.
        // Outfit leaves both Rochie objects hidden.
        GameObject defaultDress = Make("RochieDefault", salon.transform, 0f, -2f);
        Renderer(defaultDress, 2f, 2.5f);
        Set(game, "defaultDress", defaultDress);
        Set(game, "dresses", new GameObject[] { Outfit("Rochie0", salon.transform, 0f, -2f, 2f, 2.5f), Outfit("Rochie1", salon.transform, 0f, -2f, 2f, 2.5f) });
        GameObject[] access = new GameObject[6];
        for (int i = 0; i < access.Length; i++)
        {
            // The accessories sit in two rows of three. x = -1 + i % 3, and y is 3.2 for i below
            // 3, else -0.5. For example, i 4 lands at (0, -0.5).
            access[i] = Outfit("Accesoriu" + i, salon.transform, -1f + (i % 3), i < 3 ? 3.2f : -0.5f, 0.5f, 0.4f);
        }
        // The earrings are two sprites, each with its own sparkles.
        GameObject earring = Make("Cercel", access[4].transform, 0.8f, 0f);
        // Cercel is a child of Accesoriu4, so it moves and hides with it. Its renderer fills the
        // second sprite slot of Accesoriu4's SparkleSquare.
        Set(access[4].GetComponent<SparkleSquare>(), "spriteRend2", Renderer(earring, 0.5f, 0.4f));
        Set(game, "access", access);

        // The template is a root object scaled to 0.3. GameManager keeps it in sparkeTemplate.
        GameObject sparkle = Make("Sparkle", null, 0f, 0f);
        sparkle.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
        Renderer(sparkle, 0.3f, 0.3f);
        sparkle.AddComponent<Sparkle>();
        Engine.MakePrefab(sparkle);
        game.sparkeTemplate = sparkle;

        game.endGameSparkles = Make("EndGameSparkles", null, 0f, 0f);
        for (int i = 0; i < 5; i++)
        {
            // The five end sparkles run from x -2 to 2. Their y alternates between 4 and 3 through
            // i % 2.
            GameObject endSparkle = Make("EndSparkle" + i, game.endGameSparkles.transform, -2f + i, 4f - (i % 2));
            endSparkle.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            Renderer(endSparkle, 0.3f, 0.3f);
            endSparkle.AddComponent<Sparkle>();
        }
        // The end sparkles and the salon both start hidden.
        game.endGameSparkles.SetActive(false);
        salon.SetActive(false);
    }

    void BuildUI()
    {
        // The canvas itself is never hidden. It carries CaptureScreenShot, which the photo buttons
        // below call.
        GameObject canvas = Make("Canvas", null, 0f, 0f);
        CaptureScreenShot capture = canvas.AddComponent<CaptureScreenShot>();

        // LoadScreen is not made through Panel, so it starts active. Its bar starts with a fill of
        // 0.
        GameObject loadObject = Make("LoadScreen", canvas.transform, 0f, 0f);
        UILoadScreen load = ui.loadScreen = loadObject.AddComponent<UILoadScreen>();
        GameObject bar = Make("LoadBar", loadObject.transform, 0f, -3f);
        bar.AddComponent<Image>().fillAmount = 0f;
        Set(load, "loadBar", bar.AddComponent<UIFillBar>());
        Set(load, "mainMusicLoad", Sound("mainMusicLoad", loadObject.transform, 1f, true));
        Set(load, "chimesSound", Sound("chimesSound", loadObject.transform, 2f, false));

        // Every Panel starts hidden; MainManager and UIManager decide what shows.
        ui.titlePanel = Panel("TitlePanel", canvas.transform);
        Button(ui.titlePanel.transform, "Play", () => main.StartGame());
        // The Shop button gets its listener only once the shop panel exists.
        GameObject shopButton = Button(ui.titlePanel.transform, "Shop", null);

        ui.soundBtnTitle = Panel("SoundButton", canvas.transform);
        UIVolumeButton volume = ui.soundBtnTitle.gameObject.AddComponent<UIVolumeButton>();
        volume.volumeIcon = ui.soundBtnTitle.gameObject.AddComponent<Image>();
        // Both icons are 100 by 100 sprites. They are named, so Look can print which one the sound
        // button shows.
        volume.volumeOn = Sprite.Create(new Texture2D(100, 100), new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f));
        volume.volumeOn.name = "volumeOn";
        volume.volumeOff = Sprite.Create(new Texture2D(100, 100), new Rect(0f, 0f, 100f, 100f), new Vector2(0.5f, 0.5f));
        volume.volumeOff.name = "volumeOff";
        ui.soundBtnTitle.gameObject.AddComponent<UIButton>().onClick.AddListener(volume.ChangeVolumeState);

        UIPanel shopObject = Panel("ShopPanel", canvas.transform);
        UIShopPanel shop = shopObject.gameObject.AddComponent<UIShopPanel>();
        UIShopItem removeAds = Button(shopObject.transform, "RemoveAds", null).AddComponent<UIShopItem>();
        GameObject price = Make("Price", removeAds.transform, 0f, 0f);
        // priceValue1 is a Text on a child of the RemoveAds button.
        Set(removeAds, "priceValue1", price.AddComponent<Text>());
        Set(shop, "removeAdsButton", removeAds);
        Set(shop, "restoreButton", Button(shopObject.transform, "Restore", null).AddComponent<UIShopItem>());
        Button(shopObject.transform, "CloseShop", shop.SetInactive);
        // The Shop button first shows the shop panel, then calls SetShopPanel.
        shopButton.GetComponent<UIButton>().onClick.AddListener(() => { shop.SetActive(); shop.SetShopPanel(); });

        ui.bottomBtnsSpa = Panel("BottomBtnsSpa", canvas.transform);
        UISpaButtons spaButtons = ui.spaButtons = ui.bottomBtnsSpa.gameObject.AddComponent<UISpaButtons>();
        spaButtons.items = new UIItem[SpaTools.Length];
        for (int i = 0; i < SpaTools.Length; i++)
        {
            // Button id i matches SpaTools index i and the tool of the same index.
            UIItem item = spaButtons.items[i] = Item(ui.bottomBtnsSpa.transform, "Btn" + SpaTools[i], i, UIItem.ItemType.Tool);
            item.GetComponent<UIButton>().onClick.AddListener(item.DoAction);
            // Each spa button gets a hint scaled to 0.58, stored in the item's hint field.
            HintScript hint = Make("hint", item.transform, 0f, 0f).AddComponent<HintScript>();
            hint.transform.localScale = new Vector3(0.58f, 0.58f, 1f);
            Set(item, "hint", hint);
        }

        ui.hairSalonMainBtns = Panel("HairSalonMainBtns", canvas.transform);
        ui.hairSalonButtons = new UIButton[SalonTools.Length];
        for (int i = 0; i < SalonTools.Length; i++)
        {
            UIItem item = Item(ui.hairSalonMainBtns.transform, "Btn" + SalonTools[i], i, UIItem.ItemType.Tool);
            // Salon buttons call SelectTool, while the other item buttons call DoAction.
            item.GetComponent<UIButton>().onClick.AddListener(item.SelectTool);
            ui.hairSalonButtons[i] = item.GetComponent<UIButton>();
        }

        ui.hairColorsBtns = Panel("HairColorsBtns", canvas.transform);
        // The count comes from c1Colors, which has four entries, so BuildSalon must already have
        // run.
        ui.hairColorItems = new UIItem[game.hairColors.c1Colors.Length];
        for (int i = 0; i < ui.hairColorItems.Length; i++)
        {
            UIItem item = ui.hairColorItems[i] = Item(ui.hairColorsBtns.transform, "Culoare" + i, i, UIItem.ItemType.Hair);
            item.GetComponent<UIButton>().onClick.AddListener(item.DoAction);
            for (int c = 1; c <= 5; c++)
            {
                // The shade images c1 to c5 are set through reflection on the fields of the same
                // names.
                Set(item, "c" + c, Make("c" + c, item.transform, 0f, 0f).AddComponent<Image>());
            }
            item.colorMask = Make("colorMask", item.transform, 0f, 0f).AddComponent<Image>();
            // Only colour 0's mask starts shown.
            item.colorMask.gameObject.SetActive(i == 0);
        }

        ui.accBtns = Panel("AccBtns", canvas.transform);
        // The six accessory buttons take ids 0 to 5, the same indexes as the access array.
        for (int i = 0; i < 6; i++)
        {
            UIItem item = Item(ui.accBtns.transform, "BtnAcc" + i, i, UIItem.ItemType.Acc);
            item.GetComponent<UIButton>().onClick.AddListener(item.DoAction);
        }
        ui.dressBtns = Panel("DressBtns", canvas.transform);
        // The two dress buttons take ids 0 and 1, the same indexes as the dresses array.
        for (int i = 0; i < 2; i++)
        {
            UIItem item = Item(ui.dressBtns.transform, "BtnRochie" + i, i, UIItem.ItemType.Dress);
            item.GetComponent<UIButton>().onClick.AddListener(item.DoAction);
        }

        // ButtonPanel makes each of these both a panel and a button, so the UI shows and hides it
        // like any panel.
        ui.doneButton = ButtonPanel(canvas.transform, "Done", game.DoDoneButton);
        ui.backButton = ButtonPanel(canvas.transform, "Back", game.DoBackButton);
        ui.restartButton = ButtonPanel(canvas.transform, "Restart", game.RestartGame);
        ui.menuInGameButton = ButtonPanel(canvas.transform, "Menu", game.GetMainMenu);

        ui.endGamePanel = Panel("EndGamePanel", canvas.transform);
        // Photo captures the screen. CapturedScreen shows the result in "Photo preview" and can be
        // closed.
        Button(ui.endGamePanel.transform, "Photo", capture.Capture);
        ui.capturedScreen = Panel("CapturedScreen", canvas.transform);
        Set(capture, "imageToShow", Make("Photo preview", ui.capturedScreen.transform, 0f, 0f).AddComponent<Image>());
        Button(ui.capturedScreen.transform, "ClosePhoto", capture.CloseCapturedScreen);
    }

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so the position is local to the parent. With a
        // null parent it is the world position.
        go.transform.parent = parent;
        go.transform.localPosition = new Vector3(x, y, 0f);
        return go;
    }

    static void Set(object target, string field, object value)
    {
        // The lookup covers public and non-public instance fields of the runtime type. A private
        // field declared only in a base class is not found, and a name that matches no field
        // leaves GetField returning null, so SetValue throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Sprite Blank(float width, float height)
    {
        // The sprite is sized at 100 pixels per unit. For example, Blank(0.4f, 0.4f) makes a 40 by
        // 40 texture, and the pivot sits at the centre. The int cast truncates.
        return Sprite.Create(new Texture2D((int)(width * 100), (int)(height * 100)), new Rect(0f, 0f, width * 100, height * 100), new Vector2(0.5f, 0.5f));
    }

    static SpriteRenderer Renderer(GameObject go, float width, float height)
    {
        // The renderer is returned so callers can hand it to a serialized field.
        SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
        renderer.sprite = Blank(width, height);
        return renderer;
    }

    static SoundScript Sound(string name, Transform parent, float length, bool loop)
    {
        GameObject go = Make(name, parent, 0f, 0f);
        AudioSource source = go.AddComponent<AudioSource>();
        // length becomes clipLength, and SoundScript receives the source through its audioSource
        // field.
        source.clipLength = length;
        source.loop = loop;
        SoundScript sound = go.AddComponent<SoundScript>();
        Set(sound, "audioSource", source);
        return sound;
    }

    static HintScript Hint(Transform parent, float x, float y)
    {
        GameObject go = Make("hint", parent, x, y);
        // Hints are scaled to 0.58 and carry a 0.5-unit sprite.
        go.transform.localScale = new Vector3(0.58f, 0.58f, 1f);
        Renderer(go, 0.5f, 0.5f);
        return go.AddComponent<HintScript>();
    }

    static HairSpa Layer(string name, Transform parent, float x, float y, float width, float height, HairSpa.TriggerActivater trigger)
    {
        GameObject go = Make(name, parent, x, y);
        HairSpa layer = go.AddComponent<HairSpa>();
        Set(layer, "spriteRend", Renderer(go, width, height));
        // The collider covers the same area as the sprite. The hint sits 0.3 up and 0.3 right of
        // the layer.
        go.AddComponent<Collider2D>().size = new Vector2(width, height);
        Set(layer, "hint", Hint(go.transform, 0.3f, 0.3f));
        layer.triggerActivater = trigger;
        return layer;
    }

    static SuvitaColor Strand(string name, Transform parent, int id)
    {
        GameObject go = Make(name, parent, -0.8f + 0.8f * id, 1.5f);
        SuvitaColor strand = go.AddComponent<SuvitaColor>();
        strand.id = id;
        SpriteRenderer middle = null;
        for (int d = 1; d <= 5; d++)
        {
            // The five shade rows are 0.4 tall, at y 0.8, 0.4, 0, -0.4 and -0.8. Row d goes into
            // field "d" plus d.
            SpriteRenderer shade = Renderer(Make("d" + d, go.transform, 0f, 1.2f - 0.4f * d), 0.5f, 0.4f);
            Set(strand, "d" + d, shade);
            // After the loop, middle holds d3, the row at y 0.
            middle = d == 3 ? shade : middle;
        }
        // toolPos sits 0.4 to the right of the strand, and the hint 1 below it.
        strand.toolPos = Make("toolPos", go.transform, 0.4f, 0f).transform;
        strand.hint = Hint(go.transform, 0f, -1f).transform;
        // The "suvita" collider is 0.6 by 2, which spans the rows from -1 to 1.
        GameObject collider = Make("colider", go.transform, 0f, 0f);
        collider.tag = "suvita";
        collider.AddComponent<Collider2D>().size = new Vector2(0.6f, 2f);
        // The SparkleSquare draws its sparkles over the middle row.
        Set(go.AddComponent<SparkleSquare>(), "spriteRend", middle);
        return strand;
    }

    static Animator Brows(GameObject go)
    {
        Animator animator = go.AddComponent<Animator>();
        // Each Animator gets states "Anim1" to "Anim3", each 0.6 seconds long. State i has animID
        // i.
        for (int i = 1; i <= 3; i++)
        {
            RandomStateMachine state = new RandomStateMachine();
            Set(state, "animID", i);
            animator.AddState("Anim" + i, 0.6f, state);
        }
        return animator;
    }

    static GameObject Outfit(string name, Transform parent, float x, float y, float width, float height)
    {
        GameObject go = Make(name, parent, x, y);
        Set(go.AddComponent<SparkleSquare>(), "spriteRend", Renderer(go, width, height));
        // Outfits start hidden until one is chosen.
        go.SetActive(false);
        return go;
    }

    static UIPanel Panel(string name, Transform parent)
    {
        GameObject go = Make(name, parent, 0f, 0f);
        UIPanel panel = go.AddComponent<UIPanel>();
        // The RectTransform is stored in the private thisRect field before the panel is hidden.
        Set(panel, "thisRect", go.AddComponent<RectTransform>());
        go.SetActive(false);
        return panel;
    }

    static GameObject Button(Transform parent, string name, Action onClick)
    {
        GameObject go = Make(name, parent, 0f, 0f);
        go.AddComponent<Image>();
        UIButton button = go.AddComponent<UIButton>();
        // A null onClick leaves the button without a listener; Shop and the shop items are wired
        // later.
        if (onClick != null)
        {
            button.onClick.AddListener(onClick);
        }
        return go;
    }

    static UIPanel ButtonPanel(Transform parent, string name, Action onClick)
    {
        UIPanel panel = Panel(name, parent);
        panel.gameObject.AddComponent<Image>();
        panel.gameObject.AddComponent<UIButton>().onClick.AddListener(onClick);
        return panel;
    }

    static UIItem Item(Transform parent, string name, int id, UIItem.ItemType type)
    {
        // Every item is a Button plus a UIItem. Its id is set through reflection, and its icon
        // field holds a child GameObject with an Image.
        UIItem item = Button(parent, name, null).AddComponent<UIItem>();
        Set(item, "id", id);
        item.itemType = type;
        GameObject icon = Make("icon", item.transform, 0f, 0f);
        icon.AddComponent<Image>();
        Set(item, "icon", icon);
        return item;
    }
}
