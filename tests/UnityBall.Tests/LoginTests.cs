/*
 * Checks the game's start against a test server: a new device registering, a returning player
 * matched to an existing server user and User.xml, an offline start, and the asset-bundle download
 * on a first start compared with a start whose files are already current. Each test prepares
 * Server.State or files in Data before the host starts. It then asserts on the files written, the
 * singleton models and the views found through Script.
 */
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using UnityBallHost;
using UnityEngine;
using Xunit;

namespace UnityBall.Tests
{
    public class LoginTests : GameTest
    {
        /// <summary>
        /// The three game-menu bundles are compared byte for byte with the server's copies after a
        /// first start. The up-to-date test seeds them into Data with version 1 each.
        /// </summary>
        static readonly string[] GameMenuFiles = { "GameMenuLight.assetbundle", "GameMenuRoot.assetbundle", "GameMenuScene.assetbundle" };

        [Fact]
        public void NewDeviceRegistersLogsInAndOpensTheLobby()
        {
            Login();
            Assert.Equal("test-deviceunity2", Me.Account);
            // Login leaves both the player configuration and the user record on disk.
            Assert.True(File.Exists(Path.Combine(Data, "PlayerInfoConfig.json")));
            Assert.True(File.Exists(Path.Combine(Data, "User.xml")));
            // A new account starts with 1000 coins, the base the match and tour tests count their
            // coins from.
            Assert.Equal(1000, PlayerInfoModel.getInstance().getMyCoin());
        }

        [Fact]
        public void ReturningPlayerIsKnownByTheServerAndByTheUserRecord()
        {
            // The server already holds this account with 2500 coins and eight balls, only the
            // first with status 1.
            var known = new User { Account = "test-deviceunity2", Password = "123456", Name = "老王", Coin = 2500 };
            for (int i = 1; i <= 8; i++) known.Balls.Add(new Ball { BallId = i, Status = i == 1 ? 1 : 0 });
            Server.State.Users.Add(known);
            // A local user record already carries the name and Tourist 1, so the client has a
            // known player before login.
            File.WriteAllText(Path.Combine(Data, "User.xml"), "<data><user><PlayerName>老王</PlayerName><Tourist>1</Tourist>"
                + "<isLocalPlayerInfoFile /><isLocalUserTourFile /><isLocalStrengthLeftTime /><isLeftTime /></user></data>");

            Login();

            // One user still means login reused the existing account instead of registering a
            // second.
            Assert.Single(Server.State.Users);
            // The coin count comes from the server's user, not from the 1000 a new account gets.
            Assert.Equal(2500, PlayerInfoModel.getInstance().getMyCoin());
            Assert.Equal("1", LoginHandlerModel.getInstance().getTouristId());
            Assert.Equal("老王", Script<PlayerInfoView>().playerName.text);
            // The name-entry section stays hidden because a name is already set.
            Assert.False(Script<PlayerInfoView>().playerNameSect.activeSelf);
        }

        [Fact]
        public void OfflineLoginGoesStraightToTheLobby()
        {
            // Reachability is set before the host starts, so the login click already sees no
            // network.
            Application.internetReachability = NetworkReachability.NotReachable;
            Host.Start();
            Run("call LoginView.OnLoginClick");
            Assert.Equal(1, Application.loadedLevel);
            // The server never heard of the player, yet level 1 was loaded.
            Assert.Empty(Server.State.Users);
            Assert.Null(GameObject.Find("LoadGame(Clone)"));   // the lobby's ball request fails as a network failure
            Assert.Equal("网络连接失败", MessageShown);
        }

        [Fact]
        public void FirstStartDownloadsTheLoginViewAndListsEveryAssetToDownload()
        {
            Host.Start();
            Run("wait 1");
            // Within the first second the login view bundle is fetched and matches the server's
            // copy exactly.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Server.AssetsFolder, "LoginView.assetbundle")), File.ReadAllBytes(Path.Combine(Data, "LoginView.assetbundle")));
            Assert.Equal(3, XMlVersionsConfigList.Instance.NeedDownloadList.Count);
            // The download list keys carry the "Assets/" prefix, while ZipConfigList.json holds
            // the bare file name.
            Assert.Contains("Assets/GameMenuRoot.assetbundle", XMlVersionsConfigList.Instance.NeedDownloadList.Keys);
            Assert.Contains("GameMenuRoot.assetbundle", DataFile("ZipConfigList.json"));
            // The three downloads go on after the one-second wait, so the test spins for up to 10
            // s until all three end flags are set.
            Assert.True(SpinWait.SpinUntil(() => ConfigHelper.File1IsEnd && ConfigHelper.File2IsEnd && ConfigHelper.File3IsEnd, 10000));
            foreach (string file in GameMenuFiles)
                Assert.Equal(File.ReadAllBytes(Path.Combine(Server.AssetsFolder, file)), File.ReadAllBytes(Path.Combine(Data, file)));
        }

        [Fact]
        public void UpToDateGameMenuFilesNeedNoDownload()
        {
            foreach (string file in GameMenuFiles.Append("LoginView.assetbundle"))
                File.Copy(Path.Combine(Server.AssetsFolder, file), Path.Combine(Data, file));
            // Writes a list like [{"FileName":"GameMenuLight.assetbundle","Versions":1},...], one
            // entry for each game-menu bundle.
            File.WriteAllText(Path.Combine(Data, "ZipConfigList.json"),
                "[" + string.Join(",", GameMenuFiles.Select(f => "{\"FileName\":\"" + f + "\",\"Versions\":1}")) + "]");

            Host.Start();
            Run("wait 1");

            Assert.Empty(XMlVersionsConfigList.Instance.NeedDownloadList);
            // With nothing to fetch, all three end flags are already set after a single second.
            Assert.True(ConfigHelper.File1IsEnd && ConfigHelper.File2IsEnd && ConfigHelper.File3IsEnd);
        }
    }
}
