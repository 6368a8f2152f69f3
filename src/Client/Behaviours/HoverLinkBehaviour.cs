using System;
using CefSharp;
using CefSharp.Wpf;
using Microsoft.Xaml.Behaviors;

namespace SelviRio.Plugins.Client.Behaviours
{
    /// <summary>
    /// Shows the address of the link under the mouse as the browser's tooltip.
    /// </summary>
    public class HoverLinkBehaviour : Behavior<ChromiumWebBrowser>
    {
        protected override void OnAttached() => AssociatedObject.StatusMessage += OnStatusMessage;

        protected override void OnDetaching() => AssociatedObject.StatusMessage -= OnStatusMessage;

        private void OnStatusMessage(object sender, StatusMessageEventArgs e)
        {
            // The browser raises this off the UI thread.
            var browser = (ChromiumWebBrowser)sender;
            browser.Dispatcher.BeginInvoke((Action)(() => browser.ToolTip = string.IsNullOrEmpty(e.Value) ? null : e.Value));
        }
    }
}
