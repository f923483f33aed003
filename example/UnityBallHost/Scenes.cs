// The game's three scenes (login, lobby, match) and its prefabs, built in code as Unity would load them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityBallHost
{
    /// <summary>
    /// All state is static: between Load calls only the ConfigHelper prefabs and the cached ball
    /// prefabs survive, while each call builds a fresh UI Root with its own links and made lists.
    /// </summary>
    public static class Scenes
    {
        // How many objects the scripts' arrays and lists need (the highest index they use, plus one).
        static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
            { { "textList", 14 }, { "getButtons", 6 }, { "balls", 8 }, { "objBallPosList", 12 } };

        /// <summary>
        /// Cache for BallPrefabs, filled on the first match load and reused while its first prefab
        /// still exists.
        /// </summary>
        static GameObject[] ballPrefabs;

        /// <summary>The level loader (PlayerLoop.LevelLoader): creates the scene's objects; they wake when it returns.</summary>
        public static void Load(int level)
        {
            // Only the first load, or a later one after the message box prefab was destroyed
            // (Unity's null test), makes the MessageBox and LoadGame prefabs.
            if (!ConfigHelper._messageBoxPre)
            {
                var box = new GameObject("MessageBox");
                // Links are empty here, so each null GameObject or Component field of ShowMessage
                // gets a child object of its own name, and a field named Ui stays null.
                Fill(box.AddComponent<ShowMessage>(), new Dictionary<string, GameObject>());
                PlayerLoop.MakePrefab(box);
                ConfigHelper._messageBoxPre = box;
                ConfigHelper._loadGame = new GameObject("LoadGame");
                PlayerLoop.MakePrefab(ConfigHelper._loadGame);
            }
            var root = new GameObject("UI Root");
            // Fields that must point at another script's object (any script, by field name).
            var links = new Dictionary<string, GameObject> { ["Ui"] = root };
            // Holds every object made through Add, plus the match camera; only these get their
            // scripts' fields filled after the switch.
            var made = new List<GameObject>();
            // Activity is set before the scripts are added, so in Unity an inactive object's
            // scripts don't wake until it is activated. When script is null a name must be passed,
            // since script.Name would throw.
            GameObject Add(Type script, bool active = false, string name = null, params Type[] more)
            {
                var go = new GameObject(name ?? script.Name);
                go.transform.parent = root.transform;
                go.SetActive(active);
                if (script != null) go.AddComponent(script);
                foreach (var t in more) go.AddComponent(t);
                made.Add(go);
                return go;
            }
            Add(typeof(RecvAndroidMessage), true);   // receives the billing SDK's messages (UnitySendMessage)
            // A level other than 0, 1 or 2 gets only the root and RecvAndroidMessage.
            switch (level)
            {
                case 0:
                    Add(typeof(XMLRAndW), true);
                    Add(typeof(LoginView), true);
                    break;
                case 1:
                    MainCamera();
                    // These are loose objects, not under root and not in made, so Fill never
                    // touches them.
                    foreach (var n in new[] { "Particle System", "Particle System1", "Plane001" }) new GameObject(n);
                    var tween = typeof(TweenScale);
                    // Each lobby view also gets a TweenScale and is stored under the field name
                    // other scripts use for it; only the player and match views start active.
                    links["player"] = Add(typeof(PlayerInfoView), true, null, tween);
                    links["matchWidget"] = Add(typeof(TwoMatchView), true, null, tween);
                    links["rankWidget"] = Add(typeof(ArenaView), false, null, tween);
                    links["competitionWidget"] = Add(typeof(CompetitionView), false, null, tween);
                    links["ballWidget"] = Add(typeof(BasketballInfoView), false, null, tween);
                    links["shopWidget"] = links["shopView"] = Add(typeof(ShopView), false, null, tween);
                    links["tourWidget"] = Add(typeof(TourGameView), false, null, tween);
                    links["match"] = Add(typeof(TourDetialView), false, null, tween);
                    links["setingWidget"] = Add(typeof(SettingView), false, null, tween);
                    links["zhanghao"] = Add(typeof(CommonView), false, null, tween);
                    links["ladderRewardUI"] = Add(typeof(LadderRewardView), false, null, tween);
                    links["activityView"] = Add(null, false, "activityView");
                    break;
                case 2:
                    var cam = MainCamera().gameObject;
                    cam.AddComponent<FollowCamera>();
                    // Added to made so FollowCamera's fields get filled; the lobby's camera
                    // carries no game script and is left out.
                    made.Add(cam);
                    new GameObject("qw").AddComponent<Animation>();
                    var balls = BallPrefabs();
                    for (int i = 1; i <= 8; i++)
                    {
                        // Links point at the prefabs themselves: i = 1 maps clone1 and ball1 to
                        // balls[0] and cloneAi1 and enemy1 to balls[8]; i = 8 maps them to
                        // balls[7] and balls[15].
                        links["clone" + i] = links["ball" + i] = balls[i - 1];
                        links["cloneAi" + i] = links["enemy" + i] = balls[i + 7];
                    }
                    Add(typeof(LoadBall), true);
                    Add(typeof(MainGame), true);
                    Add(typeof(NetSound), true);
                    Add(typeof(OnRequestball), true);
                    Add(typeof(BallSound), true, null, typeof(AudioSource));
                    break;
            }
            foreach (var go in made)
                foreach (var s in go.GetComponents<MonoBehaviour>())
                    if (s.GetType().Assembly == typeof(BaseScript).Assembly) Fill(s, links);
            if (level == 1)
            {
                // the tour map's scroll view is dragged by its bar; its continents scroll 8 along x
                var tour = links["tourWidget"].GetComponent<TourGameView>();
                // This comes after Fill, so scrollView and barsp, if they were null, are the child
                // objects Fill just made.
                tour.scrollView.horizontalScrollBar = tour.barsp;
                tour.scrollView.scrollDistance = 8f;
            }
        }

        static Camera MainCamera()
        {
            var cam = new GameObject("Main Camera");
            cam.AddComponent<AudioSource>();
            return cam.AddComponent<Camera>();
        }

        // The ball prefabs MainGame and LoadBall instantiate: 8 of the player's, 8 of the opponent's.
        static GameObject[] BallPrefabs()
        {
            // A destroyed first prefab tests false here, and the whole set of 16 is rebuilt.
            if (ballPrefabs != null && ballPrefabs[0]) return ballPrefabs;
            ballPrefabs = new GameObject[16];
            for (int i = 0; i < 16; i++)
            {
                // i = 0..7 gives ball1..ball8 tagged Player, and i = 8..15 gives enemy1..enemy8
                // tagged Enemy.
                var ball = new GameObject(i < 8 ? "ball" + (i + 1) : "enemy" + (i - 7));
                ball.tag = i < 8 ? "Player" : "Enemy";
                ball.AddComponent<Rigidbody>();
                foreach (var n in new[] { "Particle System 2", "Particle System 3" })
                {
                    var p = new GameObject(n);
                    p.AddComponent<ParticleSystem>();
                    p.transform.parent = ball.transform;
                }
                PlayerLoop.MakePrefab(ball);
                ballPrefabs[i] = ball;
            }
            return ballPrefabs;
        }

        /// <summary>
        /// Fills the script's null public GameObject/Component fields: from links by field name, else with a child
        /// object named after the field (arrays and lists with Sizes[field] children).
        /// </summary>
        static void Fill(MonoBehaviour script, Dictionary<string, GameObject> links)
        {
            foreach (var f in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                var value = f.GetValue(script);
                // Fields already set are kept, except empty lists and zero-length arrays, which
                // are refilled; value-type fields are never null and so are always kept.
                if (value != null && !(value is IList l && l.Count == 0)) continue;
                Type t = f.FieldType, item = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
                // A link wins over everything else: a GameObject field gets the linked object, and
                // any other type gets that object's component of the type, or null if it has none.
                if (links.TryGetValue(f.Name, out var target))
                    f.SetValue(script, t == typeof(GameObject) ? target : target.GetComponent(t));
                else if (item == null && IsPart(t) && f.Name != "Ui")
                    f.SetValue(script, Child(script, f.Name, t));
                else if (item != null && IsPart(item))
                {
                    // The count comes from Sizes, else 0: balls gets 8 children named
                    // balls0..balls7, and a field not in Sizes gets an empty array or list.
                    int n = Sizes.TryGetValue(f.Name, out var size) ? size : 0;
                    var list = t.IsArray ? (IList)Array.CreateInstance(item, n) : (IList)Activator.CreateInstance(t);
                    for (int i = 0; i < n; i++)
                        if (t.IsArray) list[i] = Child(script, f.Name + i, item); else list.Add(Child(script, f.Name + i, item));
                    f.SetValue(script, list);
                }
            }
        }

        static bool IsPart(Type t) => t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);

        static object Child(Component parent, string name, Type t)
        {
            var go = new GameObject(name);
            go.transform.parent = parent.transform;
            if (t == typeof(GameObject)) return go;
            // A Transform field gets the new object's own transform, because every GameObject
            // already has one and another can't be added.
            return t == typeof(Transform) ? go.transform : go.AddComponent(t);
        }
    }
}
