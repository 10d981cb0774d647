// The start's scenes and prefabs, which the Unity editor would hold, and UFE's config. Each is built
// as objects carrying their scripts, with a blank widget, named after the field, for every field
// that a script uses.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The cache behind SharedMaterial, keyed by name; being static, it lasts for the whole run,
    /// across scene loads.
    /// </summary>
    static readonly Dictionary<string, Material> materials = new Dictionary<string, Material>();

    public static void Register ()
    {
        // Each screen field is a prefab path that a Prefab call below registers.
        UFE.config = new GlobalInfo
        {
            characters = Roster(),
            mainMenuScreen = "Menus/MainMenu",
            optionsScreen = "UFE/OptionsScreen",
            storyModeOpeningScreen = "UFE/StoryModeOpeningScreen",
            versusModeScreen = "UFE/VersusModeScreen",
            versusModeAfterBattleScreen = "UFE/VersusModeAfterBattleScreen"
        };

        // Scenes are registered as builders here, not built now.
        Application.scenes["MainMenuScene"] = () => {
            // The camera comes before the UFE root because Root activates at once and
            // UFEBridgeScript's Awake reads the MainCamera position.
            Camera();
            Root("UFE", typeof(UFEBridgeScript));
            Root("Header", typeof(HeaderMenuListener), null, "Header");
            Root("UI", typeof(AdManager), null, "UI");
            Root("MenuPlayerController", typeof(MenuPlayerController), s => {
                GameObject[] players = new GameObject[3];
                for (int i = 0; i < players.Length; i++)
                {
                    // Named Player16 to Player18, so index i serves boxer 16 + i, matching
                    // MenuPlayerController's CurrentPlayer - 16.
                    players[i] = Child(s.gameObject, "Player" + (16 + i));
                    Child(players[i], "Head").tag = "Head";
                    // Shown by MenuPlayerController when it is the current boxer.
                    players[i].SetActive(false);
                }
                ((MenuPlayerController)s).players = players;
            });
            Root("TournamentManager", typeof(TorunametManagerScript));
            Root("MenuManager", typeof(MenuManager));
        };
        Application.scenes["GamePlayScene"] = () => {
            Camera();
            // The fight scene builds only a camera itself and leaves the rest to UFE.StartGame.
            UFE.StartGame();
        };
        // The tutorial scene has no camera, only its menu root.
        Application.scenes["TutorialScene"] = () => Root("TutorialMenu", typeof(TutorialMenuManager), s => {
            TutorialMenuManager tutorial = (TutorialMenuManager)s;
            // The label sits under a Panel child, not directly under the root, and gets localize
            // and typewriter components.
            tutorial.instructionLabel = Widget<UILabel>(Child(s.gameObject, "Panel"), "instructionLabel");
            tutorial.instructionLabel.gameObject.AddComponent<UILocalize>();
            tutorial.instructionLabel.gameObject.AddComponent<TypewriterEffect>();
            // Set here so Fill leaves it alone, and hidden at first.
            tutorial.closeButton = Child(s.gameObject, "closeButton");
            tutorial.closeButton.SetActive(false);
        });
        Application.scenes["InventoryScene"] = InventoryScene;

        Prefab("Menus/MainMenu", typeof(MainMenuListener));
        // One belt for each of boxers 16 to 18, taken from the shared cache, so every build of
        // this menu holds the same Material objects.
        Prefab("Menus/MapMenu", typeof(BridgeMapListener), s => {
            ((BridgeMapListener)s).playerBelt = new[] { SharedMaterial("Belt16"), SharedMaterial("Belt17"), SharedMaterial("Belt18") };
        });
        // Six locks named 0 to 5 (empty prefix), each with a price label; the player select menu
        // gets BoxerLock0 to BoxerLock2.
        Prefab("Menus/PlayerProfileMenu", typeof(UserProfileData), s => ((UserProfileData)s).locks = Locks(s.gameObject, 6, ""));
        Prefab("Menus/PlayerSelectMenu", typeof(PlayerSelectionMenu), s => ((PlayerSelectionMenu)s).locks = Locks(s.gameObject, 3, "BoxerLock"));
        Prefab("Menus/VersusMenu", typeof(VersusMenuListener));
        // The same script is also registered under SubMenus, the path MenuManager loads for the
        // versus state.
        Prefab("SubMenus/VersusMenu", typeof(VersusMenuListener));
        Prefab("Menus/SuddenDeathTournament", typeof(TorunamentLevelsMenuManager), s => {
            GameObject container = Child(s.gameObject, "tournamentTeamContainer");
            // The count is read each time the prefab is built; with 9 matches this makes Match1 to
            // Match9, each with a logo, a title, team and skill rows and a question mark.
            for (int i = 0; i < GameModeManager.tournamentTotalMatches; i++)
            {
                GameObject match = Child(container, "Match" + (i + 1));
                Widget<UISprite>(match, "logo");
                Widget<UILabel>(match, "title");
                foreach (string row in new[] { "team", "skill" })
                {
                    GameObject line = Child(match, row);
                    Child(line, "icon");
                    Widget<UILabel>(line, "value");
                }
                Child(match, "questionMark");
            }
            ((TorunamentLevelsMenuManager)s).tournamentTeamContainer = container;
        });
        Prefab("SubMenus/AlertDialog", typeof(AlertDialogManager));
        Prefab("SubMenus/CoinsAlertDialog", typeof(CoinsAlertDialog));
        Prefab("SubMenus/KnockoutEndSummary", typeof(KnockoutSummaryManager));
        Prefab("SubMenus/TournamentMatchEndMenu", typeof(TournamentMatchEndMenuManager), s => {
            TournamentMatchEndMenuManager menu = (TournamentMatchEndMenuManager)s;
            menu.nextMatchButton = Child(s.gameObject, "nextMatchButton");
            Child(menu.nextMatchButton, "arrow");
        });
        // Hair00 to Hair05: plain objects tagged Hair, with no script.
        for (int i = 0; i < 6; i++)
        {
            Prefab("Hairs/Hair0" + i, null, null, "Hair");
        }
        Prefab("UFE/OptionsScreen", typeof(UFEScreen));
        Prefab("UFE/StoryModeOpeningScreen", typeof(UFEScreen));
        Prefab("UFE/VersusModeScreen", typeof(DefaultVersusModeScreen), s => {
            ((DefaultVersusModeScreen)s).stopPreviousSoundEffectsOnLoad = true;
            // Both buttons get a Selectable, the only thing set on them.
            Child(s.gameObject, "FightButton").AddComponent<Selectable>();
            Child(s.gameObject, "BackButton").AddComponent<Selectable>();
        });
        Prefab("UFE/VersusModeAfterBattleScreen", typeof(DefaultVersusModeAfterBattleScreen), s => {
            DefaultVersusModeAfterBattleScreen screen = (DefaultVersusModeAfterBattleScreen)s;
            screen.stopPreviousSoundEffectsOnLoad = true;
            screen.coinLabel = Widget<UILabel>(s.gameObject, "coinLabel");
            // The counting script goes on the same object as the coin label.
            screen.coinLabel.gameObject.AddComponent<NGUICountingLabelScript>();
        });
    }

    /// <summary>Characters 0 to 15 are the opponents, 16 to 18 the player's boxers.</summary>
    static CharacterInformation[] Roster ()
    {
        // The 19 names give characters 0 to 18, with stats growing with the index: character 16
        // has 1800 life, 1120 gauge and weight 92.
        string[] names = { "Bruno", "Carlos", "Dmitri", "Eddie", "Frank", "Gus", "Hector", "Ivan", "Jamal", "Kenji", "Luis", "Marco", "Nikolai", "Oscar", "Pedro", "Quentin", "Rex", "Sam", "Tony" };
        CharacterInformation[] characters = new CharacterInformation[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            characters[i] = new CharacterInformation { characterName = names[i], lifePoints = 1000 + 50 * i, maxGaugePoints = 800 + 20 * i };
            characters[i].physics.weight = 60 + 2 * i;
        }
        return characters;
    }

    /// <summary>NGUI's inventory example.</summary>
    static void InventoryScene ()
    {
        // Each id equals the item's place in this array, which the storage calls below rely on
        // through items[3] and items[0].
        InvBaseItem[] items = { Item(0, "Sword", InvBaseItem.Slot.Weapon), Item(1, "Shield", InvBaseItem.Slot.Shield), Item(2, "Armor", InvBaseItem.Slot.Body), Item(3, "Axe", InvBaseItem.Slot.Weapon) };
        InvBaseItem.Slot[] slots = { InvBaseItem.Slot.Weapon, InvBaseItem.Slot.Shield, InvBaseItem.Slot.Body };
        // Built first so that its database is enabled, and in InvDatabase.list, before the
        // Character root is built.
        Root("ItemDatabase", typeof(InvDatabase), s => ((InvDatabase)s).items.AddRange(items));
        // The InvEquipment kept here is shared by the random-item button and the equipment slots
        // below.
        InvEquipment equipment = Root("Character", typeof(InvEquipment), s => {
            foreach (InvBaseItem.Slot slot in slots)
            {
                Child(s.gameObject, slot + "Point").AddComponent<InvAttachmentPoint>().slot = slot;
            }
            // Equipped at Start; no item has the id 9.
            s.gameObject.AddComponent<EquipItems>().itemIDs = new[] { 0, 2, 9 };
        }).GetComponent<InvEquipment>();
        Root("RandomItemButton", typeof(EquipRandomItem), s => ((EquipRandomItem)s).equipment = equipment);
        UIItemStorage storage = Root("Storage", typeof(UIItemStorage), s => {
            UIItemStorage bag = (UIItemStorage)s;
            // Set before Replace, which hands back any item for a slot at or past maxItemCount;
            // slot 0 gets the Axe and slot 1 the Sword.
            bag.maxItemCount = 4;
            bag.Replace(0, new InvGameItem(3, items[3]));
            bag.Replace(1, new InvGameItem(0, items[0]));
        }).GetComponent<UIItemStorage>();
        // One StorageSlot root for each storage slot, 0 to 3; the index is copied so each closure
        // keeps its own.
        for (int i = 0; i < storage.maxItemCount; i++)
        {
            int slot = i;
            Root("StorageSlot" + i, typeof(UIStorageSlot), s => {
                ((UIStorageSlot)s).storage = storage;
                ((UIStorageSlot)s).slot = slot;
            });
        }
        foreach (InvBaseItem.Slot slot in slots)
        {
            // Makes WeaponSlot, ShieldSlot and BodySlot, each watching that slot of the same
            // equipment.
            Root(slot + "Slot", typeof(UIEquipmentSlot), s => {
                ((UIEquipmentSlot)s).equipment = equipment;
                ((UIEquipmentSlot)s).slot = slot;
            });
        }
    }

    static InvBaseItem Item (int id, string name, InvBaseItem.Slot slot)
    {
        // The model comes from Resources under Items/ plus the item name, for example Items/Sword.
        return new InvBaseItem { id = id, name = name, slot = slot, attachment = (GameObject)Resources.Load("Items/" + name) };
    }

    static void Camera ()
    {
        GameObject camera = new GameObject("Main Camera");
        // The tag is what FindGameObjectWithTag looks up, and this position is what
        // UFEBridgeScript keeps as the initial one.
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0f, 1f, -10f);
    }

    static void Prefab (string path, Type script, Action<Component> setup = null, string tag = "Untagged")
    {
        // Registers a builder, so each use of the entry makes a new object named after the last
        // path segment: Menus/MainMenu gives MainMenu, and a path without a slash keeps its whole
        // name.
        Resources.prefabs[path] = () => Build(path.Substring(path.LastIndexOf('/') + 1), script, setup, tag);
    }

    static GameObject Root (string name, Type script, Action<Component> setup = null, string tag = "Untagged")
    {
        GameObject root = Build(name, script, setup, tag);
        // Scene roots are activated at once, unlike prefab builds, which Build leaves inactive.
        root.SetActive(true);
        return root;
    }

    /// <summary>An inactive root object carrying the script, so that its fields are filled before its Awake.</summary>
    static GameObject Build (string name, Type script, Action<Component> setup, string tag)
    {
        GameObject root = new GameObject(name);
        root.tag = tag;
        // Kept inactive while setup and Fill run; setup goes first so that Fill makes blanks only
        // for fields still null.
        root.SetActive(false);
        if (script != null)
        {
            Component component = root.AddComponent(script);
            if (setup != null) setup(component);
            Fill(component);
        }
        return root;
    }

    /// <summary>A blank widget, named after the field, for each of the script's fields still empty.</summary>
    static void Fill (Component script)
    {
        // Only public instance fields are filled; value-type fields are never null and so are
        // skipped, and fields of other types, such as arrays or strings, stay null.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(script) != null) continue;
            // For example, a null closeButton field gets a child named closeButton.
            if (type == typeof(GameObject)) field.SetValue(script, Child(script.gameObject, field.Name));
            else if (type == typeof(Material)) field.SetValue(script, SharedMaterial(field.Name));
            else if (type == typeof(AudioClip)) field.SetValue(script, new AudioClip { name = field.Name });
            else if (typeof(Component).IsAssignableFrom(type)) field.SetValue(script, Child(script.gameObject, field.Name).AddComponent(type));
        }
    }

    static GameObject[] Locks (GameObject menu, int count, string prefix)
    {
        GameObject[] locks = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            locks[i] = Child(menu, prefix + i);
            Widget<UILabel>(locks[i], "price");
        }
        return locks;
    }

    static GameObject Child (GameObject parent, string name)
    {
        GameObject child = new GameObject(name);
        child.transform.parent = parent.transform;
        return child;
    }

    static T Widget<T> (GameObject parent, string name) where T : Component
    {
        return Child(parent, name).AddComponent<T>();
    }

    /// <summary>Materials are assets, shared by every menu that holds them.</summary>
    static Material SharedMaterial (string name)
    {
        Material material;
        // The first call for a name makes the material; later calls return that same object.
        if (!materials.TryGetValue(name, out material)) materials[name] = material = new Material { name = name };
        return material;
    }
}
