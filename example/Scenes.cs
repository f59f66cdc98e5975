// The scenes, built the way the engine loads one: objects made under inactive roots, fields set
// (the inspector's part), then the roots activated, managers first. The art is blank named placeholders.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Must run before SceneManager.LoadScene is asked for Main or Room2. LoadScene destroys every
    /// existing root before it calls the builder, so each builder starts from an empty hierarchy.
    /// </summary>
    public static void Register()
    {
        Host.AddScene("Main", BuildMain);
        Host.AddScene("Room2", BuildRoom2);
    }

    /// <summary>
    /// A null parent leaves the object a root. Under an inactive root no component gets Awake until
    /// that root is activated, which lets the builders set fields first.
    /// </summary>
    static GameObject Add(Transform parent, string name, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// If the new object is already active in the hierarchy, the component's Awake runs inside
    /// AddComponent, before the caller sets any field.
    /// </summary>
    static T Add<T>(Transform parent, string name, bool active = true) where T : Component, new() =>
        Add(parent, name, active).AddComponent<T>();

    static Button Btn(Transform parent, string name, UnityAction call)
    {
        Button button = Add<Button>(parent, name);
        button.onClick.AddListener(call);
        return button;
    }

    static void Btns(Transform parent, params (string name, UnityAction call)[] buttons)
    {
        foreach (var b in buttons) Btn(parent, b.name, b.call);
    }

    /// <summary>
    /// Panels start inactive themselves, so activating the Canvas leaves them hidden. The object
    /// name is the enum member's name: UIPanelName.Start gives the path Canvas/Start.
    /// </summary>
    static T Panel<T>(Transform canvas, UIPanelName name, UIPanelType type) where T : BasePanel, new()
    {
        T panel = Add<T>(canvas, name.ToString(), false);
        panel.panelName = name;
        panel.panelType = type;
        return panel;
    }

    // opened: hides itself, shows NameOpen
    static SimpleTrigger Trigger(Transform parent, string name, int id, int idGet, AudioClip clip, string openDialogKey)
    {
        SimpleTrigger trigger = Add<SimpleTrigger>(parent, name);
        trigger.ID = id;
        trigger.IdGet = idGet;
        trigger.Clip = clip;
        trigger.openDialogKey = openDialogKey;
        // The shown object is an inactive sibling made under the same parent: Drawer under the
        // Game panel gives Canvas/Game/DrawerOpen.
        trigger.showArray = new[] { Add(parent, name + "Open", false) };
        trigger.hideArray = new[] { trigger.gameObject };
        return trigger;
    }

    // a purchase button: the Button shows the wait panel, the IAP button asks the store
    static void Purchase(Transform shop, string name, IAPManager iap, UnityAction<Product> complete)
    {
        // Btn adds ShowWaitPanel to onClick now. IAPButton adds its own listener in its Awake,
        // which waits until the Shop panel is active, so on each click the wait panel shows first.
        IAPButton button = Btn(shop, name, iap.ShowWaitPanel).gameObject.AddComponent<IAPButton>();
        button.onPurchaseComplete.AddListener(complete);
        button.onPurchaseFailed.AddListener(iap.OnPurchaseFailed);
    }

    /// <summary>
    /// The length is how long AudioManager.GetPlay keeps a one-off effect's object before
    /// destroying it.
    /// </summary>
    static AudioClip Clip(string name, float length) => new AudioClip { name = name, length = length };

    /// <summary>
    /// Managers is activated before Canvas so that each manager's Awake has set its static Instance
    /// before any UI component awakes.
    /// </summary>
    static void BuildMain()
    {
        AudioClip open = Clip("open", 0.6f);
        GameObject managers = Add(null, "Managers", false);
        managers.AddComponent<GameManager>();
        managers.AddComponent<ScenesManager>();
        // AudioManager takes this source as its music in Awake and plays it in Start, so both must
        // sit on the Managers object.
        AudioSource music = managers.AddComponent<AudioSource>();
        music.clip = Clip("music", 60);
        music.loop = true;
        // These are the names that AudioManager.GetPlayByName looks up.
        managers.AddComponent<AudioManager>().clipArray = new[] { Clip("click", 0.6f), Clip("click2", 0.6f) };
        managers.AddComponent<LocalizationManager>().fontArray = new[] { new Font { name = "SimHei" }, new Font { name = "Arial" }, new Font { name = "MS Gothic" } };
        managers.AddComponent<ItemManager>().itemIconArray = new[] { new Sprite { name = "key" }, new Sprite { name = "gem" }, new Sprite { name = "candle" } };
        IAPManager iap = managers.AddComponent<IAPManager>();
        // the item slot prefab: an asset, kept under an inactive root
        GameObject itemPrefab = Add(Add(null, "Prefabs", false).transform, "Item");
        itemPrefab.AddComponent<Image>();
        itemPrefab.AddComponent<ItemUI>();

        GameObject canvas = Add(null, "Canvas", false);
        Transform c = canvas.transform;
        canvas.AddComponent<UIManager>();

        StartPanel start = Panel<StartPanel>(c, UIPanelName.Start, UIPanelType.Full);
        start.newGameButton = Btn(start.transform, "NewGame", start.StartNewGame).gameObject;
        start.continueGameButton = Btn(start.transform, "Continue", start.ContinueGame).gameObject;
        start.continueGameButton.SetActive(false);
        Btns(start.transform, ("Shop", start.ShowShop), ("System", start.ShowSystem), ("Collection", start.ShowCollection));

        CollectionPanel collection = Panel<CollectionPanel>(c, UIPanelName.Collection, UIPanelType.Full);
        Transform k = collection.transform;
        collection.scrollRect = Add<ScrollRect>(k, "Scroll");
        collection.itemArray = new Transform[3];
        for (int i = 0; i < 3; i++)
        {
            Image entry = Add<Image>(collection.scrollRect.transform, "Entry" + i);
            // Entries start black. Screen prints any Image colour that is not white, so a later
            // colour change shows in the output.
            entry.color = Color.black;
            collection.itemArray[i] = entry.transform;
        }
        collection.itemNumList = new int[3];
        collection.nameText = Add<Text>(k, "Name");
        collection.desText = Add<Text>(k, "Des");
        collection.nameKeyArray = new[] { "col0_name", "col1_name", "col2_name" };
        collection.deskeyArray = new[] { "col0_des", "col1_des", "col2_des" };
        collection.defulteKey = "col_locked";
        collection.speed = 2f;
        collection.leftButton = Btn(k, "Left", () => collection.RollSrollRect(true));
        collection.rightButton = Btn(k, "Right", () => collection.RollSrollRect(false));
        Btn(k, "Exit", collection.OnExit);

        Transform g = Panel<GamePanel>(c, UIPanelName.Game, UIPanelType.Full).transform;
        // The game's Menu button reuses StartPanel.ShowSystem.
        Btn(g, "Menu", start.ShowSystem);
        Knapsack knapsack = Add<Knapsack>(g, "Knapsack");
        knapsack.itemUIPrefab = itemPrefab;
        // Knapsack's children are all made while the Canvas is inactive, so they exist before
        // Knapsack awakes.
        Btn(knapsack.transform, "ItemBg", knapsack.EquipItem);
        Add<Text>(knapsack.transform, "NameText", false);
        Btns(knapsack.transform, ("Top", knapsack.OnClickTopButton), ("Bottom", knapsack.OnClickBottomButton));
        Transform password = Add<PassWord>(g, "PassWord").transform;
        Add<InputField>(password, "Input");
        Add<Button>(password, "OK");
        // the drawer needs no item and gives the key; the desk saves which of the two shows
        SimpleTrigger drawer = Trigger(g, "Drawer", -5, 1, open, "drawer_open");
        drawer.needToDestroyItem = false;
        drawer.needSave = false;
        Add<SimpleSave>(g, "Desk").goArray = new[] { drawer.gameObject, drawer.showArray[0] };
        // the box wants the key and gives the gem
        SimpleTrigger box = Trigger(g, "Box", 1, 2, open, "box_open");
        box.mistkeClip = Clip("wrong", 0.6f);
        box.falseDialogKey = "box_locked";
        // Clicking MusicBox unlocks collection entry 1.
        Btn(g, "MusicBox", () => collection.Unlock(1));
        AudioSource water = Add<AudioSource>(g, "Fountain");
        water.clip = Clip("water", 5);
        water.loop = true;
        water.gameObject.AddComponent<SimpleMute>();
        Add<Image>(g, "Eyes").gameObject.AddComponent<BlinkEyes>();
        Add<SimpleChengeScene>(g, "Door").SceneName = "Room2";

        ShopPanel shop = Panel<ShopPanel>(c, UIPanelName.Shop, UIPanelType.PopUp);
        Purchase(shop.transform, "Coins2", iap, iap.OnPurchaseComplete1);
        Purchase(shop.transform, "Coins5", iap, iap.OnPurchaseComplete2);
        Purchase(shop.transform, "Coins9", iap, iap.OnPurchaseComplete3);
        Purchase(shop.transform, "NoAds", iap, iap.OnPurchaseRemove);
        Btn(shop.transform, "Exit", shop.OnExitClick);

        SystemPanel system = Panel<SystemPanel>(c, UIPanelName.System, UIPanelType.PopUp);
        Transform y = system.transform;
        // Each mute button gets an inactive child named close under it.
        Add(Btn(y, "musicBg", system.OnClickMuteMusic).transform, "close", false);
        Add(Btn(y, "audioBg", system.OnClickMuteAudio).transform, "close", false);
        Btns(y, ("Start", system.BackToStart), ("Shop", system.ShowShop), ("Continue", system.ContinueGame), ("Exit", system.OnClickExit), ("Reset", system.Reset));

        ResetPanel reset = Panel<ResetPanel>(c, UIPanelName.Reset, UIPanelType.PopUp);
        reset.transform.localPosition = new Vector3(0, -800, 0);
        Btns(reset.transform, ("Yes", reset.OnClickYes), ("No", reset.OnClickNo));

        Add<Text>(c, "Dialog").gameObject.AddComponent<Dialog>();
        // The wait panel is made inactive, and IAPManager is handed it before the Canvas
        // activates.
        iap.waitPanel = Add(c, "WaitPanel", false);

        managers.SetActive(true);
        canvas.SetActive(true);
        // The Fountain is played only after both roots are active, since Unity does not play an
        // AudioSource whose object is inactive.
        water.Play();
    }

    /// <summary>
    /// Room2 builds only a Canvas with its own ScenesManager, which replaces
    /// ScenesManager.Instance. The static Instance fields of GameManager and AudioManager still
    /// hold the destroyed Main objects, which compare equal to null.
    /// </summary>
    static void BuildRoom2()
    {
        GameObject canvas = Add(null, "Canvas", false);
        canvas.AddComponent<ScenesManager>();
        Add<Text>(canvas.transform, "Title").text = "Room 2";
        // Loading Main again destroys Room2's roots and rebuilds Main from scratch.
        Add<SimpleChengeScene>(canvas.transform, "Door").SceneName = "Main";
        canvas.SetActive(true);
    }
}
