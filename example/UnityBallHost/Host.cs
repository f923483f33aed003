// The Unity host's part: settings, the level loader, and the typed commands (each followed by frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityBallHost
{
    /// <summary>
    /// Host is driven in a fixed order: Apply sets paths and the server URL, Start installs the
    /// level loader and loads level 0, then each Execute call runs one command line. Every command
    /// except level, show, quit and unknown words ends by running frames through PlayerLoop, so a
    /// command's effects and the scripts' reactions show up in the text Execute returns.
    /// </summary>
    public static class Host
    {
        /// <summary>
        /// DeclaredOnly makes each lookup see only the members a type declares itself, private and
        /// static ones included; the loops in Call, Member and Convert walk BaseType to reach
        /// base-class members, including private ones that a single lookup on the derived type
        /// would not return.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        /// <summary>Frames run after each command (and after Start).</summary>
        public static int Frames = 5;

        /// <summary>Settings, applied before any game class is touched (null keeps the stand-in's default path).</summary>
        public static void Apply(string serverUrl, string persistentPath, string assetsPath)
        {
            // A null or empty argument leaves Application's path as it was; the directory is
            // created before the path is handed over, so it exists when the scripts first use it.
            if (!string.IsNullOrEmpty(persistentPath))
            {
                Directory.CreateDirectory(persistentPath);
                Application.persistentDataPath = persistentPath;
            }
            if (!string.IsNullOrEmpty(assetsPath))
            {
                Application.dataPath = assetsPath;
                // StreamingAssets is joined with a forward slash, so "/game/Data" gives
                // "/game/Data/StreamingAssets".
                Application.streamingAssetsPath = assetsPath + "/StreamingAssets";
            }
            // ConfigHelper copies Application's paths when first touched (now); set again for a later Apply.
            ConfigHelper.WWWGetPath = (string.IsNullOrEmpty(serverUrl) ? "http://127.0.0.1:8022/" : serverUrl).TrimEnd('/') + "/";
            // These are read back from Application after the two ifs above, so an empty argument
            // leaves ConfigHelper with whatever Application already held.
            ConfigHelper._xmlPath = ConfigHelper.TxtSavePath1 = Application.persistentDataPath;
            // This path is joined with a backslash and ends in one, unlike PathURL below, which
            // uses a forward slash.
            ConfigHelper.XMlSavePath = Application.persistentDataPath + @"\XML\";
            ConfigHelper.TxtSavePath = Application.streamingAssetsPath;
            ConfigHelper.PathURL = Application.persistentDataPath + "/";   // where the downloaded asset bundles are kept
        }

        /// <summary>Registers the scenes, loads level 0 and runs the first frames.</summary>
        public static void Start()
        {
            // The loader is assigned first because the LoadLevel call below is the first level
            // load.
            PlayerLoop.LevelLoader = Scenes.Load;
            Application.LoadLevel(0);
            // Going through RunFrames means an exception thrown by a script during these frames is
            // printed as "error in a frame: ..." and does not end Start.
            RunFrames(() => PlayerLoop.RunFrames(Frames));
        }

        /// <summary>The scene's live script of that type (an active one if any), or null.</summary>
        public static T Script<T>() where T : Component => (T)Script(typeof(T));

        /// <summary>
        /// FindObjectsOfTypeAll also returns inactive objects; Where(c =&gt; c) uses Unity's bool
        /// operator to drop destroyed ones. If one instance is inactive and another active, the
        /// active one is returned; if only inactive ones exist, the first of them is returned; with
        /// none, the result is null.
        /// </summary>
        public static Component Script(Type type)
        {
            var live = Resources.FindObjectsOfTypeAll(type).OfType<Component>().Where(c => c).ToList();
            return live.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? live.FirstOrDefault();
        }

        /// <summary>Runs one command line and its frames; returns what was printed meanwhile (standard output and error).</summary>
        public static string Execute(string line)
        {
            // Both writers are saved and restored in finally, so the real console comes back even
            // when Run throws. Everything printed during the command, including its frames, ends
            // up in one string.
            TextWriter console = Console.Out, errors = Console.Error;
            var output = new StringWriter();
            Console.SetOut(output);
            Console.SetError(output);   // the stand-in logs the scripts' exceptions there
            // Errors from Run itself, such as a bad argument or "no live ...", get the "error: "
            // prefix. Errors thrown during frames are caught inside RunFrames and printed there
            // instead.
            try { Run(line.Trim()); }
            catch (Exception e) { Console.WriteLine("error: " + Describe(e)); }
            finally { Console.SetOut(console); Console.SetError(errors); }
            return output.ToString();
        }

        static void Run(string line)
        {
            // A null separator array splits on any whitespace, and RemoveEmptyEntries folds runs
            // of it, so "touch  1 2" gives three words.
            var words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines starting with # print nothing.
            if (words.Length == 0 || words[0].StartsWith("#")) return;
            // Every argument gets a numeric reading, and a word that does not parse reads as 0:
            // "touch 10 20 a 40" gives [10, 20, 0, 40]. The invariant culture makes "1.5" parse
            // the same on every machine.
            float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out var x) ? x : 0f).ToArray();
            switch (words[0])
            {
                // If no target follows, words[1] throws and Execute reports the exception as an
                // error line.
                case "call": Call(words[1], words.Skip(2).ToArray()); break;
                // The text is everything after the path in the trimmed line, inner spacing kept:
                // "set Foo.label hello  world" assigns "hello  world".
                case "set": Set(words[1], line.Substring(line.IndexOf(words[1]) + words[1].Length).Trim()); break;
                case "touch":
                    // Only the first four numbers are used; extra ones are ignored.
                    if (n.Length < 4) throw new Exception("touch x0 y0 x1 y1");
                    // One frame sees a Began touch at (x0, y0), the next sees an Ended touch at
                    // (x1, y1), and then Frames more frames run.
                    RunFrames(() =>
                    {
                        Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(n[0], n[1]) } };
                        PlayerLoop.RunFrame();
                        Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = new Vector2(n[2], n[3]) } };
                        PlayerLoop.RunFrame();
                        PlayerLoop.RunFrames(Frames);
                    });
                    break;
                // With no number, n is empty and FirstOrDefault gives 0 seconds.
                case "wait": RunFrames(() => PlayerLoop.RunSeconds(n.FirstOrDefault())); break;
                case "show": Show(TypeOf(words[1])); break;
                case "level": Console.WriteLine(Application.loadedLevel); break;
                // quit does nothing here; Program's loop stops on that line before it reaches
                // Execute.
                case "quit": break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }

        // call <Script>.<method> [arg ...]: delivered in a frame's Update, as NGUI delivers clicks, so that a level
        // the method loads is loaded at the end of that frame.
        static void Call(string target, string[] args)
        {
            // A target without a dot makes IndexOf return -1, and Substring then throws, which is
            // reported as an error.
            int dot = target.IndexOf('.');
            var type = TypeOf(target.Substring(0, dot));
            string name = target.Substring(dot + 1);
            var methods = new List<MethodInfo>();
            // Each class's own methods are collected before its base's, so when an override and a
            // base method both fit, the FirstOrDefault calls below take the most derived one.
            for (var t = type; t != null; t = t.BaseType) methods.AddRange(t.GetMethods(All).Where(m => m.Name == name));
            // An exact parameter count is preferred; otherwise a method whose extra parameters are
            // all optional is taken. For "call Ball.Kick 3" and Kick(float power, bool spin =
            // false), the second rule matches and spin gets its DefaultValue below.
            var method = methods.FirstOrDefault(m => m.GetParameters().Length == args.Length)
                ?? methods.FirstOrDefault(m => m.GetParameters().Length > args.Length && m.GetParameters().Skip(args.Length).All(p => p.IsOptional))
                ?? throw new Exception("no method " + target + " taking " + args.Length + " argument(s)");
            // The live script is needed only for instance methods; for a static method a missing
            // script is allowed.
            var script = Script(type);
            if (!method.IsStatic && !script) throw new Exception("no live " + type.Name);
            // The GameObjects that Convert creates for arguments are collected here and destroyed
            // once the frames have run.
            var made = new List<GameObject>();
            var ps = method.GetParameters();
            var values = ps.Select((p, i) => i < args.Length ? Convert(args[i], p.ParameterType, made) : p.DefaultValue).ToArray();
            // The call is not made here: it is handed to a new HostInput, whose Update runs it
            // during the next frame.
            var input = new GameObject("host input").AddComponent<HostInput>();
            input.Act = () =>
            {
                var result = method.Invoke(method.IsStatic ? null : script, values);
                // A method that returns IEnumerator is started as a coroutine on the script
                // instead of being printed. Other non-void results print as "= " followed by
                // Format's text, so a method returning 3 prints "= 3".
                if (result is IEnumerator routine) ((MonoBehaviour)script).StartCoroutine(routine);
                else if (method.ReturnType != typeof(void)) Console.WriteLine("= " + Format(result));
            };
            // At least one frame runs even when Frames is 0 or negative, because the call only
            // happens inside Update.
            RunFrames(() => PlayerLoop.RunFrames(Math.Max(1, Frames)));
            // The `if (go)` check skips objects the called code has already destroyed.
            foreach (var go in made) if (go) Object.Destroy(go);
            if (input) Object.Destroy(input.gameObject);
        }

        // set <Script>.<field>[.<member>...] <text>
        static void Set(string path, string text)
        {
            // For "Player.pos.x", names[0] picks the script, the middle names ("pos") are walked,
            // and the last name ("x") is assigned.
            var names = path.Split('.');
            object obj = Script(TypeOf(names[0])) ?? throw new Exception("no live " + names[0]);
            var owners = new Stack<(object, MemberInfo)>();   // the path walked, to write a changed struct back into its owner
            for (int i = 1; i < names.Length - 1; i++)
            {
                // With "Player.pos.x", this pushes (script, pos) and obj becomes a boxed copy of
                // the Vector3 in pos; the line below then finds x on Vector3.
                var m = Member(obj.GetType(), names[i]);
                owners.Push((obj, m));
                obj = Value(obj, m);
            }
            var member = Member(obj.GetType(), names[names.Length - 1]);
            var type = member is FieldInfo f ? f.FieldType : ((PropertyInfo)member).PropertyType;
            // Assigning through reflection to a boxed struct changes the box, not the field it was
            // read from.
            Assign(obj, member, Convert(text, type, new List<GameObject>()));
            // The changed box is written back step by step, and the loop stops at the first
            // reference-type object, since changing that in place already reaches everything above
            // it. For Player.pos.x, the Vector3 is assigned back to pos and the loop ends at the
            // script.
            while (owners.Count > 0 && obj.GetType().IsValueType)
            {
                var (owner, m) = owners.Pop();
                Assign(owner, m, obj);
                obj = owner;
            }
            RunFrames(() => PlayerLoop.RunFrames(Frames));
        }

        static void Show(Type type)
        {
            var script = Script(type);
            if (!script) throw new Exception("no live " + type.Name);
            Console.WriteLine(type.Name + (script.gameObject.activeInHierarchy ? " [active]" : " [inactive]"));
            // Only public instance fields are listed, inherited ones included; properties and
            // non-public fields are not shown.
            foreach (var f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
                Console.WriteLine("  " + f.Name + " = " + Format(f.GetValue(script)));
        }

        /// <summary>
        /// Assembly.GetType needs the namespace-qualified name, so a script in a namespace must be
        /// typed with it. The first of the three assemblies that knows the name is used.
        /// </summary>
        static Type TypeOf(string name) =>
            new[] { typeof(BaseScript), typeof(UILabel), typeof(GameObject) }.Select(t => t.Assembly.GetType(name)).FirstOrDefault(t => t != null)
            ?? throw new Exception("no script " + name);

        /// <summary>
        /// At each level a field is tried before a property, and the most derived class is checked
        /// first, so a derived member hides a base member with the same name.
        /// </summary>
        static MemberInfo Member(Type type, string name)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var m = (MemberInfo)t.GetField(name, All) ?? t.GetProperty(name, All);
                if (m != null) return m;
            }
            throw new Exception("no member " + name + " in " + type.Name);
        }

        static object Value(object obj, MemberInfo m) => m is FieldInfo f ? f.GetValue(obj) : ((PropertyInfo)m).GetValue(obj);

        static void Assign(object obj, MemberInfo m, object value)
        {
            if (m is FieldInfo f) f.SetValue(obj, value); else ((PropertyInfo)m).SetValue(obj, value);
        }

        // A typed argument: a number or text, or an object named and tagged by it (GameObject, Component, Collision).
        static object Convert(string text, Type type, List<GameObject> made)
        {
            // The order matters. Text stays text; enums parse case-insensitively and also accept
            // their numbers; primitives go through ChangeType with the invariant culture, so "1.5"
            // becomes a float and "true" becomes a bool.
            if (type == typeof(string) || type == typeof(object)) return text;
            if (type.IsEnum) return Enum.Parse(type, text, true);
            if (type == typeof(Guid)) return Guid.Parse(text);
            if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            // Any other type gets a new GameObject named and tagged with the text, recorded in
            // made so the caller can destroy it.
            var go = new GameObject(text);
            go.tag = text;
            made.Add(go);
            if (type == typeof(GameObject)) return go;
            if (type == typeof(Transform)) return go.transform;
            // Component types are added to the new object; Transform is taken from it, since every
            // GameObject already has one.
            if (typeof(Component).IsAssignableFrom(type)) return go.AddComponent(type);
            // Other types, such as Collision, are built even through a non-public constructor, and
            // every instance field of type GameObject, inherited ones included, is set to the new
            // object.
            var obj = Activator.CreateInstance(type, true);
            for (var t = type; t != null; t = t.BaseType)
                foreach (var f in t.GetFields(All).Where(f => f.FieldType == typeof(GameObject) && !f.IsStatic)) f.SetValue(obj, go);
            return obj;
        }

        static string Format(object value)
        {
            // Unity objects are checked first because a destroyed object is not null in C# yet !o
            // is true for it; it prints as "null". A GameObject prints its name and whether it is
            // active.
            if (value is Object o) return !o ? "null" : o is GameObject g ? g.name + (g.activeSelf ? " [active]" : " [inactive]") : o.ToString();
            if (value == null || value is string) return (string)value ?? "null";
            // This comes after the string check because a string is also IEnumerable; elements are
            // formatted recursively, so an int[] {1, 2} gives "[1, 2]".
            if (value is IEnumerable e) return "[" + string.Join(", ", e.Cast<object>().Select(Format)) + "]";
            return System.Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Catching here lets the caller carry on after a failing frame, so Call still destroys its
        /// argument objects and its HostInput.
        /// </summary>
        static void RunFrames(Action frames)
        {
            try { frames(); }
            catch (Exception e) { Console.WriteLine("error in a frame: " + Describe(e)); }
        }

        internal static string Describe(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            if (e.GetType() == typeof(Exception)) return e.Message;   // the host's own (bad command)
            // At most three non-blank stack lines are kept, trimmed, and joined with " | " after
            // the type name and message.
            var at = (e.StackTrace ?? "").Split('\n').Select(s => s.Trim()).Where(s => s.Length > 0).Take(3);
            return e.GetType().Name + ": " + e.Message + " " + string.Join(" | ", at);
        }
    }

    // Delivers a call during a frame's Update.
    class HostInput : MonoBehaviour
    {
        public Action Act;

        void Update()
        {
            // Act is cleared before it is invoked, so the call runs in one frame only, even though
            // Update runs every frame until the object is destroyed and even if the call throws.
            var act = Act;
            Act = null;
            // Exceptions are printed here inside the frame, so they never reach the RunFrames that
            // Call wraps around the frames.
            try { act?.Invoke(); }
            catch (Exception e) { Console.WriteLine("error: " + Host.Describe(e)); }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            string Setting(string flag, string env)
            {
                int i = Array.IndexOf(args, flag);
                return i >= 0 && i + 1 < args.Length ? args[i + 1] : Environment.GetEnvironmentVariable(env);
            }
            Host.Apply(Setting("--server", "UNITYBALL_SERVER"), Setting("--data", "UNITYBALL_PERSISTENT_DATA_PATH"),
                Setting("--assets", "UNITYBALL_DATA_PATH"));
            // Apply has run first, so ConfigHelper already holds the paths and server URL when
            // level 0 loads.
            Host.Start();
            string line;
            // Input ends at end of stream or at a line that is "quit" after trimming.
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                // With redirected input the command is echoed with "> ", so a transcript shows
                // each command above its output.
                if (Console.IsInputRedirected) Console.WriteLine("> " + line);
                Console.Write(Host.Execute(line));
            }
        }
    }
}
