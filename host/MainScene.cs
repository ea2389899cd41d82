// The game scene "_Main", built in code as the engine would load it: board and snake managers,
// camera, HUD, countdown, finish screen, congratulations window, hurry-up, lights, and last the
// object with GameLogic, TransitionsController and FailController.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using static Host.Build;

namespace Host
{
    /// <summary>
    /// Builds the "_Main" scene in one pass and wires objects together through fields. The
    /// GameLogic object is made last, so every object its TransitionsController fields point at
    /// already exists when they are assigned.
    /// </summary>
    static class MainScene
    {
        public static void Build()
        {
            // Scenes.Camera gives the MainCamera-tagged orthographic camera. The correction curves
            // and the shake script sit on that same object.
            GameObject cam = Scenes.Camera();
            cam.AddComponent<ColorCorrectionCurves>().enabled = false;   // switched on only by the flashes
            cam.AddComponent<ShakeCameraScript>();

            // Created before GameLogic: BoardManager loads the level in Awake and GameLogic.Awake reads it.
            Obj("BoardManager", tag: "BoardManager").AddComponent<BoardManager>().slotPrefab = Prefabs.slot;
            // SnakeManager's six prefab fields are read from Prefabs. GameHost.Setup registers
            // those before it registers any scene builder, so they are filled by the time this
            // runs.
            SnakeManager snake = Obj("SnakeManager", tag: "SnakeManager").AddComponent<SnakeManager>();
            snake.headPrefab = Prefabs.head;
            snake.headTile = Prefabs.headTile;
            snake.bodyTile = Prefabs.bodyTile;
            snake.tailTile = Prefabs.tailTile;
            snake.holeInTile = Prefabs.holeInTile;
            snake.bridgeTile = Prefabs.bridgeTile;

            // The one audioFX object made here is handed to the congratulations window, the finish
            // screen and the hurry-up script, so all three play through its single AudioSource.
            TitleScreenAudio audio = Scenes.Audio();
            Obj("Keyboard", tag: "Kibord").AddComponent<Keyboard>();
            Obj("Background", tag: "Background").AddComponent<SpriteRenderer>();
            VignetteSort vin = Scenes.Vignette("vignette");
            // The game theme loops on this object's own AudioSource. Its tag, musicM, differs from
            // the title music's musicL.
            GameObject music = Obj("Game music", tag: "musicM");
            music.AddComponent<MusicScript2>().source = Source(music, "game-theme", true);
            // This event system is tagged GameScreenES and takes keyboard-only input. The menu
            // scenes use an untagged one with StandaloneInputModule.
            Scenes.Events<OnlyKeyboardInputModule>("GameScreenES");

            // The congratulations window and the finish screen get the same TitleScreenAudio as
            // the gravedigger below.
            Congratulations(audio);
            FinishScreen(audio);
            GameObject digger = Obj("Gravedigger", null, 1586, -300, "Gravedigger");
            Skeleton(digger);
            digger.AddComponent<hurryUpScript>().audio = audio;
            Countdown();

            // The HUD pieces made here are kept in locals only so TransitionsController can be
            // given them at the end.
            GUIHint hint = Hint();
            GUITimer timer = Timer();
            totalScore score = Scenes.TotalScore(700, 450);
            TutorialScript tuto = Tutorial();
            GameObject teleport = Obj("Teleport audio");
            teleportAudioScript teleportAudio = teleport.AddComponent<teleportAudioScript>();
            // The teleport sound has its own AudioSource, and its clip is a named AudioClip with
            // no samples.
            teleportAudio.source = Source(teleport);
            teleportAudio.sound = Clip("teleport");
            // The level number starts as "000". Best score and hints each get three dots from
            // Dots.
            GameObject number = Obj("Level number", null, -800, 450);
            number.AddComponent<levelNumberDisplay>().text = Label("000", number, "number");
            GameObject best = Obj("Best score", null, -800, 400);
            best.AddComponent<bestScore>().dots = Dots(best);
            GameObject hintDots = Obj("Hint dots", null, 700, 250);
            hintDots.AddComponent<hints>().dots = Dots(hintDots);
            // In this scene the bat wipe shows with mesh 2 and hides with mesh 0. The title screen
            // uses (0, 1) and the level screen (1, 2).
            BatFade bat = Scenes.Bat(2, 0);

            GameObject globalLight = Obj("Global light");
            globalLight.AddComponent<Light>();
            globalLight.AddComponent<globalLightScript>();
            // Two candle lights: i = 0 gives "Candle light 1" at x -900, i = 1 gives "Candle light
            // 2" at x 900. Each Light intensity of 1 matches its script's base intensity of 1.
            GameObject[] candleLights = new GameObject[2];
            for (int i = 0; i < candleLights.Length; i++)
            {
                candleLights[i] = Obj("Candle light " + (i + 1), null, i == 0 ? -900 : 900, 0);
                candleLights[i].AddComponent<Light>().intensity = 1;
                candleLights[i].AddComponent<CandleLightScript>().lightBaseIntensity = 1;
            }

            // GameLogic, TransitionsController and FailController share one object. The
            // transitions fields are set only after all three components are added.
            GameObject logic = Obj("GameLogic");
            logic.AddComponent<GameLogic>();
            TransitionsController trans = logic.AddComponent<TransitionsController>();
            logic.AddComponent<FailController>();
            trans.candleLights = candleLights;
            trans.globalLight = globalLight;
            trans.tuto = tuto;
            trans.bat = bat.gameObject;
            trans.timer = timer;
            trans.guiHint = hint;
            trans.tScoreGUI = score;
            trans.vin = vin;
        }

