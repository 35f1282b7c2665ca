// The engine's part for the game: loads the data file's assets, builds the scenes (Scenes.cs),
// turns typed commands into the taps, keys and button clicks a player makes, and prints the screen.
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static partial class Host
{
    static readonly Dictionary<string, ScriptableObject> assets = new Dictionary<string, ScriptableObject>();
    static readonly List<(string name, GameObject go, GameObject holder, System.Action click)> buttons = new List<(string, GameObject, GameObject, System.Action)>();
    static readonly List<(string group, GameObject go, Text[] texts)> shown = new List<(string, GameObject, Text[])>();
    static readonly string[] sceneNames = { "Title", "Menu", "Match", "Classic" };
    static readonly string[] parameters = { "endplayer", "endcpu", "done", "victory", "defeat", "Selected", "On1", "On2", "On3", "On4", "On5", "On6", "On7", "On8" };

    public static void Start()
    {
        foreach (GameObject go in Engine.objects.ToList()) Object.Destroy(go);
        LoadAssets(Path.Combine(System.AppContext.BaseDirectory, "assets.json"));
        System.Action[] builders = { Title, Menu, Match, Classic };
        for (int i = 0; i < builders.Length; i++)
        {
            System.Action build = builders[i];
            Engine.Register(i, () => { buttons.Clear(); shown.Clear(); build(); });
        }
        Engine.Load(0);
    }

    public static T Asset<T>(string name) where T : ScriptableObject
    {
        return (T)assets[name];
    }

    // Each section is a type of asset; fields are set by name, and names in lists refer to earlier assets.
    static void LoadAssets(string path)
    {
        assets.Clear();
        Sprite blank = new Sprite { name = "blank" };
        using JsonDocument doc = JsonDocument.Parse(File.ReadAllText(path));
        foreach (JsonProperty section in doc.RootElement.EnumerateObject())
        {
            System.Type type = typeof(Card).Assembly.GetType(section.Name);
            foreach (JsonElement entry in section.Value.EnumerateArray())
            {
                ScriptableObject asset = ScriptableObject.CreateInstance(type);
                foreach (var f in type.GetFields().Where(f => f.FieldType == typeof(Sprite))) f.SetValue(asset, blank);
                foreach (JsonProperty p in entry.EnumerateObject())
                {
                    if (p.Name == "name") { asset.name = p.Value.GetString(); continue; }
                    var field = type.GetField(p.Name);
                    if (field.FieldType == typeof(char)) field.SetValue(asset, p.Value.GetString()[0]);
                    else if (field.FieldType.IsGenericType)
                    {
                        IList list = (IList)field.GetValue(asset);
                        foreach (JsonElement e in p.Value.EnumerateArray()) list.Add(assets[e.GetString()]);
                    }
                    else field.SetValue(asset, p.Value.Deserialize(field.FieldType));
                }
                assets[asset.name] = asset;
            }
        }
    }

    // One typed command, then one frame and the screen.
    public static void Do(string line)
    {
        string[] w = line.Trim().Split(' ', 2);
        switch (w[0])
        {
            case "press": Press(w.Length > 1 ? w[1] : ""); break;
            case "tap": Tap(w.Length > 1 ? w[1] : null); break;
            case "esc": Input.Feed(Input.mousePosition, false, false, KeyCode.Escape); break;
            case "wait": Wait(float.Parse(w.Length > 1 ? w[1] : "1", CultureInfo.InvariantCulture)); Print(); return;
            case "": return;
            default: System.Console.WriteLine("commands: press NAME, tap [NAME], esc, wait S, quit"); return;
        }
        Frame();
        Print();
    }

    // A button is on screen while its object and the menu holding it are active.
    static IEnumerable<(string name, GameObject go, GameObject holder, System.Action click)> OnScreen()
    {
        return buttons.Where(b => b.go.activeSelf && (b.holder == null || b.holder.activeSelf));
    }

    public static void Press(string name)
    {
        var button = OnScreen().FirstOrDefault(b => b.name == name);
        if (button.go == null)
        {
            System.Console.WriteLine("no button " + name + " on screen");
            return;
        }
        // The EventSystem selects a clicked button before its OnClick runs.
        ISelectHandler select = button.go.GetComponent<ISelectHandler>();
        if (select != null) Engine.Guard(() => select.OnSelect(new BaseEventData()));
        Engine.Guard(button.click);
    }

    // A touch over the object, also seen as a left click, as Unity's mouse simulation does.
    public static void Tap(string name)
    {
        GameObject target = name == null ? null : GameObject.Find(name);
        if (name != null && target == null)
        {
            System.Console.WriteLine("nothing called " + name + " on screen");
            return;
        }
        Vector3 point = target == null ? new Vector3() : target.transform.position - GameObject.Find("Main Camera").transform.position;
        Input.Feed(new Vector3(point.x, point.y, 0), true, true);
    }

    public static void Wait(float seconds)
    {
        for (float t = Engine.frameTime / 2; t < seconds; t += Engine.frameTime) Frame();
    }

    // One frame, then the animation events of the turn banner: "endplayer" and "endcpu" hand the turn over.
    // A frame that loads a scene is followed by the new scene's first frame, as the player sees it.
    public static void Frame()
    {
        int scene = Engine.scene;
        Engine.Step();
        if (Engine.scene != scene) Engine.Step();
        GameObject banner = GameObject.Find("Turno");
        if (banner == null) return;
        Animator anim = banner.GetComponent<Animator>();
        foreach ((string trigger, int side) in new[] { ("endplayer", 2), ("endcpu", 1) })
        {
            if (!anim.GetBool(trigger)) continue;
            anim.ResetTrigger(trigger);
            Engine.Guard(() => banner.GetComponent<uianim>().pasedeturno(side));
        }
    }

    public static void Print()
    {
        System.Console.WriteLine("== " + sceneNames[Engine.scene]);
        foreach (var group in shown.Where(s => s.go.activeSelf).GroupBy(s => s.group))
        {
            var cells = group.Select(s => (s.go.name, text: string.Join(" ", s.texts.Select(t => t.text).Where(t => t != "")))).Where(c => c.text != "");
            if (cells.Any()) System.Console.WriteLine(group.Key + ": " + string.Join(" | ", cells.Select(c => c.name + " " + c.text)));
        }
        System.Console.WriteLine("buttons: " + string.Join(" ", OnScreen().Select(b => b.name)));
        var anims = Engine.objects.Where(o => o.activeSelf && o.GetComponent<Animator>() != null)
            .Select(o => (o.name, set: parameters.Where(o.GetComponent<Animator>().GetBool).ToList())).Where(a => a.set.Any());
        System.Console.WriteLine("animators: " + string.Join(" ", anims.Select(a => a.name + "{" + string.Join(",", a.set) + "}")));
        GameObject cam = GameObject.Find("Main Camera");
        Image first = shown.Select(s => s.go.GetComponent<Image>()).FirstOrDefault(i => i != null);
        if (cam != null) System.Console.WriteLine("camera: " + cam.transform.position + (first == null ? "" : ", board alpha " + first.color.a));
    }
}
