/*
 * Test harness for the installer form. Workspace builds a throwaway working folder with an ini, a
 * fake game tree and zip helpers, starts the form, and reaches its private members by reflection.
 * WebServer and ChunkedServer stand in for the network as HTTP proxies. Dialogs answers modal
 * windows from a timer, and Ui pumps the message loop and does the reflection. Workspace's
 * constructor must run before Start, because it sets the current directory, proxy and ini that
 * Program.ReadInI reads. Tests run one at a time because all of this is process-wide state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using Xunit;
using qualeTixUpdater;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace qualeTix.Tests
{
    /// <summary>
    /// A working folder (the program's ApplicationPath) with an ini and a game folder made for the
    /// test, and the manager started on it the way Program.Main does.
    /// </summary>
    public sealed class Workspace : IDisposable
    {
        /// <summary>
        /// Root is a unique temp folder ending in a slash, so every path below it is built by plain
        /// concatenation.
        /// </summary>
        public readonly string Root;
        public readonly string Game;
        /// <summary>
        /// Set by Start and null until then. Dispose closes the form only if it was set.
        /// </summary>
        public qualeTixInstallerForm Form;

        /// <summary>The stand-ins: the browser (xdg-open, on PATH) and the registry key that names it.</summary>
        public static readonly string Stubs = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory + "/../../../../../stubs") + "/";

        /// <summary>
        /// Runs once, before any Workspace is used. Mono takes its registry store from
        /// MONO_REGISTRY_PATH, and putting the stubs folder first on PATH makes its browser win
        /// over any real one.
        /// </summary>
        static Workspace()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Stubs + "registry");
            Environment.SetEnvironmentVariable("PATH", Stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
        }

        /// <summary>Every setting the tests rely on, so none is left over from an earlier test; no messages on success.</summary>
        const string Defaults = "GridViewRowHeight=24\nAutoUpdate=1\nLoLRunFile=\nLoLBoxRunFile=\nTGPRunFile=\ndefaultRunAPP=0\nAfterRunAPP=0\n"
                                + "IfMsgInstall=0\nIfMsgUnInstall=0\nIfMsgDelete=0\nIfMsgExport=0\nIfMsgImport=0\n";

        /// <summary>
        /// The default proxy is loopback port 9, so web requests reach no real server unless a test
        /// passes a WebServer or ChunkedServer proxy.
        /// </summary>
        public Workspace(string ini = "", string proxy = "http://127.0.0.1:9/")
        {
            Root = Path.Combine(Path.GetTempPath(), "qualeTix-" + Guid.NewGuid().ToString("N")) + "/";
            Game = Root + "game/";
            MakeGame();
            // The test's own ini text is appended after the game path, the program's current
            // updateVersion and the defaults.
            File.WriteAllText(Root + Program.iniFile, "path=" + Game + "\nupdateVersion=" + Program.updateVersionNow + "\n" + Defaults + ini);
            // Setting the current directory before ReadInI makes the program read this ini from
            // Root.
            Environment.CurrentDirectory = Root;
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            Program.ReadInI();
            // Clears the static catalogue, so none carries over from an earlier test.
            AllSkinsForm.Champions = null;
        }

        /// <summary>
        /// Builds a minimal game tree. It holds a client exe, the zip list, and a ZipContents.Zip
        /// whose Characters.txt lists champion files plus one non-character cursor. It also adds
        /// Akali's model files inside Characters.zip, a loose Ashe.dds, empty champion and map
        /// zips, and placeholder assets holding the text "original".
        /// </summary>
        void MakeGame()
        {
            Write("Client.exe", "");
            Write("Game/ClientZips.txt", "Characters.zip\r\nCharacterSkins.zip\r\n");
            Zip(Game + "Game/ZipContents.Zip", Entry("Characters.txt", @"DATA\Characters\Akali\Akali.dds
DATA\Characters\Akali\AkaliLoadScreen.dds
DATA\Characters\Akali\Akali.skl
DATA\Characters\Akali\Akali.skn
DATA\Characters\Ashe\AsheLoadScreen.dds
DATA\Characters\Draven\Draven.dds
DATA\Characters\Wolf\Wolf.dds
DATA\Characters\GiantWolf\GiantWolf.dds
DATA\Menu\Cursors\hand1.tga
"));
            Write("Game/DATA/Characters/Ashe/Ashe.dds", "dds");
            Zip(Game + "Game/Characters.zip", Entry("DATA/Characters/Akali/Akali.skl", "skl"), Entry("DATA/Characters/Akali/Akali.skn", Skn(3, 3)));
            foreach (string name in new[] { "Aatrox", "Yasuo", "Lucian", "Jinx", "CharacterSkins", "CharacterSkins1", "Map1", "Map8", "Map10", "Map12" })
                Zip(Game + "Game/" + name + ".zip");
            foreach (string name in new[] { "akali_0.jpg", "akali_splash_0.jpg", "ashe_0.jpg" })
                Write("Air/assets/images/champions/" + name, "original");
            foreach (string name in new[] { "champions/akali_square_0.png", "Tray_48.png" })
                using (System.Drawing.Bitmap icon = new System.Drawing.Bitmap(24, 24))
                    icon.Save(Game + "Air/assets/images/" + name);
            foreach (string name in new[] { "TCLS/ui/page.swf", "TCLS/ui/logo.png", "TCLS/ui/logobg.png", "TCLS/music/sound.mp3",
                "Air/mod/chrome/themes/parchment/chromeassets.swf", "Air/mod/cht2/themes/parchment/buddypanelassets.swf",
                "Air/mod/cht2/themes/parchment/dockedchatassets.swf", "Air/mod/lp/themes/parchment/landingpageassets.swf" })
                Write(name, "original");
        }

        /// <summary>
        /// The path is relative to the game folder, and missing parent folders are created first.
        /// </summary>
        public void Write(string gamePath, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Game + gamePath));
            File.WriteAllText(Game + gamePath, text);
        }

        public string Read(string gamePath) { return File.ReadAllText(Game + gamePath); }

        /// <summary>
        /// After Show, the message loop is pumped for 100 ms so queued messages are handled before
        /// the test acts.
        /// </summary>
        public qualeTixInstallerForm Start()
        {
            Form = new qualeTixInstallerForm();
            Form.Show();
            Ui.Pump(100);
            return Form;
        }

        /// <summary>
        /// Invokes a form method of any visibility by name. An exception thrown inside it reaches
        /// the test unwrapped.
        /// </summary>
        public object Call(string method, params object[] args) { return Ui.Call(Form, method, args); }

        /// <summary>
        /// Calls an event handler the way a click would, with the form as sender and empty event
        /// args.
        /// </summary>
        public void Click(string handler) { Call(handler, Form, EventArgs.Empty); }

        public T Field<T>(string name) { return Ui.Field<T>(Form, name); }

        /// <summary>
        /// The grid's backing table is read from the form's private dataSet1.
        /// </summary>
        public DataTable Table { get { return Field<DataSet>("dataSet1").Tables["talnoNexCustomSkins"]; } }

        public DataGridView Grid { get { return Form.dataGridView1; } }

        /// <summary>Selects the grid rows whose SkinName is one of the names.</summary>
        public void Select(params string[] skinNames)
        {
            // The selection is cleared first and then every row is set to match, so any row not
            // named ends up unselected.
            Grid.ClearSelection();
            foreach (DataGridViewRow row in Grid.Rows)
                row.Selected = skinNames.Contains(row.Cells["ColumnSkinName"].Value.ToString());
        }

        /// <summary>Imports the packages through the drop path, waiting for the worker to finish.</summary>
        public void Drop(params string[] packages)
        {
            // Calls the drop handler directly with a FileDrop data object holding the full package
            // paths.
            Call("panelDropSkin_DragDrop", Form, new DragEventArgs(new DataObject(DataFormats.FileDrop, packages), 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            WaitForImport();
        }

        public void WaitForImport()
        {
            BackgroundWorker worker = Field<BackgroundWorker>("backgroundWorker1");
            // Needs both an idle worker and an enabled grid, pumping messages meanwhile so the
            // worker's completion can run on this thread. After 60 s the assert fails the test.
            Assert.True(Ui.WaitFor(() => !worker.IsBusy && Form.dataGridView1.Enabled, 60000), "import did not finish");
        }

        public string Package(string name, params Tuple<string, byte[]>[] entries)
        {
            // Packages go under Root/packages, outside the game folder, and the full path is
            // returned for Drop.
            string path = Root + "packages/" + name;
            Directory.CreateDirectory(Root + "packages");
            Zip(path, entries);
            return path;
        }

        public static Tuple<string, byte[]> Entry(string name, string text) { return Entry(name, Encoding.UTF8.GetBytes(text)); }

        public static Tuple<string, byte[]> Entry(string name, byte[] data) { return Tuple.Create(name, data); }

        /// <summary>
        /// With no entries this writes an empty but valid archive, which is how MakeGame makes its
        /// placeholder zips.
        /// </summary>
        public static void Zip(string path, params Tuple<string, byte[]>[] entries)
        {
            using (ZipArchive zip = new ZipArchive(File.Create(path), ZipArchiveMode.Create))
                foreach (Tuple<string, byte[]> entry in entries)
                    using (Stream stream = zip.CreateEntry(entry.Item1).Open())
                        stream.Write(entry.Item2, 0, entry.Item2.Length);
        }

        public static List<string> ZipNames(string path)
        {
            using (ZipArchive zip = ZipFile.OpenRead(path))
                return zip.Entries.Select(e => e.FullName).ToList();
        }

        /// <summary>A .dds header of the given size.</summary>
        public static byte[] Dds(int width, int height)
        {
            // Produces 128 bytes: "DDS " at 0, 124 at offset 4, height at 12, width at 16, and
            // zeros elsewhere. Dds(4, 4) puts 4 at both 12 and 16, which the DirectX stub reads
            // back as a 4×4 texture.
            byte[] data = new byte[128];
            Encoding.ASCII.GetBytes("DDS ").CopyTo(data, 0);
            BitConverter.GetBytes(124).CopyTo(data, 4);
            BitConverter.GetBytes(height).CopyTo(data, 12);
            BitConverter.GetBytes(width).CopyTo(data, 16);
            return data;
        }

        /// <summary>A version 1 .skn of the given counts: one material, vertices on a line.</summary>
        public static byte[] Skn(int indexCount, int vertexCount, int magic = 0x00112233)
        {
            // The layout is the magic word, two ushorts of 1, one material with a 64-byte zero
            // name, and that material's start and count for vertices and then indices. Index and
            // vertex counts follow, then the indices, then the vertices at 52 bytes each.
            MemoryStream data = new MemoryStream();
            BinaryWriter w = new BinaryWriter(data);
            w.Write(magic); w.Write((ushort)1); w.Write((ushort)1);
            w.Write(1); w.Write(new byte[64]); w.Write(0); w.Write(vertexCount); w.Write(0); w.Write(indexCount);
            w.Write(indexCount); w.Write(vertexCount);
            // Indices wrap around the vertices, so Skn(5, 3) writes 0, 1, 2, 0, 1. A vertexCount
            // of 0 needs an indexCount of 0, or the modulo divides by zero.
            for (int i = 0; i < indexCount; i++) w.Write((ushort)(i % vertexCount));
            for (int i = 0; i < vertexCount; i++)
            {
                // Vertex i is placed at (i, i², 0) and followed by 40 zero bytes. Skn(3, 3) gives
                // (0,0,0), (1,1,0) and (2,4,0).
                w.Write((float)i); w.Write((float)(i * i)); w.Write(0f);
                w.Write(new byte[4]); w.Write(new byte[16]); w.Write(new byte[12]); w.Write(new byte[8]);
            }
            return data.ToArray();
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
            {
                Form.Close();
                Form.Dispose();
            }
            // Root stops being the current directory before it is deleted. If the delete fails
            // with an IOException, the folder is simply left behind.
            Environment.CurrentDirectory = Path.GetTempPath();
            try { Directory.Delete(Root, true); } catch (IOException) { }
        }
    }

    /// <summary>The web server stand-in (stubs/webserver.py) serving a folder of the test's.</summary>
    public sealed class WebServer : IDisposable
    {
        public readonly string Folder;
        public readonly string Proxy;
        readonly Process process;

        public WebServer(string folder)
        {
            Folder = folder;
            Directory.CreateDirectory(folder);
            // Port 0 is passed to the script, and the first line it prints is read as the port in
            // use. The constructor blocks until that line arrives.
            process = Process.Start(new ProcessStartInfo("python3", "\"" + Workspace.Stubs + "webserver.py\" \"" + folder + "\" 0")
            { UseShellExecute = false, RedirectStandardOutput = true });
            // The server is used as an HTTP proxy, which is why Serve paths begin with the
            // requested host name.
            Proxy = "http://127.0.0.1:" + process.StandardOutput.ReadLine().Trim() + "/";
        }

        public void Serve(string hostAndPath, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Folder + hostAndPath));
            File.WriteAllText(Folder + hostAndPath, text);
        }

        /// <summary>
        /// Kills the script and waits for it to exit, so the process is gone before the test moves
        /// on.
        /// </summary>
        public void Dispose() { process.Kill(); process.WaitForExit(); }
    }

    /// <summary>A proxy that answers every request with the text sent in chunks, giving no length, as servers do for generated pages.</summary>
    public sealed class ChunkedServer : IDisposable
    {
        public readonly string Proxy;
        readonly System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);

        public ChunkedServer(string text)
        {
            listener.Start();
            // Listening on port 0 lets the system choose a free loopback port, which is then read
            // back.
            Proxy = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            byte[] body = Encoding.UTF8.GetBytes(text);
            // The one chunk's size line is the body length in hex: a 5-byte body gets "5", a
            // 26-byte body gets "1a". No Content-Length header is sent.
            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nTransfer-Encoding: chunked\r\nConnection: close\r\n\r\n" + body.Length.ToString("x") + "\r\n");
            byte[] end = Encoding.ASCII.GetBytes("\r\n0\r\n\r\n");
            new Thread(() =>
            {
                try
                {
                    // Every connection gets the same reply, and the connection is closed after it.
                    while (true)
                        using (System.Net.Sockets.TcpClient client = listener.AcceptTcpClient())
                        using (Stream stream = client.GetStream())
                        {
                            StreamReader request = new StreamReader(stream);
                            // Reads request lines up to the blank line that ends the headers. Any
                            // request body is left unread.
                            while (!string.IsNullOrEmpty(request.ReadLine())) { }
                            foreach (byte[] part in new[] { head, body, end }) stream.Write(part, 0, part.Length);
                        }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public void Dispose() { listener.Stop(); }
    }

    /// <summary>Answers the dialogs the program shows (on any thread), keeping their texts.</summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// Holds the label texts of each MsgForm or UpdateForm answered, one entry per dialog.
        /// Entries are added from UI threads, so the list is locked.
        /// </summary>
        public readonly List<string> Texts = new List<string>();
        public string Answer = "确定";
        /// <summary>
        /// Handles modal forms other than MsgForm and UpdateForm. When null, those forms are just
        /// closed.
        /// </summary>
        public Action<Form> Other;
        /// <summary>
        /// Records when each form was last answered, so a form is handled at most once a second.
        /// </summary>
        readonly Dictionary<Form, Stopwatch> handled = new Dictionary<Form, Stopwatch>();
        readonly System.Threading.Timer timer;

        public Dialogs(string answer = "确定", Action<Form> other = null)
        {
            Answer = answer;
            Other = other;
            // Fires every 50 ms on a thread-pool thread, not the UI thread, so it only queues work
            // onto the forms.
            timer = new System.Threading.Timer(Tick, null, 50, 50);
        }

        void Tick(object state)
        {
            Form[] forms;
            // The open-forms collection can change while being copied from this thread. When it
            // does, this tick is skipped.
            try { forms = Application.OpenForms.Cast<Form>().ToArray(); } catch (InvalidOperationException) { return; }
            foreach (Form form in forms)
            {
                // Skips hidden and modeless forms, and the main installer form.
                if (!form.Visible || !form.Modal || form is qualeTixInstallerForm) continue;
                Stopwatch since;
                lock (handled)
                {
                    // a dialog still open a second after its answer (answered before it was ready) is answered again
                    if (handled.TryGetValue(form, out since) && since.ElapsedMilliseconds < 1000) continue;
                    handled[form] = Stopwatch.StartNew();
                }
                // again is true only for a form answered more than a second ago, so its texts
                // aren't recorded twice.
                bool again = since != null;
                // Handle runs on the form's own thread, which any access to its controls requires.
                form.BeginInvoke((Action)(() => Handle(form, again)));
            }
        }

        void Handle(Form form, bool again)
        {
            if (!(form is MsgForm) && !(form is UpdateForm))
            {
                if (Other != null) Other(form); else form.Close();
                return;
            }
            List<Control> controls = Ui.All(form);
            if (!again) lock (Texts) Texts.Add(string.Join("\n", controls.OfType<Label>().Select(l => l.Text)));
            List<Button> buttons = controls.OfType<Button>().Where(b => b.Visible).ToList();
            // Looks for the visible button whose text equals Answer. OnClick is reached by
            // reflection because it is protected.
            Button answer = buttons.FirstOrDefault(b => b.Text == Answer);
            if (answer != null) Ui.Call(answer, "OnClick", EventArgs.Empty);
            else if (form is MsgForm) Ui.Call(buttons.First(), "OnClick", EventArgs.Empty);
            // an update dialog without the answer's button is closed with its X
            else Ui.Call(form.Controls.Find("panelFormClose", true)[0], "OnClick", EventArgs.Empty);
        }

        /// <summary>Answers Mono's folder dialog with the folder.</summary>
        public static Action<Form> Folder(string folder)
        {
            return form =>
            {
                // Reads the private owner field of Mono's dialog form to reach the
                // FolderBrowserDialog. Setting DialogResult on the modal form then closes it.
                FolderBrowserDialog dialog = (FolderBrowserDialog)form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                dialog.SelectedPath = folder;
                form.DialogResult = DialogResult.OK;
            };
        }

        /// <summary>
        /// All recorded texts, with dialogs separated by a --- line.
        /// </summary>
        public string All { get { lock (Texts) return string.Join("\n---\n", Texts); } }

        /// <summary>
        /// Only stops the timer. Callbacks already queued can still run.
        /// </summary>
        public void Dispose() { timer.Dispose(); }
    }

    public static class Ui
    {
        public static void Pump(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // Processes messages for roughly the given time, sleeping 10 ms between passes, so
            // BeginInvoke work and form timers get handled.
            while (watch.ElapsedMilliseconds < milliseconds) { Application.DoEvents(); Thread.Sleep(10); }
        }

        public static bool WaitFor(Func<bool> condition, int milliseconds = 20000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            // The condition is checked before any pumping, so one that already holds returns true
            // at once. Otherwise this returns false once the time, 20 s by default, has passed.
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) return false;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return true;
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Finds instance methods of any visibility, including protected ones inherited from
            // base classes. An overloaded name throws AmbiguousMatchException, and an unknown name
            // leaves info null.
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { return info.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static T Field<T>(object target, string name)
        {
            // Uses the same lookup rules as Call. The cast throws if the field holds another type.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
        }

        public static List<Control> All(Control parent)
        {
            List<Control> all = new List<Control>();
            // Depth-first, each control followed by its descendants. The button order asserted in
            // FilterTests relies on this.
            foreach (Control child in parent.Controls) { all.Add(child); all.AddRange(All(child)); }
            return all;
        }

        /// <summary>
        /// Returns the last matching entry in Application.OpenForms, or null when none is open.
        /// </summary>
        public static T Open<T>() where T : Form { return Application.OpenForms.OfType<T>().LastOrDefault(); }
    }
}