        /// <summary>Tagged congrat: child 0 the window, whose child 1 is its button.</summary>
        static void Congratulations(TitleScreenAudio audio)
        {
            // The Label is created before the Button, so the text is child 0 of the window and the
            // button child 1.
            GameObject congrat = Obj("Congratulations", tag: "congrat");
            GameObject window = Obj("Congratulations window", congrat);
            congratWindow w = window.AddComponent<congratWindow>();
            Label("Congratulations! Every level is done.", window, "Text");
            GameObject ok = Button("OK", window, 0, -200);
            OnClick(ok, w, "click");
            w.audioCtrl = audio;
            w.button = ok;
        }

        static void FinishScreen(TitleScreenAudio audio)
        {
            // Every rating clip and the finish screen's own AudioSource are made here. audioCtrl
            // is the shared sound object.
            GameObject fs = Obj("Finish screen", tag: "FScreen");
            finishScreenScript f = fs.AddComponent<finishScreenScript>();
            f.source = Source(fs);
            f.audioOne = Clip("rating-1");
            f.audioTwo = Clip("rating-2");
            f.audioThree = Clip("rating-3");
            f.audioCtrl = audio;
            f.scale = Vector3.one;

            GameObject rating = Obj("Rating", fs, 0, 100);
            // Skeleton returns the MeshRenderer and also adds a SkeletonAnimation to the same
            // object, so f.r and f.anim belong to one "Rating" object.
            f.r = Skeleton(rating);
            f.anim = rating.GetComponent<Spine.Unity.SkeletonAnimation>();
            GameObject ribbon = Obj("Ribbon", fs, 0, 250);
            Skeleton(ribbon);
            f.szarfaSkel = ribbon.GetComponent<Spine.Unity.SkeletonAnimation>();
            f.timeDisplay = Label("", fs, "Time");
            f.comment = Label("", fs, "Comment");
            // Four comment sprites, "Comment 0" to "Comment 3", all start inactive.
            f.comments = new GameObject[4];
            for (int i = 0; i < f.comments.Length; i++)
            {
                f.comments[i] = SpriteObj("Comment " + i, fs);
                f.comments[i].SetActive(false);
            }
            f.spajnA = Obj("Rating low", fs);
            f.spajnB = Obj("Rating middle", fs);
            f.spajnC = Obj("Rating top", fs);
            // The three rating skeletons sit at the finish screen's origin, with their renderers
            // enabled.
            foreach (GameObject s in new[] { f.spajnA, f.spajnB, f.spajnC }) Skeleton(s);

            // Buttons sit at x -200, 0 and 200, y -300. Each passes itself as the argument to
            // buttonSelect and buttonDeselect.
            GameObject menu = Button("Menu", fs, -200, -300);
            GameObject retry = Button("Retry", fs, 0, -300);
            GameObject next = Button("Next", fs, 200, -300);
            OnClick(menu, f, "menuPressed");
            OnClick(retry, f, "retryPressed");
            OnClick(next, f, "nextPressed");
            foreach (GameObject b in new[] { menu, retry, next })
                OnSelect(b, f, "buttonSelect", "buttonDeselect", b);
            // The row does not wrap: Menu has no left neighbour and Next has no right one.
            NavRow(menu, retry, next);
            // Next starts as the active button and is also stored as nextB.
            f.activeButton = next;
            f.nextB = next;
            f.retryB = retry;
            f.menuB = menu;
        }

