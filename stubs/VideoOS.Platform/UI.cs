// Stand-in for the host SDK (VideoOS.Platform.UI): tree icons, and the Smart Client's WPF controls (compile-level).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace VideoOS.Platform.UI
{
    /// <summary>Plain generated 16x16 icons: folder, hardware, camera.</summary>
    public static class Util
    {
        public static int FolderIconIx => 0;
        public static int HardwareIx => 1;
        public static Dictionary<Guid, int> KindToImageIndex { get; } = new Dictionary<Guid, int> { [Kind.Camera] = 2 };
        public static System.Windows.Forms.ImageList ImageList { get; } = CreateImageList();

        private static System.Windows.Forms.ImageList CreateImageList()
        {
            var list = new System.Windows.Forms.ImageList();
            foreach (var color in new[] { Color.Goldenrod, Color.SlateGray, Color.SteelBlue })
            {
                var icon = new Bitmap(16, 16);
                using (var g = Graphics.FromImage(icon))
                using (var brush = new SolidBrush(color))
                    g.FillRectangle(brush, 2, 3, 12, 10);
                list.Images.Add(icon);
            }
            return list;
        }
    }
}

namespace VideoOS.Platform.UI.Controls
{
    public class VideoOSTextBlockTitle : TextBlock { }

    public class VideoOSTextBlockH2 : TextBlock { }

    public class VideoOSTextBlockBodyMedium : TextBlock { }

    public class VideoOSButtonSecondarySmall : Button { }

    public class VideoOSDropDownItem
    {
        public object Data { get; set; }

        public override string ToString() => Data?.ToString();
    }

    public class VideoOSDropDownSmall : ComboBox
    {
        /// <summary>
        /// Stored but never shown in this stub, whereas the real drop-down shows it while nothing
        /// is selected.
        /// </summary>
        public string PlaceholderText { get; set; }
        public event RoutedEventHandler SelectedItemChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            SelectedItemChanged?.Invoke(this, e);
        }
    }

    public class VideoOSTableColumnBase
    {
        public object Header { get; set; }
    }

    public class VideoOSTableTextColumn : VideoOSTableColumnBase
    {
        public string ItemTextPropertyName { get; set; }
    }

    /// <summary>A list view whose columns show the named property of each row.</summary>
    public class VideoOSTable : ListView
    {
        private ICollection<VideoOSTableColumnBase> _columns;

        public ICollection<VideoOSTableColumnBase> Columns
        {
            get => _columns;
            set
            {
                _columns = value;
                var view = new GridView();
                foreach (var column in value.OfType<VideoOSTableTextColumn>())
                    view.Columns.Add(new GridViewColumn { Header = column.Header, DisplayMemberBinding = new Binding(column.ItemTextPropertyName) });
                View = view;
            }
        }
    }

    public static class VideoOSMessageBox
    {
        public enum Buttons { YesNo }

        public enum ResultButtons { Yes, No }

        public class Result
        {
            public ResultButtons Button { get; set; }
        }

        public static Result Show(Window owner, string title, string header, string message, Buttons buttons) => new Result
        {
            Button = MessageBox.Show(owner ?? Application.Current?.MainWindow, header + Environment.NewLine + message, title, MessageBoxButton.YesNo) == MessageBoxResult.Yes
                ? ResultButtons.Yes
                : ResultButtons.No
        };
    }
}
