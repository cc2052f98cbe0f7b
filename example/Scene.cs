/*
 * Builds the game's objects and wires them together in code, as a scene file would. Each script is
 * added with AddComponent, which runs its Awake at once, and its fields are set afterwards, so
 * anything a script reads in Start is in place by the first PlayerLoop.Frame. Labels and buttons
 * are recorded by name along the way. Press runs a button's bound action only while its object is
 * open, and Screen renders the open labels as "name: text" lines for the console host and the
 * tests. The shop and exit menu start closed, so their scripts neither start nor update until they
 * are opened.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The main scene, built in code as the scene file would build it: the objects, their scripts,
/// the fields set in the inspector, and each button bound to a script's method.
/// </summary>
public class Scene
{
    /// <summary>
    /// Keyed by the name typed at the console; a later Button call with the same name replaces the
    /// earlier entry. The GameObject is the panel whose activeSelf decides whether the press may
    /// run.
    /// </summary>
    readonly Dictionary<string, (GameObject on, Action press)> buttons = new Dictionary<string, (GameObject, Action)>();
    /// <summary>
    /// Kept in the order Label was called, which is the order Screen prints them; names must
    /// differ, because the tests' Shown picks a single line by name.
    /// </summary>
    readonly List<(string name, Text text)> texts = new List<(string, Text)>();

    /// <summary>
    /// Field initializers run before the constructor body, so these panels already exist when
    /// main's Popup and ExitGame are pointed at them.
    /// </summary>
    public readonly GameObject shop = new GameObject("shop"), exitMenu = new GameObject("exit menu");
    public readonly GameObject signIn = new GameObject("Play Games");
    public readonly Click click;

    public Scene()
    {
        // Main screen
        GameObject main = new GameObject("main screen");
        // Click must be in this field before the Upgrade and Worker helpers run, because they copy
        // the field into each item.
        click = main.AddComponent<Click>();
        click.gemDisplay = Label(main, "gems");
        IncomePerClick perClick = main.AddComponent<IncomePerClick>();
        perClick.click = click;
        perClick.perClick = Label(main, "per click");
        Text perSec = Label(main, "per second");
        Popup popup = main.AddComponent<Popup>();
        popup.menu_1 = shop;
        ExitGame exit = main.AddComponent<ExitGame>();
        exit.menu = exitMenu;

        // Shop panel
        Upgrades pickaxe = Upgrade("Pickaxe", "Кирка", 10, 1), drill = Upgrade("Drill", "Бур", 100, 5);
        Workers miner = Worker("Miner", "Шахтёр", 15, 1), dwarf = Worker("Dwarf", "Гном", 200, 10);
        ClosePopup closeShop = shop.AddComponent<ClosePopup>();
        closeShop.menu_2 = shop;

        // Exit menu
        Localization question = exitMenu.AddComponent<Localization>();
        question.locale = Label(exitMenu, "exit menu");
        question.textEN = "Leave the mine?";
        question.textRU = "Покинуть шахту?";
        ClosePopup closeExit = exitMenu.AddComponent<ClosePopup>();
        closeExit.menu_2 = exitMenu;

        // Behind the screens; the save loads before the first income tick.
        GameObject game = new GameObject("game");
        SaveGame save = game.AddComponent<SaveGame>();
        save.click = click;
        save.upgrades = new[] { pickaxe, drill };
        save.workers = new[] { miner, dwarf };
        save.menu = exitMenu;
        IncomePerSec income = game.AddComponent<IncomePerSec>();
        income.gpsDisplay = perSec;
        income.click = click;
        // The same array that the save holds, so both scripts work with the same two Workers.
        income.workers = save.workers;
        // On its own object, so a caller can deactivate signIn before the first frame; GPlayScript
        // then never starts, because Frame starts only behaviours on active objects.
        signIn.AddComponent<GPlayScript>();
        game.AddComponent<AchAnti>().upgrades = pickaxe;
        game.AddComponent<AchMoney>().click = click;
        game.AddComponent<AchSW>().workers = miner;
        game.AddComponent<AchZombie>().workers = dwarf;
        RewardAd ad = game.AddComponent<RewardAd>();
        ad.click = click;

        Vibrate vibrate = main.AddComponent<Vibrate>();
        // The cast turns the method group into a delegate so that + can combine it with Vibro; a
        // tap runs onClick, then Vibro, giving one buzz per tap.
        Button(main, "gem", (Action)click.onClick + vibrate.Vibro);
        Button(main, "shop", popup.showMenu);
        Button(main, "ad", () => ad.ShowAd(""));
        Button(main, "achievements", main.AddComponent<OpenAchievements>().OnCLick);
        Button(main, "exit", exit.OnClick);
        Button(shop, "pickaxe", pickaxe.Upgrade);
        Button(shop, "drill", drill.Upgrade);
        Button(shop, "miner", miner.Upgrade);
        Button(shop, "dwarf", dwarf.Upgrade);
        Button(shop, "close", closeShop.closeMenu);
        Button(exitMenu, "yes", exit.ExitOnClick);
        Button(exitMenu, "no", closeExit.closeMenu);

        // Closed only after every component is added; no frame has run yet, so nothing on these
        // panels has started.
        shop.SetActive(false);
        exitMenu.SetActive(false);
    }

    /// <summary>
    /// Joined with commas for the console's help line and for the unknown-name message.
    /// </summary>
    public string buttonNames => string.Join(", ", buttons.Keys);

    // A tap; says why when nothing can be tapped.
    public string Press(string name)
    {
        // On success the result is null and no frame runs, so callers run one to see the effect;
        // only the button's own object is checked.
        if (!buttons.TryGetValue(name, out var button))
        {
            return "There is no button \"" + name + "\". Buttons: " + buttonNames;
        }
        if (!button.on.activeSelf)
        {
            return "The " + name + " button is on a closed panel.";
        }
        button.press();
        return null;
    }

    // What the player sees: each Text on an open object, then the open panels.
    public string Screen()
    {
        IEnumerable<string> lines = texts.Where(t => t.text.gameObject.activeSelf)
            .Select(t => t.name + ": " + t.text.text.Replace("\n", " | "));
        // Only the two panels are listed; main is never closed here.
        IEnumerable<string> open = new[] { shop, exitMenu }.Where(p => p.activeSelf).Select(p => p.name);
        return string.Join("\n", lines) + "\nopen: " + (open.Any() ? string.Join(", ", open) : "none");
    }

    Text Label(GameObject on, string name)
    {
        // The label is a component of its object, so Screen hides it whenever that object is
        // closed.
        Text text = on.AddComponent<Text>();
        texts.Add((name, text));
        return text;
    }

    void Button(GameObject on, string name, Action press)
    {
        buttons[name] = (on, press);
    }

    Upgrades Upgrade(string name, string nameRU, float cost, int clickPower)
    {
        Upgrades item = shop.AddComponent<Upgrades>();
        item.click = click;
        item.itemName = name;
        item.itemNameRU = nameRU;
        item.cost = cost;
        item.clickPower = clickPower;
        // Each item gets two labels: its English name for the info text, and the name plus "
        // count" for the quantity, which is how the tests read them.
        item.itemInfo = Label(shop, name);
        UpgradesInfo info = shop.AddComponent<UpgradesInfo>();
        info.upgrades = item;
        info.itemQTY = Label(shop, name + " count");
        return item;
    }

    Workers Worker(string name, string nameRU, float cost, int tickValue)
    {
        Workers worker = shop.AddComponent<Workers>();
        worker.click = click;
        worker.workerName = name;
        worker.workerNameRU = nameRU;
        worker.cost = cost;
        worker.tickValue = tickValue;
        // Named the same way as the upgrades' labels: the info under the name, and the quantity
        // under the name plus " count".
        worker.workerInfo = Label(shop, name);
        WorkersInfo info = shop.AddComponent<WorkersInfo>();
        info.workers = worker;
        info.workerQTY = Label(shop, name + " count");
        return worker;
    }
}
