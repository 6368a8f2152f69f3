using System;
using System.Threading;
using SelviRio.Common;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Shows the SelviRio login window and returns when it is closed. Not a WPF type itself, so that
    /// SelviRioDefinition.Init, which creates it in the Smart Client, also compiles where WPF is missing.
    /// </summary>
    internal class SelviRioLogInWindow
    {
        /// <param name="ip">The server to log in to; null offers the configured servers.</param>
        public SelviRioLogInWindow(string ip)
        {
            // A window needs an STA thread; the maps view asks from a worker thread.
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                ShowDialog(ip);
                return;
            }
            var thread = new Thread(() => ShowDialog(ip));
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
        }

        private static void ShowDialog(string ip)
        {
            try
            {
                new SelviRioLogInDialog(ip).ShowDialog();
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }
    }
}
