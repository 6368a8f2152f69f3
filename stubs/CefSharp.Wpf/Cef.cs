// Stands in for the CefSharp packages (Chromium browser for WPF): the compile surface SelviRio uses.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CefSharp
{
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize(Wpf.CefSettings settings, bool performDependencyCheck, object browserProcessHandler)
        {
            if (IsInitialized)
            {
                return false;
            }
            IsInitialized = true;
            return true;
        }
    }

    public class LoadingStateChangedEventArgs : System.EventArgs
    {
        public LoadingStateChangedEventArgs(bool isLoading) => IsLoading = isLoading;

        public bool IsLoading { get; }
    }

    public class StatusMessageEventArgs : System.EventArgs
    {
        public StatusMessageEventArgs(string value) => Value = value;

        public string Value { get; }
    }

    public class JavascriptResponse
    {
    }

    public enum KeyEventType
    {
        RawKeyDown,
        KeyDown,
        KeyUp,
        Char
    }

    public struct KeyEvent
    {
        public KeyEventType Type { get; set; }
        public int WindowsKeyCode { get; set; }
    }

    public interface IBrowserHost
    {
        void SendKeyEvent(KeyEvent keyEvent);
    }
}

namespace CefSharp.Wpf
{
    public class CefSettings
    {
        public string CachePath { get; set; }
        public List<string> CefCommandLineArgs { get; } = new List<string>();
    }

    public class ChromiumWebBrowser : System.Windows.Controls.Control, System.IDisposable, IBrowserHost
    {
        public event System.EventHandler<LoadingStateChangedEventArgs> LoadingStateChanged;
        public event System.EventHandler<StatusMessageEventArgs> StatusMessage;

        public void Load(string url) => LoadUrl(url);

        /// <summary>
        /// Loads nothing: it raises LoadingStateChanged with true and then false at once, on the
        /// caller's thread. CefSharp instead navigates and reports loading later, from its own
        /// threads.
        /// </summary>
        public void LoadUrl(string url)
        {
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(true));
            LoadingStateChanged?.Invoke(this, new LoadingStateChangedEventArgs(false));
        }

        /// <summary>
        /// Runs no script, unlike CefSharp.
        /// </summary>
        public Task<JavascriptResponse> EvaluateScriptAsync(string script) => Task.FromResult(new JavascriptResponse());

        public IBrowserHost GetBrowserHost() => this;

        void IBrowserHost.SendKeyEvent(KeyEvent keyEvent)
        {
        }

        public void Dispose()
        {
        }
    }
}
