using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SelviRio.Plugins;
using SelviRio.Plugins.Admin;
using VideoOS.Platform;

namespace SelviRio.Tests
{
    /// <summary>
    /// Runs the plug-in as the Management Client does: the host stand-in keeps its data in a fresh folder per test,
    /// and "restart" means the host reads that folder again.
    /// </summary>
    public static class TestHost
    {
        /// <summary>
        /// Gives the host stand-in an empty data folder, in the Management Client's environment, with none of the
        /// windows of an earlier test left open.
        /// </summary>
        public static string NewSite()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            PostToThisThread();
            string folder = Path.Combine(Path.GetTempPath(), "selvirio-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("VIDEOOS_STUB_DATA", folder);
            EnvironmentManager.Instance.EnvironmentType = EnvironmentType.Administration;
            Configuration.Instance.RefreshConfiguration(Guid.Empty);
            return folder;
        }

        /// <summary>Loads the plug-in as the Management Client does and returns the item manager of its "Integration service" node.</summary>
        public static SelviRioItemManager StartManager()
        {
            var definition = new SelviRioDefinition();
            definition.Init();
            var manager = (SelviRioItemManager)definition.ItemNodes.Single().ItemManager;
            manager.Init();
            return manager;
        }

        /// <summary>Shows a page in a window, as the host does, so that it loads.</summary>
        public static T Show<T>(T page) where T : Control
        {
            new Form { Controls = { page } }.Show();
            return page;
        }

        /// <summary>Selects an entry in the tree: the host makes the detail page and fills it with the item.</summary>
        public static SelviRioServerUserControl Open(SelviRioItemManager manager, Item item)
        {
            var page = Show((SelviRioServerUserControl)manager.GenerateDetailUserControl());
            manager.FillUserControl(item);
            return page;
        }

        /// <summary>
        /// Makes WinForms' synchronization context post to the current thread: under Mono one control, made on the first UI
        /// thread, receives every await continuation, and xunit may run a test on another thread, which alone pumps.
        /// </summary>
        public static void PostToThisThread()
        {
            var field = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.Static | BindingFlags.NonPublic);
            if (field?.GetValue(null) is Control control && control.InvokeRequired)
            {
                var here = new Control();
                here.CreateControl();
                field.SetValue(null, here);
            }
        }

        /// <summary>A loopback port nothing listens on.</summary>
        public static int FreePort()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Starts the tracking server replacement in process on a free port with this data; returns its address.</summary>
        public static string StartTrackingServer(string data)
        {
            int port = FreePort();
            string dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, data);
            SelviRioServer.Program.Start(port, dataFile);
            File.Delete(dataFile);
            return $"http://127.0.0.1:{port}";
        }

        /// <summary>A private field (usually a designer control) of a plug-in object.</summary>
        public static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a private method (usually an event handler) of a plug-in object.</summary>
        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(owner, args);

        /// <summary>
        /// Runs an action that may show modal dialogs (message boxes, forms); each dialog is handed to
        /// <paramref name="onDialog"/> (default: closed as it is) and its text collected.
        /// </summary>
        public static List<string> WithDialogs(Action action, Action<Form> onDialog = null)
        {
            var texts = new List<string>();
            var before = Application.OpenForms.Cast<Form>().ToList();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => !before.Contains(f) && f.Visible && f.Modal).ToList())
                {
                    texts.Add(DialogText(form));
                    if (onDialog != null)
                        onDialog(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return texts;
        }

        /// <summary>A message box's message (Mono draws it, no control holds it), else the texts of the dialog's controls.</summary>
        private static string DialogText(Form form) =>
            form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form) as string ?? string.Join(" ", Texts(form));

        private static IEnumerable<string> Texts(Control control) =>
            new[] { control.Text }.Concat(control.Controls.Cast<Control>().SelectMany(Texts)).Where(t => !string.IsNullOrEmpty(t));
    }
}