        /// <summary>Tagged countdown: three steps (3, 2, 1) and go.</summary>
        static void Countdown()
        {
            GameObject cd = Obj("Countdown", tag: "countdown");
            countdownScript c = cd.AddComponent<countdownScript>();
            c.countdownSteps = new countdownStep[3];
            for (int i = 0; i < c.countdownSteps.Length; i++)
            {
                // i = 0, 1, 2 gives children named "3", "2", "1", so countdownSteps[0] is the "3"
                // step. "Go" is made after them as child 3.
                GameObject step = Obj((3 - i).ToString(), cd);
                step.AddComponent<MeshRenderer>();
                c.countdownSteps[i] = step.AddComponent<countdownStep>();
            }
            GameObject go = Obj("Go", cd);
            go.AddComponent<MeshRenderer>();
            c.go = go.AddComponent<GoController>();
        }

        /// <summary>The hint counter: children icon, count, frame, and (child 3) two effect anchors.</summary>
        static GUIHint Hint()
        {
            // Children in order: icon (0), count label (1), frame (2), anchors (3). The second
            // anchor is 60 units to the right of the first.
            GameObject go = Obj("GUIHint", null, 700, 300);
            GUIHint hint = go.AddComponent<GUIHint>();
            SpriteObj("icon", go);
            hint.text = Label("0", go, "count");
            SpriteObj("frame", go);
            GameObject anchors = Obj("anchors", go);
            Obj("anchor 0", anchors);
            Obj("anchor 1", anchors, 60, 0);
            return hint;
        }

        static GUITimer Timer()
        {
            GameObject go = Obj("GUITimer", null, 700, 380);
            GUITimer timer = go.AddComponent<GUITimer>();
            timer.text = Label("", go, "text");
            // Four rating skulls, "rating 0" to "rating 3", each under the timer object.
            timer.skulls = new GameObject[4];
            for (int r = 0; r < timer.skulls.Length; r++) timer.skulls[r] = SpriteObj("rating " + r, go);
            timer.progressBar = Obj("progress bar", go).AddComponent<Image>();
            timer.timerGO = Obj("time", go);
            // Four digit labels sit under "time". timerTxt refers to the same timerDeseparate that
            // lives on timerGO.
            timerDeseparate digits = timer.timerGO.AddComponent<timerDeseparate>();
            digits.o1 = Label("0", timer.timerGO, "tens");
            digits.o2 = Label("0", timer.timerGO, "ones");
            digits.d1 = Label("0", timer.timerGO, "tenths");
            digits.d2 = Label("0", timer.timerGO, "hundredths");
            timer.timerTxt = digits;
            return timer;
        }

        static TutorialScript Tutorial()
        {
            GameObject go = Obj("Tutorial");
            TutorialScript tuto = go.AddComponent<TutorialScript>();
            // One frame image and one title text. tutorialsPref is the three-prefab array that
            // Prefabs.Tutorials fills.
            tuto.images = new[] { SpriteObj("frame", go).GetComponent<SpriteRenderer>() };
            tuto.texts = new List<Text> { Label("Tutorial", go, "title") };
            tuto.tutorialsPref = Prefabs.tutorials;
            return tuto;
        }

        /// <summary>Three dots under the given object.</summary>
        static dotScript[] Dots(GameObject parent)
        {
            dotScript[] dots = new dotScript[3];
            for (int i = 0; i < dots.Length; i++)
            {
                GameObject dot = SpriteObj("dot " + (i + 1), parent);
                // SpriteObj places the dot at the origin; this line moves it so the three dots sit
                // at x 0, 30 and 60.
                dot.transform.localPosition = new Vector3(i * 30, 0, 0);
                dotScript d = dots[i] = dot.AddComponent<dotScript>();
                // d.r is the SpriteRenderer that SpriteObj put on the dot's own object.
                d.r = d.GetComponent<SpriteRenderer>();
                d.activeColor = Color.white;
                // Inactive dots are white at 30% alpha; active ones are opaque white.
                d.inactiveColor = new Color(1, 1, 1, 0.3f);
            }
            return dots;
        }
    }
}
