// The menu scenes, built in code as the engine would load them: "TitleScreen" (with the objects
// that persist across scenes) and "LevelScreen". Also the pieces every scene shares.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builders for the "TitleScreen" and "LevelScreen" scenes, registered in GameHost.Setup, plus
    /// the shared pieces that MainScene also calls.
    /// </summary>
    static class Scenes
    {
        public static void TitleScreen()
        {
            // Persistent objects (they keep themselves across scene loads), made once as a boot
            // scene would: ScreenShot, unlike the others, does not drop a second copy of itself.
            if (Object.FindObjectOfType<PLAYER_PROGRESS>() == null)
            {
                // AssetManager and ASSET_MANAGER share one object.
                GameObject assets = Obj("AssetManager");
                assets.AddComponent<AssetManager>();
                assets.AddComponent<ASSET_MANAGER>();
                Obj("PLAYER_PROGRESS").AddComponent<PLAYER_PROGRESS>();
                Obj("steam_test").AddComponent<steam_test>();
                Obj("ScreenShot").AddComponent<ScreenShot>();
            }
            TitleMusic();   // ends itself in the game scene, so made on every visit (a second copy drops itself)

            Camera();
            // A null tag leaves the event system untagged, because Obj only sets a tag when one is
            // given.
            EventSystem events = Events<StandaloneInputModule>(null);
            TitleScreenAudio audio = Audio();
            TitleScreenLightning lightning = SpriteObj("Lightning").AddComponent<TitleScreenLightning>();
            // On the title screen the bat wipe shows with mesh 0 and hides with mesh 1.
            BatFade bat = Bat(0, 1);
            VignetteSort vin = Vignette(null);
            // The title menu's hover marker starts at (-250, 100).
            GameObject hover = Hover("Hover", null, -250, 100);
            totalScore score = TotalScore(700, 450);

            MenuController menu = Obj("MenuController").AddComponent<MenuController>();
            // The four entries stack top to bottom at y 100, 0, -100 and -200, all at x 0 and with
            // no parent.
            GameObject play = MenuItem("Play", 100, menu, "playPressed", audio);
            GameObject stats = MenuItem("Stats", 0, menu, "statsPressed", audio);
            GameObject settings = MenuItem("Settings", -100, menu, "settingsPressed", audio);
            GameObject exit = MenuItem("Exit", -200, menu, "exitPressed", audio);
            // The game's Stats entry does nothing yet (takeAction), so it is shown disabled and
            // navigation skips it; it still fills slot 1 so that Settings is element 2.
            stats.GetComponent<Button>().interactable = false;
            // Play goes down to Settings, Settings goes up to Play and down to Exit, and Exit goes
            // up to Settings. Nav is never called on Stats.
            NavList(play, settings, exit);

            // In the exit prompt the label is child 0, Yes child 1 and No child 2. Yes calls
            // rusiur.close and No calls menu.cancelExit. The prompt stays inactive until something
            // shows it.
            GameObject prompt = Obj("Exit prompt");
            RUSiurScript rusiur = prompt.AddComponent<RUSiurScript>();
            rusiur.scale = Vector3.one;
            rusiur.contr = menu;
            Label("Do you really want to leave?", prompt);
            GameObject yes = DialogButton("Yes", prompt, -150, rusiur, "close");
            GameObject no = DialogButton("No", prompt, 150, menu, "cancelExit");
            NavRow(yes, no);
            prompt.SetActive(false);

            // The element order matches the on-screen order from top to bottom.
            menu.menuElements = new[] { play, stats, settings, exit };
            menu.hover = hover;
            menu.eventController = events;
            menu.yesButton = yes;
            menu.lightning = lightning;
            menu.audioCtrl = audio;
            // Settings is built before its result is stored, and that window takes the same event
            // system, bat and vignette as the menu.
            menu.settings = Settings(menu, events, bat, vin);
            menu.rusiur = rusiur;
            menu.vin = vin;
            menu.bat = bat;
            menu.GUITotalScore = score;
        }

        /// <summary>
        /// A menu entry has only a Select trigger, which plays the select sound, and no Deselect
        /// entry. The label is child 0.
        /// </summary>
        static GameObject MenuItem(string label, float y, MenuController menu, string handler, TitleScreenAudio audio)
        {
            GameObject b = Button(label, null, 0, y);
            b.AddComponent<TextButton>();
            OnClick(b, menu, handler);
            On(b, EventTriggerType.Select, audio, "playMenuSelectSound");
            return b;
        }

        /// <summary>A yes/no button of a confirmation dialog, with its highlighted and plain looks.</summary>
        static GameObject DialogButton(string label, GameObject dialog, float x, Object target, string handler)
        {
            // Dialog buttons sit at y -100. The highlighted look starts disabled and the plain one
            // enabled, and select and deselect both get the button itself as their argument.
            GameObject b = Button(label, dialog, x, -100);
            RUSiurButtonScript look = b.AddComponent<RUSiurButtonScript>();
            look.active = SpriteObj("active", b, false).GetComponent<SpriteRenderer>();
            look.inactive = SpriteObj("inactive", b).GetComponent<SpriteRenderer>();
            OnClick(b, target, handler);
            OnSelect(b, look, "buttonSelect", "buttonDeselect", b);
            return b;
        }

        /// <summary>The settings window (inactive until opened): music, sound, reset with its confirmation, menu.</summary>
        static SettingsScreenController Settings(MenuController menu, EventSystem events, BatFade bat, VignetteSort vin)
        {
            // Under root, the window is child 0, the Menu button child 1, the reset confirmation
            // child 2 and the hover child 3.
            GameObject root = Obj("Settings");
            SettingsScreenController s = root.AddComponent<SettingsScreenController>();
            GameObject window = Obj("Settings window", root);
            // The Music and Sound toggles sit at y 100 and 0 inside the window, Reset at -100. The
            // Menu button is at -300 under root itself, outside the window.
            GameObject music = Toggle<musicToggleButton>("Music", window, 100);
            GameObject sound = Toggle<soundToggleButton>("Sound", window, 0);

            GameObject reset = Button("Reset progress", window, 0, -100);
            resetGameButton resetScript = reset.AddComponent<resetGameButton>();
            // The reset button's hover marker starts hidden.
            resetScript.hover = SpriteObj("hover", reset);
            resetScript.hover.SetActive(false);
            resetScript.controller = s;
            OnClick(reset, resetScript, "click");
            OnSelect(reset, resetScript);

            GameObject back = Button("Menu", root, 0, -300);
            back.AddComponent<TextButton>();
            back.AddComponent<Shadow>();
            SettingsButtonMenu look = back.AddComponent<SettingsButtonMenu>();
            look.controller = s;
            look.button = back.GetComponent<Button>();
            // The Menu button's shadow is black normally and white when highlighted.
            look.normalShadow = Color.black;
            look.highlihtedShadow = Color.white;
            OnClick(back, s, "popDownWindow");
            OnSelect(back, look);
            // A four-step vertical chain through music, sound, reset and back, with no wrap at
            // either end.
            NavList(music, sound, reset, back);

            // RUSiurSettingsScript shows and hides its parent.
            GameObject confirm = Obj("Reset confirmation", root);
            GameObject dialog = Obj("Reset dialog", confirm);
            RUSiurSettingsScript ask = dialog.AddComponent<RUSiurSettingsScript>();
            ask.scale = Vector2.one;
            ask.controller = s;
            Label("Reset all progress?", dialog);
            // Yes calls resetProgress and No calls hideRUSure, both on the settings controller.
            GameObject yes = DialogButton("Yes", dialog, -150, s, "resetProgress");
            GameObject no = DialogButton("No", dialog, 150, s, "hideRUSure");
            NavRow(yes, no);
            // The reset confirmation starts inactive.
            confirm.SetActive(false);

            // The settings hover starts at (-250, -479), the same spot as the level screen's
            // hover.
            s.hover = Hover("Settings hover", root, -250, -479);
            s.menuButton = back;
            s.eventController = events;
            s.settingsWindow = window;
            s.yesButton = yes;
            s.resetButton = reset;
            s.titleScreenControler = menu;
            s.bat = bat;
            s.vin = vin;
            s.rusiur = ask;
            s.musicOnOffButton = music;
            s.soundOnOffButton = sound;
            // Deactivating root hides the window, the confirmation and the hover at once. All the
            // fields above are assigned first.
            root.SetActive(false);
            return s;
        }

        /// <summary>An on/off row: hover marker, onOff (child 0 off, child 1 on), knob (child 0 green, child 1 black).</summary>
        static GameObject Toggle<T>(string label, GameObject window, float y) where T : settingsToggleButton
        {
            // Children in order: label (0, added by Button), hover (1), on-off (2) and knob (3).
            // toggle.text reads child 0, so the label must be created first.
            GameObject b = Button(label, window, 0, y);
            GameObject hover = SpriteObj("hover", b);
            hover.SetActive(false);
            // The on-off pair sits 200 units right of the button, and the knob at (95, 2.5).
            GameObject onOff = Obj("on-off", b, 200, 0);
            Label("OFF", onOff, "off");
            Label("ON", onOff, "on");
            GameObject knob = Obj("toggle", b, 95, 2.5f);
            SpriteObj("green", knob);
            SpriteObj("black", knob);
            T toggle = b.AddComponent<T>();
            toggle.text = b.transform.GetChild(0).GetComponent<Text>();
            toggle.hover = hover;
            toggle.onOff = onOff;
            toggle.toggleButton = knob;
            OnClick(b, toggle, "click");
            OnSelect(b, toggle);
            return b;
        }

        public static void LevelScreen()
        {
            // The title music again: it ends itself in the game scene, and the level screen finds it by tag.
            TitleMusic();
            // The level screen uses the same untagged event system, sound object and untagged
            // vignette as the title screen.
            Camera();
            EventSystem events = Events<StandaloneInputModule>(null);
            TitleScreenAudio audio = Audio();
            // On this screen the bat wipe shows with mesh 1 and hides with mesh 2.
            BatFade bat = Bat(1, 2);
            VignetteSort vin = Vignette(null);
            GameObject bg = SpriteObj("Background");
            GameObject hover = Hover("Hover", null, -250, -479);
            totalScore score = TotalScore(700, 450);

            LevelScreenController c = Obj("LevelScreenController", tag: "LevelScreenController").AddComponent<LevelScreenController>();
            Levels levels = Obj("Levels").AddComponent<Levels>();
            levels.iconPrefab = Prefabs.levelIcon;
            // GridLayout places icon i at (i % 8 × 150, −(i / 8) × 150) inside the panel, and
            // repeats this every Update. For example, icon 10 goes to (300, −150) in the panel,
            // which is (−225, 200) in the scene once the grid area's offset is added.
            GameObject gridArea = Obj("Level grid", null, -525, 350);
            GameObject panel = Obj("Level panel", gridArea, tag: "LevelPanel1");
            panel.AddComponent<GridLayout>();

            // Page tabs: 120 levels in pages of 40.
            GameObject pages = Obj("Pages", null, 0, -380);
            // Tabs i = 0, 1, 2 sit at x -120, 0 and 120 with ids 1 to 3. Each click calls
            // paginationSelect and passes the tab object itself.
            GameObject[] tabs = new GameObject[3];
            for (int i = 0; i < tabs.Length; i++)
            {
                GameObject tab = tabs[i] = Obj("Page " + (i + 1), pages, (i - 1) * 120, 0);
                tab.AddComponent<Image>();
                tab.AddComponent<Button>();
                tab.AddComponent<EventTrigger>();
                ScrollLevelsIcon s = tab.AddComponent<ScrollLevelsIcon>();
                s.id = i + 1;
                // The tab sprites have names only, no texture.
                s.current = new Sprite { name = "page current" };
                s.def = new Sprite { name = "page" };
                s.controller = c;
                OnClick(tab, c, "paginationSelect", tab);
                OnSelect(tab, s);
            }

            // The Menu button sits at (0, -479), the same height as the hover.
            GameObject menu = Button("Menu", null, 0, -479);
            menu.AddComponent<TextButton>();
            menu.AddComponent<Shadow>();
            MenuButtonLvlScreen look = menu.AddComponent<MenuButtonLvlScreen>();
            look.controller = c;
            look.button = menu.GetComponent<Button>();
            look.normalShadow = Color.black;
            look.highlihtedShadow = Color.white;
            OnClick(menu, c, "menuPressed");
            OnSelect(menu, look);

            // Explicit: tabs left/right and down to the menu; the code sets the tabs' and menu's up.
            for (int i = 0; i < tabs.Length; i++)
                Nav(tabs[i], left: i > 0 ? tabs[i - 1] : null, right: i < tabs.Length - 1 ? tabs[i + 1] : null, down: menu);
            // Nav with no targets puts the menu button in explicit mode with every direction
            // empty.
            Nav(menu);

            c.hover = hover;
            c.menuButton = menu;
            c.bat = bat;
            c.levelsData = levels;
            c.eventController = events;
            c.gridPanel = panel;
            c.levelGridArea = gridArea;
            c.scrollArea = pages;
            c.menuArea = menu;
            c.bg = bg;
            c.scrollIcons = tabs;
            c.GUITotalScore = score;
            // The vignette and vin fields both receive the same VignetteSort.
            c.vignette = vin;
            c.vin = vin;
            c.audioCtrl = audio;
        }

        // Pieces every scene has.

        public static GameObject Camera()
        {
            GameObject cam = Obj("Main Camera", tag: "MainCamera");
            // An orthographic size of 540 makes the view 1080 units tall, from y -540 to 540. That
            // is the range the UI positions in these scenes fall within.
            cam.AddComponent<UnityEngine.Camera>().orthographicSize = 540;
            return cam;
        }

        public static EventSystem Events<T>(string tag) where T : BaseInputModule
        {
            GameObject go = Obj("EventSystem", tag: tag);
            // The input module is added to the same object as the EventSystem.
            EventSystem events = go.AddComponent<EventSystem>();
            go.AddComponent<T>();
            return events;
        }

        /// <summary>The sound effects, tagged audioFX.</summary>
        public static TitleScreenAudio Audio()
        {
            GameObject go = Obj("Audio FX", tag: "audioFX");
            TitleScreenAudio a = go.AddComponent<TitleScreenAudio>();
            // One AudioSource plays every effect clip. The three thunder clips are held in an
            // array.
            a.source = Source(go);
            a.menuClick = Clip("menu-click");
            a.menuSelect = Clip("menu-select");
            a.waypoint = Clip("waypoint");
            a.thunder = new[] { Clip("thunder-1"), Clip("thunder-2"), Clip("thunder-3") };
            return a;
        }

        public static void TitleMusic()
        {
            // The title theme loops on this object's AudioSource. The source is added before
            // MusicScript.
            GameObject go = Obj("Title music", tag: "musicL");
            Source(go, "title-theme", true);
            go.AddComponent<MusicScript>();
        }

        /// <summary>The bat wipe between scenes; index 0-2 picks one of the three fade meshes.</summary>
        public static BatFade Bat(int showIndex, int hideIndex)
        {
            GameObject go = Obj("Bat fade");
            go.AddComponent<MeshRenderer>();
            go.AddComponent<MeshFilter>();
            BatFade bat = go.AddComponent<BatFade>();
            // Both the show and hide durations are 1. The MeshFilter starts empty.
            bat.showDuration = 1;
            bat.hideDuration = 1;
            bat.showIndex = showIndex;
            bat.hideIndex = hideIndex;
            return bat;
        }

        public static VignetteSort Vignette(string tag)
        {
            // The vignette draws on the UI sorting layer at order 100. It fades from clear black
            // at radius 0.314 to opaque black at 0.611.
            GameObject go = Obj("Vignette", tag: tag);
            go.AddComponent<MeshRenderer>();
            VignetteSort v = go.AddComponent<VignetteSort>();
            v.sortingLayer = "UI";
            v.sortingOrder = 100;
            v.innerColor = new Color32(0, 0, 0, 0);
            v.outerColor = new Color32(0, 0, 0, 255);
            v.innerRadius = 0.314f;
            v.outerRadius = 0.611f;
            return v;
        }

        public static GameObject Hover(string name, GameObject parent, float x, float y)
        {
            // A hover marker is a sprite plus a HoverScript, placed at the given local position.
            GameObject go = Obj(name, parent, x, y);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<HoverScript>();
            return go;
        }

        /// <summary>The skull counter: child 0 an anchor for effects, then its text.</summary>
        public static totalScore TotalScore(float x, float y)
        {
            GameObject go = Obj("Total score", null, x, y);
            // The anchor is made first so it is child 0, 60 units left of the counter. The score
            // text follows as child 1 and starts as "000".
            Obj("anchor", go, -60, 0);
            totalScore t = go.AddComponent<totalScore>();
            t.text = Label("000", go, "score");
            return t;
        }
    }
}
