// The prefabs the engine would load: every Resources path that ASSET_MANAGER.loadAssets reads,
// and the prefabs the scenes' inspector fields point at (level icon, tutorials, snake pieces,
// board slot). Blank art: renderers without sprites, sounds without samples.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static Host.Build;

namespace Host
{
    static class Prefabs
    {
        public static GameObject levelIcon, slot, head, headTile, bodyTile, tailTile, holeInTile, bridgeTile;
        public static GameObject[] tutorials;

        public static void Register()
        {
            using (Engine.AssetScope())
            {
                foreach (string fade in new[] { "bat-01-003", "bat-02-002", "pump-01-002" })
                    Reg(fade).AddComponent<MeshFilter>().sharedMesh = new Mesh { name = fade };

                // Blockades: the hurry-up rocks and shovel (never spawned by the code) and their dust.
                GameObject shovel = Reg("Prefabs/Items/Blockades/shovelPrefab");
                Skeleton(shovel);
                shovel.AddComponent<shovelScript>();
                for (int i = 1; i <= 3; i++)
                {
                    GameObject rock = Reg("Prefabs/Items/Blockades/kamien-0" + i);
                    rock.AddComponent<SpriteRenderer>();
                    rock.AddComponent<Blockade>();
                }
                Skeleton(Reg("Prefabs/Items/Blockades/dustPrefab"));

                foreach (string w in new[] { "czaszka/czaszka-01", "czaszka-02/czaszka-02", "czaszka-03/czaszka-03",
                                             "galka/galka-01", "dynia-01/dynia-01", "mozg-01/mozg-01", "mozg-02/mozg-02" })
                    Waypoint("Prefabs/waypoints/" + w + "Prefab");

                Candle("Prefabs/Candles/candleLight");
                for (int i = 0; i <= 4; i++) Candle("Prefabs/Candles/candles_" + i);

                Skeleton(Item<ChestScript>("Prefabs/Chest/chestPrefab"), false);
                foreach (string b in new[] { "bonusCzachaPrefab", "bonusHintPrefab", "bonusTimePrefab" })
                {
                    GameObject bonus = Reg("Prefabs/Chest/" + b);
                    bonus.AddComponent<SpriteRenderer>();
                    bonus.AddComponent<BonusScript>();
                }

                Reg("Prefabs/Hand/deadHandPrefab").AddComponent<SpriteRenderer>();
                GameObject firefly = Reg("Prefabs/teleports/swietlikPref");
                Skeleton(firefly);
                firefly.AddComponent<swietlikRandomizer>();
                GameObject eat = Reg("Prefabs/eatFX/eat");
                Skeleton(eat);
                eat.AddComponent<eatScript>();
                Reg("Prefabs/teleports/fxTeleport");
                GameObject teleport = Reg("Prefabs/teleports/teleportPref");
                teleport.AddComponent<SpriteRenderer>();
                SpriteObj("hole", teleport).AddComponent<holeColorize>();
                GameObject uwLight = Reg("Prefabs/underWaterPref");
                uwLight.AddComponent<SpriteRenderer>();
                uwLight.AddComponent<UnderWaterLight>();

                Item<KeyScript>("Prefabs/Doors/kluczPrefab").AddComponent<SpriteRenderer>().enabled = false;
                Skeleton(Item<DoorScript>("Prefabs/Doors/drzwiPrefab"), false);
                Skeleton(Item<spikesScript>("Prefabs/Items/Spikes/spikesPrefab"), false);
                Item<ButtonScript>("Prefabs/Items/Spikes/buttonPrefab").AddComponent<SpriteRenderer>().enabled = false;

                Reg("Prefabs/fogPrefab").AddComponent<SpriteRenderer>();
                GameObject hint = Reg("hintPrefab");
                hint.AddComponent<SpriteRenderer>();
                hint.AddComponent<HintScript>();
                Reg("TUTORIAL");
                GameObject glow = Reg("GUI_Activation_Glow");
                glow.AddComponent<SpriteRenderer>();
                glow.AddComponent<ActivationGlow>();

                for (int i = 1; i <= 18; i++)
                    Skeleton(Reg("NEW SNAKE/Body Spine/u-snake-" + i.ToString("00") + "/Spine GameObject (skeleton)"));

                GameObject star = Reg("FXPrefabs/pfx-pickupitem-001");
                Particles(star, false);
                star.AddComponent<PickupStarFX>();
                Reg("FXPrefabs/pfx-levelselect-001").AddComponent<ParticleSystem>();
                Particles(Reg("FXPrefabs/pfx-teleport-001"), true);

                Board();
                Snake();
                Icon();
                Tutorials();
            }
        }

        /// <summary>An asset object registered under its Resources path, named after the last part.</summary>
        static GameObject Reg(string path)
        {
            GameObject go = Obj(path.Substring(path.LastIndexOf('/') + 1));
            Resources.Register(path, go);
            return go;
        }

        /// <summary>A collectable: hidden renderer, Waypoint, a small trigger at the cell centre.</summary>
        static void Waypoint(string path)
        {
            GameObject go = Reg(path);
            go.tag = "Waypoint";
            Skeleton(go, false);
            go.AddComponent<Waypoint>();
            Circle(go, 20);
        }

