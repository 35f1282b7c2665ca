// The scenes, built in code as the editor would lay them out: build index 0 Title, 1 Menu, 2 Match, 3 Classic.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Colliders go on this layer, and both touch controllers get the mask 1 &lt;&lt; 8 = 256, so
    /// the raycast only hits objects passed to Collide.
    /// </summary>
    const int boardLayer = 8;

    /// <summary>
    /// Objects made while Engine.Load builds a scene get no messages from SetActive; Load then
    /// wakes only the active ones, so one made with active false gets Awake and OnEnable only when
    /// it is later shown.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Every text is registered under the group, so Print lists the object under that heading with
    /// its non-empty texts joined in this order; GetComponent&lt;Text&gt; on the object finds only
    /// the first of them.
    /// </summary>
    static Text[] Texts(string group, GameObject go, int count)
    {
        Text[] texts = Enumerable.Range(0, count).Select(i => go.AddComponent<Text>()).ToArray();
        shown.Add((group, go, texts));
        return texts;
    }

    static CardInfo Info(string group, GameObject go)
    {
        CardInfo info = go.AddComponent<CardInfo>();
        Text[] t = Texts(group, go, 2);
        info.Scale = t[0];
        info.octave = t[1];
        return info;
    }

    /// <summary>
    /// Press looks the name up among the buttons on screen and takes the first match, so this name,
    /// not the object's, is what a command uses; with a holder the button counts only while the
    /// holder is active, and passing go reuses an existing object instead of making one.
    /// </summary>
    static GameObject Button(string name, System.Action click, GameObject holder = null, GameObject go = null)
    {
        go = go ?? Make(name);
        buttons.Add((name, go, holder, click));
        return go;
    }

    static GameObject Animated(GameObject go, char num)
    {
        go.AddComponent<Animator>();
        go.AddComponent<buttnonamin>().Num = num;
        return go;
    }

    static void Collide(GameObject go)
    {
        go.layer = boardLayer;
        // Cells sit 2 apart and a box reaches 0.75 either side of its centre, so a point at a
        // cell's centre hits that box alone.
        go.AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1);
    }

    static Camera MainCamera(float x)
    {
        Camera cam = Make("Main Camera").AddComponent<Camera>();
        // Tap sends the target's position minus this one and ScreenPointToRay adds it back: for P1
        // at (0,0,0) with the camera at (3,0,-10) the point is (-3,0), the ray starts at (0,0,-10)
        // and meets the box face at distance 9.5, within Lengtray 100.
        cam.transform.position = new Vector3(x, 0, -10);
        return cam;
    }

    static setting SettingsObject()
    {
        setting s = Make("Settings").AddComponent<setting>();
        // Asset indexes the loaded dictionary, so without a Settings entry in assets.json this
        // throws KeyNotFoundException.
        s.config = Asset<Settings>("Settings");
        return s;
    }

    static GameObject Pause(System.Action concede)
    {
        // Built hidden; its buttons are listed only while it is active, and Classic passes null so
        // its pause offers Resume alone.
        GameObject pause = Make("Pause", active: false);
        Button("Resume", () => pause.SetActive(false), pause);
        if (concede != null) Button("Concede", concede, pause);
        return pause;
    }

    static void Title()
    {
        MainCamera(0);
        Make("Title").AddComponent<scenemanager>().start = true;
    }

    static void Menu()
    {
        MainCamera(0);
        GameAdmnistration admin = Make("GameManager").AddComponent<GameAdmnistration>();
        admin.actualsong = Asset<Song>("Song1");
        admin.Playerdeck = Asset<Deck>("Deck1");
        admin.Diff = false;
        setting settings = SettingsObject();
        scenemanager scenes = Make("Scenes").AddComponent<scenemanager>();
        Animated(Button("Song1", () => admin.SelecSong(Asset<Song>("Song1"))), '1');
        Animated(Button("Song2", () => admin.SelecSong(Asset<Song>("Song2"))), '2');
        Animated(Button("Deck1", () => admin.Selecdeck(Asset<Deck>("Deck1"))), '3');
        Animated(Button("Deck2", () => admin.Selecdeck(Asset<Deck>("Deck2"))), '4');
        Animated(Button("Octaves", () => admin.Difficultychange(!admin.Diff)), '5');
        Animated(Button("Notation", settings.cambiocifrado), '6');
        Animated(Button("Play", () => scenes.ToScene(2)), '7');
        // Classic hides the GameManager object before calling ToScene(3); Play leaves it active.
        Animated(Button("Classic", () => { admin.gameObject.SetActive(false); scenes.ToScene(3); }), '8');
    }

    /// <summary>
    /// Four cells named prefix 1 to 4 at x 0, 2, 4 and 6; the three texts feed N, O and F in that
    /// order.
    /// </summary>
    static Space[] Row(string group, string prefix, float y, bool collide, bool playerSide)
    {
        Space[] row = new Space[4];
        for (int i = 0; i < row.Length; i++)
        {
            GameObject go = Make(prefix + (i + 1), 2 * i, y);
            go.AddComponent<Image>();
            row[i] = go.AddComponent<Space>();
            Text[] t = Texts(group, go, 3);
            row[i].N = t[0];
            row[i].O = t[1];
            row[i].F = t[2];
            row[i].PlayerSide = playerSide;
            if (collide) Collide(go);
        }
        return row;
    }

    static void Match()
    {
        GameObject objetivo = Make("Objetivo");
        SongManager song = objetivo.AddComponent<SongManager>();
        ObjectiveConrtoller goal = objetivo.AddComponent<ObjectiveConrtoller>();
        setting settings = SettingsObject();
        // The target row at y 2 gets no colliders, so only the player row at y 0 and the CPU row
        // at y -2 can be hit by a tap.
        goal.ObjBoard = Row("target", "T", 2, false, false);
        goal.P1Board = Row("player", "P", 0, true, true);
        goal.P2Board = Row("cpu", "C", -2, true, false);

        GameObject drawMenu = Make("DrawMenu", active: false);
        GameObject player = Make("Player");
        playerInfo me = player.AddComponent<playerInfo>();
        me.player1 = true;
        me.handUI = new GameObject[8];
        for (int i = 0; i < me.handUI.Length; i++)
        {
            // A copy for each pass: the lambda would otherwise capture the single loop variable
            // and every slot would call GetCard(8).
            int slot = i;
            GameObject card = Make("Card" + (i + 1), active: false);
            card.AddComponent<Image>();
            Info("hand", card);
            Animated(Button(card.name, () => me.GetCard(slot), null, card), (char)('1' + i));
            me.handUI[i] = card;
        }
        PlayerTouchController touch = player.AddComponent<PlayerTouchController>();
        Camera cam = MainCamera(3);
        touch.camera = cam;
        touch.Lengtray = 100;
        touch.lay = 1 << boardLayer;
        touch.menu = Pause(song.Concede);

        GameObject cpu = Make("CPU");
        playerInfo it = cpu.AddComponent<playerInfo>();
        // The CPU's hand slots are bare hidden objects with no texts, so Print never lists them.
        it.handUI = Enumerable.Range(1, 8).Select(i => Make("CPU" + i, active: false)).ToArray();
        cpu.AddComponent<IAController>();

        GameObject banner = Make("Turno");
        // One Animator on Turno serves both the song and the objective; Host.Frame reads its
        // endplayer and endcpu triggers after each frame.
        song.anim = goal.anim = banner.AddComponent<Animator>();
        banner.AddComponent<uianim>();
        song.players = new[] { me, it };
        song.DrawMenu = drawMenu;

        // Each draw choice hides the draw menu after the player's call, which also takes all three
        // draw buttons off the screen.
        Button("DrawRest", () => { me.DrawRest(); drawMenu.SetActive(false); }, drawMenu);
        Button("DrawChange", () => { me.DrawChange(); drawMenu.SetActive(false); }, drawMenu);
        Button("SkipDraw", () => { me.SkipDraw(); drawMenu.SetActive(false); }, drawMenu);
        GameObject endTurn = Button("EndTurn", () => song.EndTurn(true));
        GameObject notation = Button("Notation", () => { settings.cambiocifrado(); goal.Fixcifrado(); song.players[0].fixhand(); });
        notation.SetActive(false);
        CameraMovment view = cam.gameObject.AddComponent<CameraMovment>();
        view.ViewA = cam.transform.position;
        view.ViewB = new Vector3(3, 0, -5);
        view.ViewC = new Vector3(3, -2, -6);
        view.images = goal.ObjBoard.Select(s => s.GetComponent<Image>()).ToArray();
        view.buttonsprimary = new[] { endTurn };
        view.buttonssecondary = new[] { notation };
        Button("View", view.changeview);
    }

    /// <summary>
    /// Twelve notes named prefix 1 to 12 at x 0 to 22 in steps of 2, each with CardInfo texts that
    /// Print shows.
    /// </summary>
    static Note[] Notes(string group, string prefix, float y, bool collide)
    {
        Note[] row = new Note[12];
        for (int i = 0; i < row.Length; i++)
        {
            GameObject go = Make(prefix + (i + 1), 2 * i, y);
            row[i] = go.AddComponent<Note>();
            Info(group, go);
            go.AddComponent<Image>();
            if (collide) Collide(go);
        }
        return row;
    }

    static void Classic()
    {
        GameObject manager = Make("Game Manager");
        pentagramManager pm = manager.AddComponent<pentagramManager>();
        GameManager gm = manager.AddComponent<GameManager>();
        pm.Pentagrams = new List<Pentagram> { Asset<Pentagram>("Classic1"), Asset<Pentagram>("Classic2") };
        // The target cells T1 to T12 sit at x = 2i - 2, the same 0 to 22 as the note rows below
        // them, but get no colliders.
        pm.Pencardinfo = Enumerable.Range(1, 12).Select(i => Info("target", Make("T" + i, 2 * i - 2, 2))).ToList();
        pm.p1notes = Notes("player", "P", 0, true);
        // The CPU row gets no colliders, so a tap there hits nothing.
        pm.p2notes = Notes("cpu", "C", -2, false);

        GameObject turn = Make("Turn");
        gm.pm = pm;
        gm.t = Texts("turn", turn, 1)[0];
        gm.tc = turn.AddComponent<Image>();

        PlayerController me = Make("Player").AddComponent<PlayerController>();
        me.camera = MainCamera(11);
        me.MYDECK = Asset<Deck>("ClassicDeck");
        me.cardsbutton = new GameObject[8];
        for (int i = 0; i < me.cardsbutton.Length; i++)
        {
            int slot = i;
            me.cardsbutton[i] = Make("Card" + (i + 1), active: false);
            Info("hand", me.cardsbutton[i]);
            Button(me.cardsbutton[i].name, () => me.GetCard(slot), null, me.cardsbutton[i]);
        }
        me.Lengtray = 100;
        me.lay = 1 << boardLayer;
        me.menu = Pause(null);
        CpuController cpu = Make("CPU").AddComponent<CpuController>();
        cpu.MYDECK = Asset<Deck>("ClassicDeck");
        cpu.Space = pm.p2notes;
        gm.p1 = me;
        gm.P2 = cpu;

        TurnBasedSystem phases = Make("Phases").AddComponent<TurnBasedSystem>();
        phases.turn = Texts("phases", phases.gameObject, 1)[0];

        // These buttons have no holder, so each is on screen for the whole scene.
        Button("Draw", gm.DrawCard);
        Button("Concede", gm.Concede);
        Button("EndTurn", gm.EndTurn);
        Button("Quit", gm.Quit);
        Button("PhaseDraw", phases.Drawcard);
        Button("PhaseEnd", phases.EndPhase);
    }
}
