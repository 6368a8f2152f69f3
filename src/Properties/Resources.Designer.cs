using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;

namespace SelviRio.Plugins.Properties
{
    internal static class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager => resourceMan ?? (resourceMan = new ResourceManager("SelviRio.Plugins.Properties.Resources", typeof(Resources).Assembly));

        internal static CultureInfo Culture { get; set; }

        private static T Get<T>([CallerMemberName] string name = null) => (T)ResourceManager.GetObject(name, Culture);

        internal static Bitmap MoveLeftIcon16x16 => Get<Bitmap>();
        internal static Bitmap MoveRightIcon16x16 => Get<Bitmap>();
        internal static Bitmap Search => Get<Bitmap>();
        internal static Icon SelviRio_1 => Get<Icon>();
        internal static Icon SelviRio_3 => Get<Icon>();
        internal static Bitmap Status_Error_Exclamation_Mark_Color_3x => Get<Bitmap>();
        internal static Bitmap VideoCameraIcon16x16 => Get<Bitmap>();
    }
}
