/*
 * Runs as an installer component during setup and, after uninstall, deletes the CefSharp "locales"
 * folder next to the installed assembly and then the plug-in's application data folder. A failure
 * in either deletion is shown in a message box and does not stop the other deletion or the
 * uninstall.
 */
using SelviRio.Common;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Windows.Forms;

namespace SelviRio.Plugins
{
    /// <summary>
    /// RunInstaller(true) lets the .NET installer tools find and run this class during install and
    /// uninstall.
    /// </summary>
    [RunInstaller(true)]
    public class SelviRioInstaller : Installer
    {
        #region Public Constructor
        public SelviRioInstaller()
        {
            InitializeComponent();
        }
        #endregion Public Constructor

        protected override void OnAfterUninstall(IDictionary savedState)
        {
            // CefSharp files
            var folder = Path.Combine(Path.GetDirectoryName(Context.Parameters["assemblypath"]), "locales");
            if (Directory.Exists(folder))
            {
                try
                {
                    Directory.Delete(folder, true);
                }
                catch (Exception ex)
                {
                    // The error is only reported, and the method goes on to the application data
                    // folder.
                    MessageBox.Show(ex.Message);
                }
            }

            // Plugins folder
            if (Directory.Exists(Utils.AppDataFolder))
            {
                try
                {
                    Directory.Delete(Utils.AppDataFolder, true);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }
        }

        #region Protected Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        /// <summary>
        /// The container is created here so that Dispose(bool) has something to dispose when
        /// disposing is true.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
        }

        #region Private fields

        private IContainer components;

        #endregion Private fields
    }
}
