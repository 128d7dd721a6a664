/*
 * Builds every scene of the game in code. Register names the physics layers and hands StandIn one
 * builder per scene name; each builder creates GameObjects, adds components and fills their
 * fields. Every builder calls Common, which supplies the SoundManager, with one blank clip per
 * sound name, and the SceneChange that menu buttons call. Combate builds the card table: camera,
 * areas, UI, a GameManager and a deck of inactive card objects. Character builds a floor with a
 * first- and third-person player rig. Small helpers such as Obj, Text, Button and Box keep each
 * object's creation to one line.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build, in build order. Each one creates its objects and sets the fields that a
/// designer sets in the inspector. Art and clips are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Each name becomes a Sound whose clip carries the same name, so the sound output names which
    /// effect played.
    /// </summary>
    static readonly string[] soundNames = { "DealCard", "FlipCard", "Shuffle", "PlaceCard", "Damage", "NoDamage", "Victory", "Defeat", "Hover", "ButtonClick" };

    public static void Register()
    {
        // The layers are named before any scene is built, so the NameToLayer and GetMask calls in
        // the builders resolve; GetMask("Game") is then 1 << 8, which is 256.
        LayerMask.SetName(8, "Game");
        LayerMask.SetName(9, "Card");
        LayerMask.SetName(10, "Ground");
        StandIn.RegisterScene("MainMenu", () =>
        {
            // The SceneChange from Common gives the three menu buttons their actions.
            SceneChange scenes = Common();
            MenuButton("Play", scenes.EnterGame);
            MenuButton("Tutorial", scenes.EnterTutorial);
            MenuButton("Exit", scenes.ExitGame);
        });
        // Both table scenes share one builder; only the tutorial flag differs.
        StandIn.RegisterScene("Combate", () => Combate(false));
        StandIn.RegisterScene("Combate 2", () => Combate(true));
        StandIn.RegisterScene("VictoryScreen", () => MenuButton("Menu", Common().BackToMenu));
        StandIn.RegisterScene("DefeatScreen", () => MenuButton("Menu", Common().BackToMenu));
        StandIn.RegisterScene("Character", Character);
        StandIn.RegisterScene("GameCard", GameCardScene);
        StandIn.RegisterScene("Samples", Samples);
    }

    /// <summary>The SoundManager and SceneChange of every scene.</summary>
    static SceneChange Common()
    {
        // Each play is pitched between 0.9 and 1.1 at full volume.
        SoundManager sounds = Obj("SoundManager").AddComponent<SoundManager>();
        sounds.minPitch = 0.9f;
        sounds.maxPitch = 1.1f;
        sounds.sounds = Array.ConvertAll(soundNames, n => new Sound { name = n, clip = new AudioClip { name = n }, volume = 1 });
        return Obj("SceneChange").AddComponent<SceneChange>();
    }

    static void Combate(bool tutorial)
    {
        Common();
        // The camera sits 8 units up and Euler(90, 0, 0) turns it to look straight down, so screen
        // right is world +x and screen up is world +z.
        GameObject cam = Obj("Main Camera", new Vector3(0, 8, 0));
        cam.tag = "MainCamera";
        cam.transform.rotation = Quaternion.Euler(90, 0, 0);
        // At size 6 and 600 pixels high, one world unit is 600 / 12 = 50 pixels; CardArea at x 0,
        // z -1.5 therefore shows at 400 225 in Show and can be tapped there.
        cam.AddComponent<Camera>().orthographicSize = 6;
        WobbleCamera wobble = cam.AddComponent<WobbleCamera>();
        wobble.wobbleAmount = 0.02f;
        wobble.moveAmount = 0.02f;
        wobble.tablero = LayerMask.GetMask("Game");

        // These two objects are tagged with their own names, put on the Game layer and given box
        // colliders, so tap and drag can hit them and Show prints their positions.
        Area("CardArea", new Vector3(0, 0, -1.5f), new Vector3(12, 0.5f, 3));
        Area("DiscardArea", new Vector3(7, 0, -4.5f), new Vector3(2, 0.5f, 2));

        UIManager ui = Obj("UIManager").AddComponent<UIManager>();
        ui.attackTextPlayer = Text("AttackPlayer", "0");
        ui.defenseTextPlayer = Text("DefensePlayer", "0");
        ui.attackTextEnemy = Text("AttackEnemy", "0");
        ui.defenseTextEnemy = Text("DefenseEnemy", "0");
        ui.healthPlayerImage = Obj("HealthPlayer").AddComponent<Image>();
        ui.healthEnemyImage = Obj("HealthEnemy").AddComponent<Image>();
        ui.bombillaEncendida = new Sprite { name = "BombillaEncendida" };
        ui.bombillaApagada = new Sprite { name = "BombillaApagada" };
        ui.bombillas = new Image[3];
        // All three images start with the lit sprite.
        for (int i = 0; i < 3; i++)
        {
            ui.bombillas[i] = Obj("Bombilla" + (i + 1)).AddComponent<Image>();
            ui.bombillas[i].sprite = ui.bombillaEncendida;
        }

        GameObject managerObject = Obj("GameManager");
        // The tutorial manager is assigned to a GameManager variable, so it derives from
        // GameManager and takes every field set below.
        GameManager gm = tutorial ? managerObject.AddComponent<GameManagerTutorial>() : managerObject.AddComponent<GameManager>();
        gm.startingHealth = 20;
        gm.ui = ui;
        gm.handAreaTransform = Obj("HandArea", new Vector3(0.5f, 1, -4.5f)).transform;
        gm.playgroumdAreaTransform = Obj("PlayerBoard", new Vector3(1, 1, -1.5f)).transform;
        gm.playgroundEnemyAreaTransform = Obj("EnemyBoard", new Vector3(1, 1, 2)).transform;
        gm.discardPileTransform = Obj("DiscardPile", new Vector3(7, 1, -2.5f)).transform;
        gm.gameLayer = LayerMask.GetMask("Game");
        gm.cardLayer = LayerMask.GetMask("Card");
        gm.playerTag = "PlayerCard";
        gm.enemyTag = "EnemyCard";
        gm.deck = new Deck();
        // The deck is filled before the end-turn button is wired to the manager's ChangeTurn.
        Cards(gm.deck);
        ui.endButton = Button("EndTurn", gm.ChangeTurn);

        // Only the component is added; nothing else is set on it.
        Obj("AudioInputTest").AddComponent<AudioInputTestScript>();

        if (tutorial)
        {
            // Three panels: only the first starts active, each one's panel field points to the
            // next, and the last has no next panel but has playCombate set.
            NextTutorial[] panels = new NextTutorial[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject panel = Obj("Tutorial" + (i + 1));
                panel.AddComponent<Image>();
                panels[i] = panel.AddComponent<NextTutorial>();
                panels[i].gameObject.SetActive(i == 0);
                if (i > 0) panels[i - 1].panel = panels[i].gameObject;
            }
            panels[2].playCombate = true;
        }
    }

    static void Area(string name, Vector3 position, Vector3 size)
    {
        GameObject area = Obj(name, position);
        // The tag equals the name, which is where the CardArea and DiscardArea tags come from.
        area.tag = name;
        area.layer = LayerMask.NameToLayer("Game");
        area.AddComponent<BoxCollider>().size = size;
    }

    /// <summary>The card prefabs, as many times each as the deck holds it (GameCard.RellenarMazo).</summary>
    static void Cards(Deck deck)
    {
        // The deck holds 18 normal entries and 11 instant ones, 29 in all; every normal card lists
        // All first and then at most one more attribute.
        TargetAtributes all = TargetAtributes.All;
        Normal<CN_BabyCannon>(deck, 1, "CN_BabyCannon", 3, 0, all);
        Normal<NormalCardController>(deck, 4, "CN_Bebe", 0, 1, all, TargetAtributes.Baby);
        // The strong-attack cards set their final values through the returned controller: Trolley
        // and Virus an attack of 8, Castle a defense of 4.
        Normal<CN_StrongAttack>(deck, 1, "CN_Trolley", 0, 0, all, TargetAtributes.Stickable).finalAttack = 8;
        Normal<CN_StrongAttack>(deck, 1, "CN_Virus", 0, 0, all, TargetAtributes.Virus).finalAttack = 8;
        Normal<NormalCardController>(deck, 1, "CN_NFT", 4, 1, all);
        Normal<NormalCardController>(deck, 1, "CN_GrandmaKick", 4, 1, all);
        Normal<CN_HaircutChainsaw>(deck, 1, "CN_HaircutChainsaw", 0, 1, all);
        Normal<NormalCardController>(deck, 4, "CN_Hair", 2, 0, all, TargetAtributes.Hair);
        Normal<CN_StrongAttack>(deck, 2, "CN_Castle", 0, 0, all, TargetAtributes.Runnable).finalDefense = 4;
        Normal<NormalCardController>(deck, 2, "CN_KittenTree", 2, 2, all, TargetAtributes.Runnable);
        Instant(deck, 2, "CI_Monstertruck", TargetAtributes.Runnable, TargetPlayer.OtherOne);
        Instant(deck, 2, "CI_Paranoid", TargetAtributes.Virus, TargetPlayer.OtherOne);
        Instant(deck, 2, "CI_UraniumGlue", TargetAtributes.Stickable, TargetPlayer.OtherOne);
        Instant(deck, 2, "CI_Overpopulation", TargetAtributes.Baby, TargetPlayer.All);
        Instant(deck, 2, "CI_Lawnmower", TargetAtributes.Hair, TargetPlayer.All);
        Instant(deck, 1, "CI_Nuke", TargetAtributes.All, TargetPlayer.All);
    }

    /// <summary>
    /// Attack, defense and the attribute list are set on the new controller, and the controller is
    /// returned so callers can set more fields.
    /// </summary>
    static T Normal<T>(Deck deck, int count, string name, int attack, int defense, params TargetAtributes[] atributes) where T : NormalCardController, new()
    {
        T card = Prefab<T>(deck, count, name);
        card.attack = attack;
        card.defense = defense;
        card.atributes.AddRange(atributes);
        return card;
    }

    static void Instant(Deck deck, int count, string name, TargetAtributes target, TargetPlayer targetPlayer)
    {
        InstantCardController card = Prefab<InstantCardController>(deck, count, name);
        card.target = target;
        card.targetPlayer = targetPlayer;
    }

    /// <summary>An inactive card with its box, its texts, and the foil and window it draws.</summary>
    static T Prefab<T>(Deck deck, int count, string name) where T : CardController, new()
    {
        // The card starts inactive at z 10, so Show skips it and Find cannot reach it until the
        // game activates it.
        GameObject card = Obj(name, new Vector3(0, 1, 10));
        card.SetActive(false);
        // The collider is a flat 1 by 1.4 slab, 0.2 thick, centred on the card.
        card.AddComponent<BoxCollider>().size = new Vector3(1, 0.2f, 1.4f);
        T controller = card.AddComponent<T>();
        // The three texts are children placed at the card's position; only normal cards keep
        // references to them.
        TextMeshProUGUI attack = Text("Attack", "", card.transform), defense = Text("Defense", "", card.transform), tag = Text("Tag", "", card.transform);
        if (controller is NormalCardController normal)
        {
            normal.attackText = attack;
            normal.defenseText = defense;
            normal.tagText = tag;
        }
        // Foil and Window are children with renderers, so Show's card line lists their stencil
        // values.
        controller.foilObj = Obj("Foil", card.transform.position, card.transform);
        controller.foilObj.AddComponent<Renderer>();
        controller.windowObj = Obj("Window", card.transform.position, card.transform);
        controller.windowObj.AddComponent<Renderer>();
        // The same object is added count times; the copies are references to one card, not clones.
        for (int i = 0; i < count; i++) deck.deck.Add(card);
        return controller;
    }

    static void Character()
    {
        Common();
        int ground = LayerMask.NameToLayer("Ground");
        // Ground and Block both sit on the Ground layer; the floor's top is at y 0 and the block's
        // at y 1.
        Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40)).layer = ground;
        Box("Block", new Vector3(0, 0.5f, 0), new Vector3(4, 1, 4)).layer = ground;

        GameObject tpCamera = Obj("TPCamera");
        // The player is a 1 by 2 by 1 box starting at y 2, above the block.
        GameObject player = Box("Player", new Vector3(0, 2, 0), new Vector3(1, 2, 1));
        PlayerController brain = player.AddComponent<PlayerController>();
        brain.rb = player.AddComponent<Rigidbody>();
        brain.info = ScriptableObject.CreateInstance<CharacterInfo>();
        brain.info.characterRadius = 0.4f;
        brain.info.movementSpeed = 5;
        brain.info.stopLerp = 0.5f;
        brain.info.runMultiplier = 2;
        brain.info.airControl = 0.2f;
        brain.info.canJump = true;
        brain.info.jumpHeight = 2;
        brain.info.graceTime = 0.2f;
        brain.info.rotationSpeed = 10;
        brain.gravitySettings = ScriptableObject.CreateInstance<GravitySettings>();
        brain.gravitySettings.upGravity = 20;
        brain.gravitySettings.downGravity = 30;
        brain.gravitySettings.groundedDistance = 0.2f;
        // The same layer as a bit mask: layer 10 gives 1 << 10, which is 1024.
        brain.gravitySettings.groundLayers = 1 << ground;
        brain.groundedOffset = 0.5f;
        brain.tpCamera = tpCamera;
        FP_CameraRotation look = player.AddComponent<FP_CameraRotation>();
        look.cam = Obj("FPCamera", new Vector3(0, 2.8f, 0), player.transform);
        // The first-person camera is the only camera tagged MainCamera, so Camera.main resolves to
        // it.
        look.cam.tag = "MainCamera";
        look.cam.AddComponent<Camera>();
        RotatePlayer preview = player.AddComponent<RotatePlayer>();
        preview.cameraController = look;
        preview.brain = brain;

        tpCamera.AddComponent<Camera>();
        TP_CameraRotation orbit = tpCamera.AddComponent<TP_CameraRotation>();
        orbit.player = player.transform;
        orbit.aim = tpCamera.transform;
        FollowPlayer follow = tpCamera.AddComponent<FollowPlayer>();
        follow.player = player.transform;
        follow.offset = new Vector3(0, 2, -5);
        // The third-person rig is switched off only after its components are set, and starts
        // inactive.
        tpCamera.SetActive(false);

        // Each button changes one setting on the player or the preview when clicked.
        Button("ThirdPerson", () => brain.IsThirdPerson = true);
        Button("FirstPerson", () => brain.IsThirdPerson = false);
        Button("RotateOn", () => preview.ChangeControl(true));
        Button("RotateOff", () => preview.ChangeControl(false));
        Button("Reset", preview.ResetPlayer);
    }

    static GameObject Box(string name, Vector3 position, Vector3 size)
    {
        GameObject box = Obj(name, position);
        box.AddComponent<BoxCollider>().size = size;
        return box;
    }

    static void GameCardScene()
    {
        Common();
        GameCard game = Obj("GameCard").AddComponent<GameCard>();
        game.m_Text = Text("Log", "");
        // Fixed stats for both sides.
        game.youAttack = 5;
        game.youDefend = 2;
        game.EnemyAttack = 4;
        game.EnemyDefend = 3;
        Button("Repartir", game.Repartir_cartas);
        Button("Atacar", game.AtacaryDefender);
        Button("Limpiar", game.ResetScreen);
    }

    static void Samples()
    {
        Common();
        DropdownSample sample = Obj("DropdownSample").AddComponent<DropdownSample>();
        TMP_Dropdown plain = Obj("Plain").AddComponent<TMP_Dropdown>();
        TMP_Dropdown withPlaceholder = Obj("WithPlaceholder").AddComponent<TMP_Dropdown>();
        // The second dropdown starts at -1, while the first keeps whatever value it is created
        // with.
        withPlaceholder.value = -1;
        // The sample's fields are private, so they are set by reflection.
        SetSerialized(sample, "text", Text("Result", ""));
        SetSerialized(sample, "dropdownWithoutPlaceholder", plain);
        SetSerialized(sample, "dropdownWithPlaceholder", withPlaceholder);
        Button("Submit", sample.OnButtonClick);
        // The input field gets a digit validator.
        Obj("Digits").AddComponent<TMP_InputField>().inputValidator = ScriptableObject.CreateInstance<TMP_DigitValidator>();
        GameObject stencil = Obj("Stencil");
        stencil.AddComponent<Image>();
        // The stencil image uses layer 2.
        stencil.AddComponent<StencilSprite>().stencilLayer = 2;
    }

    static GameObject Obj(string name, Vector3 position = default, Transform parent = null)
    {
        // Creating the GameObject also adds it to StandIn.objects, so every object built here is
        // listed by Show and can be found by Find.
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.transform.parent = parent;
        return go;
    }

    static TextMeshProUGUI Text(string name, string text, Transform parent = null)
    {
        // A child text takes its parent's position; a text with no parent sits at the origin.
        TextMeshProUGUI label = Obj(name, parent == null ? default : parent.position, parent).AddComponent<TextMeshProUGUI>();
        label.text = text;
        return label;
    }

    static Button Button(string name, UnityAction onClick)
    {
        Button button = Obj(name).AddComponent<Button>();
        // Only the given action is wired, with no sound.
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>A menu button sounds on hover and click, and clicks with PlayClick first.</summary>
    static void MenuButton(string name, UnityAction onClick)
    {
        GameObject go = Obj(name);
        PlayButtonSounds sounds = go.AddComponent<PlayButtonSounds>();
        Button button = go.AddComponent<Button>();
        // Listeners run in the order added, so the click sound plays before the button's action.
        button.onClick.AddListener(sounds.PlayClick);
        button.onClick.AddListener(onClick);
    }

    /// <summary>Sets a private [SerializeField], as the inspector does.</summary>
    static void SetSerialized(object target, string field, object value)
    {
        // GetField returns null for a wrong name or a field that is not private to an instance,
        // and SetValue then throws a NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
