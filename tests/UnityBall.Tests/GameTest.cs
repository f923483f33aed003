using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using Entity.Response;
using GameServer;
using LitJson;
using UnityBallHost;
using UnityEngine;
using Xunit;

// The game's and the engine stand-in's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UnityBall.Tests
{
    /// <summary>
    /// Each test: a fresh server stand-in on a free loopback port, a clean persistent-data folder, the game's static
    /// state reset, and the host pointed at them. Start() loads level 0 as the game starts.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly GameServerHost Server = new GameServerHost();
        protected readonly string Data = Path.Combine(Path.GetTempPath(), "unityball-test-" + Guid.NewGuid().ToString("N"));
        protected string Log = "";

        /// <summary>
        /// The server starts first because Host.Apply takes its URL. Reachability starts online,
        /// and offline tests switch it off themselves.
        /// </summary>
        protected GameTest()
        {
            Server.Start();
            PlayerLoop.Reset();
            ResetGameStatics();
            Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
            SystemInfo.deviceUniqueIdentifier = "test-device";
            Host.Apply(Server.Url, Data, null);
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            Server.Dispose();
            // DirectoryNotFoundException derives from IOException, so a folder that was never
            // created is ignored too. Any other IOException leaves the folder behind without
            // failing the test.
            try { Directory.Delete(Data, true); } catch (IOException) { }
        }

        /// <summary>Re-runs the game's static initialisers, as a fresh start of the game would have them.</summary>
        static void ResetGameStatics()
        {
            // Types whose names hold '<' and open generic types are skipped: the static fields of
            // an open generic type cannot be read or set.
            foreach (var type in typeof(BaseScript).Assembly.GetTypes().Where(t => !t.Name.Contains('<') && !t.ContainsGenericParameters))
            {
                // Mutable statics go back to their default first, so one the initialiser leaves
                // unassigned also starts clean. Const fields cannot be set, and readonly ones are
                // left for the re-run initialiser to assign.
                foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                    if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
                if (type.TypeInitializer != null) Rerun(type.TypeInitializer);
            }
        }

        // ConstructorInfo.Invoke does not run a type initializer again once it has run: call its code directly.
        static void Rerun(ConstructorInfo initializer)
        {
            // skipVisibility and the initialiser's own module let this method call the private
            // initialiser. It pushes the code address as a native int and calls it with no
            // arguments and no result.
            var method = new DynamicMethod("rerun", null, Type.EmptyTypes, initializer.Module, true);
            var il = method.GetILGenerator();
            il.Emit(OpCodes.Ldc_I8, (long)initializer.MethodHandle.GetFunctionPointer());
            il.Emit(OpCodes.Conv_I);
            il.EmitCalli(OpCodes.Calli, CallingConventions.Standard, null, Type.EmptyTypes, null);
            il.Emit(OpCodes.Ret);
            ((Action)method.CreateDelegate(typeof(Action)))();
        }

        /// <summary>Runs typed host commands; returns (and keeps in Log) what they printed.</summary>
        protected string Run(params string[] commands)
        {
            // Log keeps every command's output for the whole test, so later checks also see what
            // earlier commands printed.
            string printed = string.Concat(commands.Select(Host.Execute));
            Log += printed;
            return printed;
        }

        protected static T Script<T>() where T : Component => Host.Script<T>();

        /// <summary>The text of the message box on screen, or null when none is shown.</summary>
        protected static string MessageShown => Script<ShowMessage>() is ShowMessage box && box && box.gameObject.activeInHierarchy ? box.lblMessage.text : null;

        protected GetTourInfoResponseList SavedTour => JsonMapper.ToObject<GetTourInfoResponseList>(DataFile("UserTourConfig.json"));

        protected string DataFile(string name) => File.ReadAllText(Path.Combine(Data, name));

        /// <summary>Starts the game at level 0 and logs in (a new device registers), ending in the lobby.</summary>
        protected void Login()
        {
            Host.Start();
            Run("call LoginView.OnLoginClick", "wait 1");
            Assert.Equal(1, Application.loadedLevel);
        }

        /// <summary>
        /// Single throws unless exactly one user is registered, so a second registration fails any
        /// test that reads Me.
        /// </summary>
        protected User Me => Server.State.Users.Single();
    }
}
