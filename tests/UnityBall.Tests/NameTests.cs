/*
 * Checks player names: the name generator's console output, a random name drawn from
 * NameLibrary.json, setting a name online and offline, and refusing a banned word. The naming
 * tests act on PlayerInfoView through Run and then compare the view, the server user and User.xml.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    public class NameTests : GameTest
    {
        [Fact]
        public void NameGeneratorPrintsOneHundredMaleAndOneHundredFemaleNames()
        {
            // Reflection finds the non-public static Main of NameGenerator.Program in the same
            // assembly as BaseScript.
            var main = typeof(BaseScript).Assembly.GetType("NameGenerator.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            var console = Console.Out;
            var output = new StringWriter();
            // Console output is captured in a StringWriter; the finally block puts the console
            // back even if Main throws.
            Console.SetOut(output);
            try { main.Invoke(null, new object[] { new string[0] }); }
            finally { Console.SetOut(console); }

            // Splitting on the two headers gives three parts: any text before the first header,
            // the male names and the female names.
            string[] parts = output.ToString().Split(new[] { "100个男性名字", "100个女性名字" }, StringSplitOptions.None);
            Assert.Equal(3, parts.Length);
            foreach (string names in parts.Skip(1))
            {
                // Names are split on tabs and line breaks; RemoveEmptyEntries drops the blanks
                // that a \r\n pair or a trailing break leaves.
                var list = names.Split(new[] { '\t', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(100, list.Length);
                Assert.All(list, n => Assert.InRange(n.Length, 2, 4));
            }
        }

        [Fact]
        public void RandomNameComesFromTheNameLibraryWhileNoNameIsSet()
        {
            Login();
            // A random pick fills both the input field and the name label with a library name.
            Run("call PlayerInfoView.onShowNameCliack");
            var names = LibraryNames();
            Assert.Contains(Script<PlayerInfoView>().playerNameSectName.value, names);
            Assert.Contains(Script<PlayerInfoView>().playerName.text, names);
        }

        [Fact]
        public void SettingANameSendsItShowsItAndRecordsIt()
        {
            Login();
            // The name is typed into the input, sent, and the 1 s wait lets the server's reply
            // arrive.
            Run("set PlayerInfoView.playerNameSectName.value 小明", "call PlayerInfoView.onReqNameClick", "wait 1");
            var view = Script<PlayerInfoView>();
            Assert.Equal("小明", Me.Name);
            Assert.Equal("小明", view.playerName.text);
            Assert.False(view.playerNameSect.activeSelf);
            var user = XDocument.Load(Path.Combine(Data, "User.xml")).Root.Element("user");
            Assert.Equal("小明", user.Element("PlayerName").Value);
            // Setting a name keeps the Tourist value at 1 in the user record.
            Assert.Equal("1", user.Element("Tourist").Value);
        }

        [Fact]
        public void ANameSetOfflineIsRecordedInTheModelAsInUserXml()
        {
            Login();
            // The network is lost only after login, so only the name request runs offline.
            Application.internetReachability = NetworkReachability.NotReachable;
            Run("set PlayerInfoView.playerNameSectName.value 小明", "call PlayerInfoView.onReqNameClick", "wait 1");
            Assert.Equal("1", XDocument.Load(Path.Combine(Data, "User.xml")).Root.Element("user").Element("Tourist").Value);
            // The model's tourist id agrees with the value written to User.xml.
            Assert.Equal("1", LoginHandlerModel.getInstance().getTouristId());
        }

        [Fact]
        public void ANameWithABannedWordIsRefused()
        {
            Login();
            Run("set PlayerInfoView.playerNameSectName.value 我是法轮功", "call PlayerInfoView.onReqNameClick", "wait 1");
            Assert.Equal("名称存在特殊字符，请重新输入", Script<ShowMessage>().lblMessage.text);
            // The server user's name stays empty, and the name section stays open for another try.
            Assert.Equal("", Me.Name);
            Assert.True(Script<PlayerInfoView>().playerNameSect.activeSelf);
        }

        /// <summary>
        /// Builds every prefix and suffix pair from the library; for example, 3 prefixes and 4
        /// suffixes give 12 names.
        /// </summary>
        static string[] LibraryNames()
        {
            var library = JsonDocument.Parse(File.ReadAllText(Path.Combine(Application.dataPath, "Resources", "NameLibrary.json"))).RootElement;
            string[] Names(string part) => library.GetProperty(part).EnumerateArray().Select(e => e.GetProperty("Name").GetString()).ToArray();
            return Names("Prefix").SelectMany(p => Names("Suffix").Select(s => p + s)).ToArray();
        }
    }
}
