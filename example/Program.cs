// The start: does Unity's part for the game's scripts. It builds the scenes "Logo" and "Game" in
// code, filling the scripts' public fields as the inspector would, runs the frames, and presses the
// buttons that a player types, one line each: "Class.Method [argument ...]".
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// All scene state sits in SceneManager's static object list, so Start can be called again to
/// rebuild both scenes from the current PlayerPrefs, as a new launch would.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per simulated frame. One second of play is 20 frames, and Start's ten-second cap is
    /// 10 / 0.05 = 200 frames.
    /// </summary>
    const float FrameLength = 0.05f;

    /// <summary>
    /// Start must come first so the first Screen already shows the built Game scene. ReadLine gives
    /// null at end of input, which ends the loop. Save runs only then, so values set during the
    /// session reach the prefs file only at that point.
    /// </summary>
    public static void Main()
    {
        Start();
        Console.Write(Screen());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.Write(Enter(line));
        }
        PlayerPrefs.Save();
    }

    // Loads "Logo", then runs frames until "Game" is shown and its fade is over, for ten seconds at most.
    public static void Start()
    {
        // LoadScene looks up the builder by name, and an unregistered name throws, so both scenes
        // are registered before the first load.
        SceneManager.Register("Logo", () => Add<LogoLevel>("Logo"));
        SceneManager.Register("Game", BuildGame);
        SceneManager.LoadScene("Logo");
        // Frames continue while fewer than 200 have run and either the level is not yet Game or a
        // Fader exists; the implicit bool makes an absent or destroyed Fader false. Example: if
        // the Fader is destroyed on frame 40, the loop stops there with Time.time 2 seconds later.
        for (int i = 0; i < 10 / FrameLength && (Application.loadedLevelName != "Game" || Object.FindObjectOfType<Fader>()); i++)
        {
            SceneManager.Frame(FrameLength);
        }
    }

    // A typed line: the button is pressed, a second of frames runs, and the screen is shown.
    public static string Enter(string line)
    {
        string said = Press(line);
        Run(1);
        return said + Screen();
    }

    public static void Run(float seconds)
    {
        // Math.Round turns the time into whole frames. Run(1) is 20 frames, Run(2) is 40, and
        // Run(0.02) rounds 0.4 down to none.
        for (int i = 0; i < Math.Round(seconds / FrameLength); i++)
        {
            SceneManager.Frame(FrameLength);
        }
    }

    // Calls the method as a button's OnClick does, on the scene's object of that class, and
    // returns what it returns; an exception is reported, as Unity logs it, and play goes on.
    public static string Press(string line)
    {
        // RemoveEmptyEntries lets extra spaces through. An empty line gives no words, so name is
        // empty and nothing below matches.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string[] name = words.Length > 0 ? words[0].Split('.') : new string[0];
        // Only a name with exactly one dot is accepted. The class is searched by that name in the
        // assembly holding Shop, and an unknown name gives null.
        Type type = name.Length == 2 ? typeof(Shop).Assembly.GetType(name[0]) : null;
        // Only methods declared on that class itself, of any access, are considered. The first one
        // whose parameter count equals the number of words after the name wins.
        MethodInfo method = type?.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
            .FirstOrDefault(m => m.Name == name[1] && m.GetParameters().Length == words.Length - 1);
        // An instance method is called on the first active component of that class or a class
        // derived from it, in scene order. A static method gets a null target.
        Component target = method == null || method.IsStatic ? null : Object.FindObjectsOfType<Component>().FirstOrDefault(type.IsInstanceOfType);
        // Reported as a missing button both when no method matched and when an instance method has
        // no live object to run on.
        if (method == null || !method.IsStatic && target == null)
        {
            return "no such button: " + line + "\n";
        }
        try
        {
            // Each word is converted to its parameter's type. A Collider2D parameter takes the
            // Collider2D of the first active object with that name; First throws if there is none,
            // and the catch reports it. Any other type goes through Convert.ChangeType, so "5" for
            // an int parameter becomes 5.
            object[] args = method.GetParameters().Select((p, i) => p.ParameterType == typeof(Collider2D)
                ? Object.FindObjectsOfType<GameObject>().First(g => g.name == words[i + 1]).GetComponent<Collider2D>()
                : Convert.ChangeType(words[i + 1], p.ParameterType)).ToArray();
            // DoNotWrapExceptions lets the method's own exception reach the catch instead of a
            // TargetInvocationException, so the report names the real type.
            object result = method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            // A void method returns null and adds nothing. Any other value is printed with
            // ToString on its own line.
            return result == null ? "" : result + "\n";
        }
        catch (Exception e)
        {
            return e.GetType().Name + ": " + e.Message + "\n";
        }
    }

    // Each active object by name, with what a player sees of it.
    public static string Screen()
    {
        // The header is the loaded level's name, then one line per active object in
        // FindObjectsOfType order. Inactive objects are left out entirely, which is how
        // deactivated panels vanish from the screen.
        StringBuilder screen = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>())
        {
            Text text = go.GetComponent<Text>();
            Button button = go.GetComponent<Button>();
            Image image = go.GetComponent<Image>();
            Renderer renderer = go.GetComponent<Renderer>();
            AudioSource music = go.GetComponent<AudioSource>();
            screen.Append(go.name);
            if (text != null) screen.Append(": " + text.text);
            if (button != null && !button.interactable) screen.Append(" (can't be pressed)");
            if (image != null && image.sprite != null) screen.Append(" picture " + image.sprite.name);
            // The offset is printed to two decimals, e.g. 0.5 as 0.50.
            if (renderer != null) screen.Append(" offset " + renderer.material.mainTextureOffset.x.ToString("0.00"));
            if (music != null) screen.Append(music.isPlaying ? " music playing" : " music stopped").Append(AudioListener.pause ? ", audio paused" : "");
            screen.AppendLine();
        }
        return screen.ToString();
    }

    /// <summary>
    /// The component's Awake runs inside AddComponent, so it runs before the caller fills any of
    /// its fields.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// Makes nine children, name0 to name8, in order, so GetChild(i) is the child named name plus
    /// i.
    /// </summary>
    static void Children(Transform parent, string name)
    {
        for (int i = 0; i < 9; i++)
        {
            new GameObject(name + i).transform.SetParent(parent);
        }
    }

    /// <summary>
    /// Stands in for the inspector. Each script's Awake has already run with its fields unset, but
    /// Start runs only on the next Frame, by which point every field below is filled.
    /// </summary>
    static void BuildGame()
    {
        MenuScript menu = Add<MenuScript>("Menu");
        menu.mainMenu = new GameObject("MainMenu");
        menu.optionsMenu = new GameObject("CharacterMenu");
        menu.LevelMenu = new GameObject("LevelMenu");
        menu.BG = new GameObject("Background");
        menu.COLLIDER = new GameObject("Collider");
        menu.BASEC = new GameObject("Base");
        menu.H_BG = new GameObject("HardBackground");
        menu.H_BASEC = new GameObject("HardBase");

        CharacterPick pick = Add<CharacterPick>("Carousel");
        Children(pick.transform, "Character");
        pick.Left = Add<Button>("Left");
        pick.Right = Add<Button>("Right");
        Children(Add<chrachterSelect>("Player").transform, "Model");

        GameObject dice = new GameObject("Dice");
        dice.AddComponent<Dice>();
        dice.AddComponent<Collider2D>();
        Shop shop = dice.AddComponent<Shop>();
        // The eight button and lock fields are reached by reflection from their numbered names. A
        // renamed field makes GetField return null, and SetValue then throws while the scene is
        // built. Every unlock button starts not pressable.
        for (int i = 1; i <= 8; i++)
        {
            Button unlock = Add<Button>("Unlock" + i);
            unlock.interactable = false;
            typeof(Shop).GetField("btN_hahmo" + i).SetValue(shop, unlock);
            typeof(Shop).GetField("g_hahmo" + i).SetValue(shop, new GameObject("Lock" + i));
        }

        playerMoney money = Add<playerMoney>("Wallet");
        money.MoneyCurrent = new GameObject("Balance");
        money.moneyText = Add<Text>("Money");
        money.addMoneytext = Add<Text>("Added");
        money.info = new GameObject("Info");
        // The coin carries a Collider2D so Press can hand it by name to OnTriggerEnter2D.
        Add<GoldPickup>("Coin").gameObject.AddComponent<Collider2D>();

        GameObject sound = new GameObject("Sound");
        sound.AddComponent<AudioListener>();
        sound.AddComponent<AudioSource>();
        audioMute mute = sound.AddComponent<audioMute>();
        mute.off = Add<Image>("OffPicture");
        mute.off.sprite = new Sprite { name = "off" };
        mute.on = Add<Image>("OnPicture");
        mute.on.sprite = new Sprite { name = "on" };
        mute.button = Add<Button>("Mute");
        // The Mute object's own image starts with the "on" sprite, which Screen prints as "picture
        // on".
        mute.button.gameObject.AddComponent<Image>().sprite = mute.on.sprite;

        Add<Renderer>("Clouds").gameObject.AddComponent<scroll>();
        Add<PlayAd>("Ads");
        Add<PlayGamesScript>("PlayGames");
        Add<ListBank>("List");
    }
}
