/*
 * Unit tests, each in a fresh temporary folder with a source/sub tree, checking StaticFunction's
 * zip, folder, XML and process helpers and ServiceProxy.CheckIDEVersion's request and its reading
 * of the answer. The last test serves one HTTP reply from a background task on a loopback port and
 * points the static ConstObject.strBaseURL at it.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GarroTix;
using ICSharpCode.SharpZipLib.Zip;
using NUnit.Framework;

namespace GarroTix.Tests
{
    /// <summary>
    /// The rules the launcher's jobs rest on: StaticFunction's results and ServiceProxy's reading of a server answer.
    /// </summary>
    [TestFixture]
    public class RuleTests
    {
        private string folder;

        [SetUp]
        public void CreateFolder()
        {
            folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(folder, "source", "sub"));
        }

        [TearDown]
        public void DeleteFolder()
        {
            Directory.Delete(folder, true);
        }

        [Test]
        public void UnZipExtractsNestedFoldersAndDeleteFolderRemovesThem()
        {
            File.WriteAllText(Path.Combine(folder, "source", "sub", "a.txt"), "ide");
            // Recursing from source stores sub/a.txt, so extraction must recreate the nested
            // folder.
            new FastZip().CreateZip(Path.Combine(folder, "ide.zip"), Path.Combine(folder, "source"), true, null);
            string target = Path.Combine(folder, "target");

            StaticFunction.UnZip(Path.Combine(folder, "ide.zip"), target);
            Assert.That(File.ReadAllText(Path.Combine(target, "sub", "a.txt")), Is.EqualTo("ide"));

            StaticFunction.DeleteFolder(target);
            Assert.That(Directory.Exists(target), Is.False);
        }

        [Test]
        public void ShippedVersionsSaveAndLoadUnderTheRootElement()
        {
            string shipped = Path.Combine(TestContext.CurrentContext.TestDirectory, "Config", "IDEVersion.xml");
            IDEObject versions = (IDEObject)StaticFunction.LoadFromXml(shipped, typeof(IDEObject));
            Assert.That(versions.objIDE, Has.Length.EqualTo(3));
            // Concatenation gives name, then flag as True, then the float 1 as 1: item name 1,
            // flagged, version 1.
            Assert.That(versions.objIDE[0].strName + versions.objIDE[0].blnFlag + versions.objIDE[0].fltVersion, Is.EqualTo("1True1"));
            Assert.That(versions.objIDE[1].blnFlag || versions.objIDE[2].blnFlag, Is.False);

            versions.objIDE[0].fltVersion = 2.5f;
            string saved = Path.Combine(folder, "IDEVersion.xml");
            // Saved under root, the file must load back through LoadFromXml's default root, and
            // the item's attributes keep key, name, version, flag order.
            StaticFunction.SaveToXml(saved, versions, typeof(IDEObject), "root");
            StringAssert.Contains("<item key=\"pcide\" name=\"1\" version=\"2.5\" flag=\"true\" />", File.ReadAllText(saved));
            Assert.That(((IDEObject)StaticFunction.LoadFromXml(saved, typeof(IDEObject))).objIDE[0].fltVersion, Is.EqualTo(2.5f));
        }

        [Test]
        public void RunCmdNoWindowIsTrueOnlyForExitCodeZero()
        {
            // The argument is quoted for sh, so -c runs exit 0 and exit 3.
            Assert.That(StaticFunction.RunCmdNoWindow("/bin/sh", "-c \"exit 0\""), Is.True);
            Assert.That(StaticFunction.RunCmdNoWindow("/bin/sh", "-c \"exit 3\""), Is.False);
        }

        [Test]
        public void CheckIdeVersionPostsToTheBaseUrlAndReadsTheAnswer()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Task<string> asked = Task.Run(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    StreamReader reader = new StreamReader(client.GetStream());
                    string request = reader.ReadLine();
                    // Skips headers up to the blank line ending them before replying.
                    while (reader.ReadLine() != "") { }
                    string answer = "{\"errcode\":\"1\",\"errmsg\":\"unknown\"}";
                    // Content-Length uses the character count, equal to the byte count here
                    // because the answer is ASCII.
                    byte[] reply = Encoding.UTF8.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + answer.Length + "\r\n\r\n" + answer);
                    client.GetStream().Write(reply, 0, reply.Length);
                    return request;
                }
            });
            // The static strBaseURL points ServiceProxy at this listener.
            ConstObject.strBaseURL = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/blueprint";

            ServerReturnObject result = ServiceProxy.CheckIDEVersion("pcide1", "1");
            listener.Stop();

            // The expected line shows the model argument pcide1 sent as modelName=pcide, with a
            // POST to update/checkNewVersion under the base path.
            StringAssert.StartsWith("POST /blueprint/update/checkNewVersion?modelName=pcide&version=1 ", asked.Result);
            // errcode and errmsg come from the answer; version, absent from it, adds nothing to
            // the string.
            Assert.That(result.errcode + "/" + result.errmsg + "/" + result.version, Is.EqualTo("1/unknown/"));
        }
    }
}