        static void Candle(string path)
        {
            GameObject go = Reg(path);
            go.AddComponent<SpriteRenderer>();
            go.AddComponent<candleScript>();
            SpriteObj("flame", go).SetActive(false);
        }

        /// <summary>
        /// Key, door, button, spikes, chest: tagged Item, their script, child 0 the colour mark, and
        /// a small trigger so the head touches it only on entering its cell. The caller adds the renderer.
        /// </summary>
        static GameObject Item<T>(string path) where T : ItemScript
        {
            GameObject go = Reg(path);
            go.tag = "Item";
            SpriteObj("colour", go).AddComponent<keyColorize>();
            go.AddComponent<T>();
            Circle(go, 20);
            return go;
        }

        /// <summary>Child 0 with a particle system and its renderer.</summary>
        static void Particles(GameObject go, bool loop)
        {
            GameObject ps = Obj("particles", go);
            ps.AddComponent<ParticleSystem>().loop = loop;
            ps.AddComponent<MeshRenderer>();
        }

        /// <summary>BoardManager.slotPrefab: one board cell, a 128×128 trigger.</summary>
        static void Board()
        {
            slot = Obj("slot");
            slot.AddComponent<slot>();
            BoxCollider2D box = slot.AddComponent<BoxCollider2D>();
            box.isTrigger = true;
            box.size = new Vector2(128, 128);
        }

        /// <summary>
        /// SnakeManager's prefabs. The head's trigger (radius 40, cells are 128) stays inside its own
        /// slot while it rests at a cell centre, enters the next slot after 24 units of movement,
        /// and reaches an item's trigger (radius 20) at the next cell centre after 68 units.
        /// </summary>
        static void Snake()
        {
            head = Obj("Head", tag: "Head");
            MovingHead moving = head.AddComponent<MovingHead>();
            moving.switcher = head.AddComponent<HeadSwitcher>();
            moving.headMovingSpeed = 400;
            moving.rSpeed = 0.1f;
            Skeleton(head);
            Circle(head, 40);
            Rigidbody2D body = head.AddComponent<Rigidbody2D>();
            body.isKinematic = true;
            body.gravityScale = 0;
            SpriteObj("shadow", head);
            SpriteObj("head", head).AddComponent<headSortOnBridge>();

            headTile = Tile("head tile");
            headTile.AddComponent<HeadSwitcher>();
            headTile.AddComponent<Spine.Unity.SkeletonAnimation>();
            bodyTile = Tile("body tile");
            tailTile = Tile("tail tile");
            holeInTile = Tile("hole tile");
            bridgeTile = Tile("bridge tile");
        }

        static GameObject Tile(string name)
        {
            GameObject go = SpriteObj(name);
            go.AddComponent<TileMaskingScript>();
            return go;
        }

        /// <summary>Levels.iconPrefab: the button with its slot and padlock children, and its sub-prefabs.</summary>
        static void Icon()
        {
            levelIcon = Obj("Level icon");
            LevelIcon icon = levelIcon.AddComponent<LevelIcon>();
            levelIcon.AddComponent<Button>().interactable = false;   // unlock() enables it
            levelIcon.AddComponent<Image>();
            levelIcon.AddComponent<EventTrigger>();
            OnClick(levelIcon, icon, "selectLevel");
            OnSelect(levelIcon, icon);
            icon.slot = SpriteObj("slot", levelIcon);
            icon.padlock = SpriteObj("padlock", levelIcon);
            SeeThrough(SpriteObj("shackle", icon.padlock));

            icon.images = new List<GameObject>();
            for (int rate = 0; rate <= 3; rate++) icon.images.Add(SeeThrough(SpriteObj("rated " + rate)));
            icon.innerGlow = SpriteObj("inner glow");
            icon.text = Obj("number");
            icon.text.AddComponent<Text>();
            icon.padlockSpecial = SeeThrough(SpriteObj("special padlock"));
            icon.pumpkin = Obj("pumpkin");
            Skeleton(icon.pumpkin);
            SpriteObj("glow", Obj("bone", icon.pumpkin));
        }

        /// <summary>The icon's sprites start see-through ("every sprite begins transparent"): LevelIcon.show() fades them in.</summary>
        static GameObject SeeThrough(GameObject go)
        {
            go.GetComponent<SpriteRenderer>().color = GLOBAL.transparent;
            return go;
        }

        /// <summary>TutorialScript.tutorialsPref: one per tutorial level 0-2, texts and an animated hint.</summary>
        static void Tutorials()
        {
            string[] texts = { "Use the arrow keys to move the snake", "Eat everything on the board", "Press H to see a hint" };
            tutorials = new GameObject[texts.Length];
            for (int i = 0; i < texts.Length; i++)
            {
                tutorials[i] = Obj("Tutorial " + (i + 1));
                Label(texts[i], tutorials[i], "text");
                Skeleton(Obj("arrows", tutorials[i]));
            }
        }
    }
}
