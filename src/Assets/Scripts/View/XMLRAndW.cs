/*
 * Startup component that sets up the login screen and keeps a small local user file. Awake
 * registers the instance, creates User.xml with a fixed schema if it is missing, and stores the
 * local asset directory in patch. Start loads the LoginView bundle from disk when it exists;
 * otherwise it downloads the bundle, saves it and instantiates it. Both paths call RadeXml, whose
 * server reply GetVersions compares against the stored ZipConfig entries to queue stale files for
 * Versions. The Update methods each rewrite one child of data/user and push the value into
 * LoginHandlerModel; showXml reads them all back.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using System.Collections;
using Entity.Response;
using UnityEngine;
using Game.Utils;
using Ps;
using Entity.Enum;


public class XMLRAndW : BaseScript
{

    /// <summary>
    /// Assigned only in Awake, so every XML method here depends on Awake having run first.
    /// </summary>
    private static string _xmlPath;

    private static string _userId = string.Empty;
    private static string _userName = string.Empty;

    /// <summary>
    /// Set in Awake; getInstance returns null until then.
    /// </summary>
    private static XMLRAndW _instance;

    /// <summary>
    /// Placeholder UI that is destroyed once the login bundle's main asset has been instantiated.
    /// </summary>
    public GameObject uiRoot;

    public static XMLRAndW getInstance()
    {
        return _instance;
    }


    void Awake()
    {
        _instance = this;
        _xmlPath = Application.persistentDataPath + @"/User.xml";
        // CreatXML must run before any Update method, because each of them silently does nothing
        // when the file is absent.
        CreatXML();
        patch = ConfigHelper.PathURL;
    }

    /// <summary>
    /// Local directory for saved bundles, copied from ConfigHelper.PathURL in Awake and passed to
    /// Versions.patch before downloads start.
    /// </summary>
    string patch = String.Empty;
    private void RadeXml()
    {
        // Asks the server for the current file version list; the reply is handled by GetVersions.
        RequestCookie<XmlVersionsResponse>(RequestHelper.BuildRequestUrl("Config", "v"),
            GetVersions, false);
        FileHelper.RadeXmlConfig();
    }

    void GetVersions(XmlVersionsResponse response)
    {
        // Any other code leaves the queue, the stored versions and the config file unchanged.
        if (response.Code == (int)RTCode.SUCCESS)
        {
            List<XmlVersions> list = response.List;
            // Replaced on every successful reply, so entries queued by an earlier reply are
            // dropped.
            XMlVersionsConfigList.Instance.NeedDownloadList = new Dictionary<string, XmlVersions>();
            if (XMlVersionsConfigList.Instance.ZipConfigList == null)
                XMlVersionsConfigList.Instance.ZipConfigList = new List<ZipConfig>();
            foreach (var item in list)
            {
                var data = XMlVersionsConfigList.Instance.ZipConfigList.Find(r => r.FileName == item.FileName);
                // A file is queued when it is unknown locally, when its stored version is older,
                // or when it is missing on disk. For example, local 3 and server 4 queues it;
                // local 4, server 4 and the file present goes to the else branch.
                if (data == null || data.Versions < item.Versions || !File.Exists(ConfigHelper.PathURL + item.FileName))
                {
                    if (data == null)
                    {
                        data = new ZipConfig();
                        data.FileName = item.FileName;
                        data.Versions = item.Versions;
                        XMlVersionsConfigList.Instance.ZipConfigList.Add(data);
                    }
                    else
                    {
                        // The stored version is raised before the download runs. A file that never
                        // arrives is queued again on a later run only through the File.Exists test
                        // above.
                        data.Versions = item.Versions;
                        data.FileName = item.FileName;
                        // Removing and re-adding moves the updated entry to the end of the list.
                        XMlVersionsConfigList.Instance.ZipConfigList.Remove(data);
                        XMlVersionsConfigList.Instance.ZipConfigList.Add(data);
                    }
                    // Keyed by ZipPatch; if two items share a ZipPatch, only the first is
                    // downloaded.
                    if (!XMlVersionsConfigList.Instance.NeedDownloadList.ContainsKey(item.ZipPatch))
                        XMlVersionsConfigList.Instance.NeedDownloadList.Add(item.ZipPatch, item);

                }
                else
                {
                    // Up-to-date menu bundles are marked finished here at once; queued ones get
                    // their flag from Versions.DownAsset after they download.
                    if (item.FileName == "GameMenuRoot.assetbundle")
                        ConfigHelper.File1IsEnd = true;
                    if (item.FileName == "GameMenuScene.assetbundle")
                        ConfigHelper.File2IsEnd = true;
                    if (item.FileName == "GameMenuLight.assetbundle")
                        ConfigHelper.File3IsEnd = true;
                }
            }

            // patch must be set before GetVersions, because the download threads read it.
            // WriteXmlConfig runs right after the threads start, so it saves the new versions
            // before the downloads have finished.
            Versions.patch = this.patch;
            Versions.GetVersions();
            FileHelper.WriteXmlConfig();
        }
    }
    void StartLogin()
    {
        try
        {
            // A cached bundle is loaded from disk; when it is missing, or when anything in this
            // block throws, the bundle is downloaded instead.
            if (!File.Exists(ConfigHelper.PathURL + "LoginView.assetbundle"))
            {
                StartCoroutine(loadasset());
            }
            else
            {
                RadeXml();
                StartCoroutine(LoadMainGameObject(@"file://" + ConfigHelper.PathURL + "LoginView.assetbundle"));
            }

        }
        catch
        {
            StartCoroutine(loadasset());
        }
    }
    public IEnumerator loadasset()
    {
        WWW w = new WWW(ConfigHelper.WWWGetPath + "Assets/LoginView.assetbundle");
        // RadeXml runs after the download finishes, whether or not it succeeded. On error nothing
        // else happens and uiRoot stays on screen.
        yield return w;
        RadeXml();
        if (w.isDone && string.IsNullOrEmpty(w.error))
        {
            byte[] model = w.bytes;
            int length = model.Length;
            // Yielding the instantiated object only makes the coroutine resume on the next frame
            // before the placeholder is destroyed.
            yield return Instantiate(w.assetBundle.mainAsset);
            Destroy(uiRoot);
            w.assetBundle.Unload(false);
            // Saving the bytes means the next launch takes the local-file branch in StartLogin;
            // length is the whole array.
            CreateModelFile(patch + "LoginView.assetbundle", model, length);
        }
    }

    /// <summary>
    /// Overwrites any existing file at path with the first length bytes of info.
    /// </summary>
    public void CreateModelFile(string path, byte[] info, int length)
    {
        Stream sw;
        FileInfo file = new FileInfo(path);
        if (file.Exists)
        {
            File.Delete(path);
        }
        sw = file.Create();
        sw.Write(info, 0, length);
        sw.Close();
        sw.Dispose();
    }
    void Start()
    {
        StartLogin();
    }
    void CreatXML()
    {
        // An existing file is left as it is, so it keeps whatever elements it had when it was
        // first written.
        if (!File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            //创建根节点
            XmlElement elmRoot = xmlDoc.CreateElement("data");
            xmlDoc.AppendChild(elmRoot);

            // Schema: data/user holding six empty elements, each later filled by one Update
            // method.
            XmlElement elmUser = xmlDoc.CreateElement("user");
            elmRoot.AppendChild(elmUser);
            XmlElement elmPlayerName = xmlDoc.CreateElement("PlayerName");
            elmUser.AppendChild(elmPlayerName);
            XmlElement elmTourist = xmlDoc.CreateElement("Tourist");
            elmUser.AppendChild(elmTourist);
            XmlElement elmPlayerInfoFile = xmlDoc.CreateElement("isLocalPlayerInfoFile");
            elmUser.AppendChild(elmPlayerInfoFile);
            XmlElement elmUserTourFile = xmlDoc.CreateElement("isLocalUserTourFile");
            elmUser.AppendChild(elmUserTourFile);
            XmlElement elmStrengthLeftTime = xmlDoc.CreateElement("isLocalStrengthLeftTime");
            elmUser.AppendChild(elmStrengthLeftTime);
            XmlElement elmLeftTime = xmlDoc.CreateElement("isLeftTime");
            elmUser.AppendChild(elmLeftTime);
            xmlDoc.Save(_xmlPath);
            Debug.Log("xml creat success!");
        }
    }
    /// <summary>
    /// Only the Tourist element is written here, and unlike UpdateRegXml it does not update
    /// LoginHandlerModel.
    /// </summary>
    public void UpdateXml(string userId, string userName, string Tourist)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while the file loads.
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            // If the file has no data/user node, xn is null and reading ChildNodes throws a
            // NullReferenceException.
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            // Each child is cast to XmlElement, so a comment or text node under user would throw
            // an InvalidCastException.
            foreach (XmlElement xm in xnl)
            {
                Debug.Log(xnl.Count);
                if (xm.Name == "Tourist")
                {
                    xm.InnerText = Tourist;
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }
    /// <summary>
    /// Writes PlayerName and mirrors it to LoginHandlerModel.setPlayerName.
    /// </summary>
    public void UpdatePlayerNameXml(string PlayerName)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {
                Debug.Log(xnl.Count);
                if (xm.Name == "PlayerName")
                {
                    xm.InnerText = PlayerName;
                    LoginHandlerModel.getInstance().setPlayerName(PlayerName);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }

    /// <summary>
    /// Writes isLocalPlayerInfoFile and mirrors it to setPlayerInfoId.
    /// </summary>
    public void UpdateVersionPlayerInfoXml(string isLocalPlayerInfoFile)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {
                if (xm.Name == "isLocalPlayerInfoFile")
                {
                    xm.InnerText = isLocalPlayerInfoFile;
                    LoginHandlerModel.getInstance().setPlayerInfoId(isLocalPlayerInfoFile);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }

    /// <summary>
    /// Writes isLocalUserTourFile and mirrors it to setUserTourId.
    /// </summary>
    public void UpdateVersionUserTourXml(string isLocalUserTourFile)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {
                Debug.Log(xnl.Count);
                if (xm.Name == "isLocalUserTourFile")
                {
                    xm.InnerText = isLocalUserTourFile;
                    LoginHandlerModel.getInstance().setUserTourId(isLocalUserTourFile);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }

    /// <summary>
    /// Writes Tourist and mirrors it to setTouristId.
    /// </summary>
    public void UpdateRegXml(string Tourist)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {
                Debug.Log(xnl.Count);
                if (xm.Name == "Tourist")
                {
                    xm.InnerText = Tourist;
                    LoginHandlerModel.getInstance().setTouristId(Tourist);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }
    /// <summary>
    /// Writes isLocalStrengthLeftTime and mirrors it to setPlayerInfoleftTime.
    /// </summary>
    public void UpdateVersionLeftTimeXml(string isLocalStrengthLeftTime)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {

                if (xm.Name == "isLocalStrengthLeftTime")
                {
                    xm.InnerText = isLocalStrengthLeftTime;
                    Debug.Log(xnl.Count + xm.InnerText+"  isLocalStrengthLeftTime");
                    LoginHandlerModel.getInstance().setPlayerInfoleftTime(isLocalStrengthLeftTime);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }

    /// <summary>
    /// Writes isLeftTime and mirrors it to setLocalLeftTime.
    /// </summary>
    public void UpdateVersionLocalLeftTimeXml(string isLeftTime)
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data/user");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xm in xnl)
            {
                if (xm.Name == "isLeftTime")
                {
                    xm.InnerText = isLeftTime;
                    LoginHandlerModel.getInstance().setLocalLeftTime(isLeftTime);
                }
            }

            xmlDoc.Save(_xmlPath);
        }
    }
    /// <summary>
    /// Loads every stored value into LoginHandlerModel. It walks all children of data, not only
    /// user, and calls no setter for an element that is absent.
    /// </summary>
    public void showXml()
    {
        if (File.Exists(_xmlPath))
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(_xmlPath);
            XmlNode xn = xmlDoc.SelectSingleNode("data");
            XmlNodeList xnl = xn.ChildNodes;

            foreach (XmlElement xmNode in xnl)
            {
                XmlNodeList xmls = xmNode.ChildNodes;
                foreach (XmlElement xm in xmls)
                {
                    if (xm.Name == "Tourist")
                    {
                        UnityEngine.MonoBehaviour.print(xm.InnerText + "   test");
                        LoginHandlerModel.getInstance().setTouristId(xm.InnerText);
                    }
                    if (xm.Name == "isLocalPlayerInfoFile")
                    {
                        LoginHandlerModel.getInstance().setPlayerInfoId(xm.InnerText);
                    }
                    if (xm.Name == "isLocalUserTourFile")
                    {
                        LoginHandlerModel.getInstance().setUserTourId(xm.InnerText);
                    }
                    if (xm.Name == "PlayerName")
                    {
                        UnityEngine.MonoBehaviour.print(xm.InnerText + "   test");
                        LoginHandlerModel.getInstance().setPlayerName(xm.InnerText);
                    }
                    if (xm.Name == "isLocalStrengthLeftTime")
                    {
                        UnityEngine.MonoBehaviour.print(xm.InnerText + "   test");
                        LoginHandlerModel.getInstance().setPlayerInfoleftTime(xm.InnerText);
                    }
                    if (xm.Name == "isLeftTime")
                    {
                        UnityEngine.MonoBehaviour.print(xm.InnerText + "   test");
                        LoginHandlerModel.getInstance().setLocalLeftTime(xm.InnerText);
                    }
                }
            }

        }
    }


    /// <summary>
    /// Loads the main game object.
    /// </summary>
    /// <returns>The main game object.</returns>
    private IEnumerator LoadMainGameObject(string patch)
    {
        // With the version fixed at 1, a bundle already in Unity's cache under this URL is reused
        // rather than read again.
        WWW download = WWW.LoadFromCacheOrDownload(patch, 1);
        yield return download;
        if (download.assetBundle != null && download.assetBundle.mainAsset != null)
        {
            yield return Instantiate(download.assetBundle.mainAsset);
            Destroy(uiRoot);
            download.assetBundle.Unload(false);

        }
        else
        {
            // A missing bundle or main asset falls back to downloading from the server.
            StartCoroutine(loadasset());
        }
    }
}
