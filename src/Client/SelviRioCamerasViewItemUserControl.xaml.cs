/*
 * Listens for set-cameras messages once Init runs, and for each one replaces the grid contents
 * with live views of the message's camera and of its referenced camera items. Each distinct camera
 * gets a cell holding an image and its name, fed by a BitmapSource whose frames are turned into
 * frozen WPF images and shown on the UI thread. StopCameras stops and closes every source and
 * empties the grid. It runs before each new set is shown and on Close, which also unregisters the
 * receiver.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SelviRio.Common;
using VideoOS.Platform;
using VideoOS.Platform.Client;
using VideoOS.Platform.Messaging;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;

namespace SelviRio.Plugins.Client
{
    /// <summary>
    /// Shows live the cameras of the selected alarm: its source camera and the cameras it references.
    /// </summary>
    public partial class SelviRioCamerasViewItemUserControl : ViewItemWpfUserControl
    {
        /// <summary>
        /// Sources currently running; they are owned here and are stopped and closed only by
        /// StopCameras.
        /// </summary>
        private readonly List<BitmapSource> bitmapSources = new List<BitmapSource>();
        private object messageRegistrationObject;

        public SelviRioCamerasViewItemUserControl()
        {
            InitializeComponent();
        }

        public override void Init()
        {
            base.Init();
            SetUp();
        }

        internal void SetUp()
        {
            // The registration object is kept so Close can unregister it; messages with other ids
            // never reach the receiver.
            messageRegistrationObject = EnvironmentManager.Instance.RegisterReceiver(SetCamerasMessageReceiver, new MessageIdFilter(SelviRioDefinition.SetCamerasMessageId));
        }

        private object SetCamerasMessageReceiver(Message message, FQID sender, FQID related)
        {
            if (message.Data is SetCamerasMessageData messageData)
            {
                // Invoke blocks the messaging thread until the UI thread has rebuilt the grid;
                // messages carrying other data types are ignored.
                Dispatcher.Invoke(() => ShowCameras(messageData));
            }
            return null;
        }

        private void ShowCameras(SetCamerasMessageData messageData)
        {
            try
            {
                StopCameras();
                var items = new List<Item> { Configuration.Instance.GetItem(messageData.CameraId, Kind.Camera) };
                if (messageData.References != null)
                {
                    items.AddRange(messageData.References.Select(reference => Configuration.Instance.GetItem(reference.FQID)));
                }
                // Keeps only non-null camera items and drops duplicates by object id, keeping the
                // first, so a reference back to the source camera does not add a second cell.
                foreach (var camera in items.Where(item => item?.FQID.Kind == Kind.Camera).GroupBy(item => item.FQID.ObjectId).Select(group => group.First()))
                {
                    var image = new Image();
                    var cell = new Grid();
                    cell.Children.Add(image);
                    cell.Children.Add(new TextBlock { Text = camera.Name, Foreground = Brushes.White, Background = Brushes.Black, VerticalAlignment = VerticalAlignment.Top, HorizontalAlignment = HorizontalAlignment.Left });
                    CameraGrid.Children.Add(cell);

                    var bitmapSource = new BitmapSource { Item = camera, Selected = true };
                    // Each frame is converted where the event is raised, and only the frozen
                    // result is posted to the UI thread with BeginInvoke.
                    bitmapSource.NewBitmapEvent += bitmap =>
                    {
                        var frame = ToImageSource(bitmap);
                        Dispatcher.BeginInvoke((Action)(() => image.Source = frame));
                    };
                    bitmapSource.Init();
                    bitmapSource.LiveStart();
                    bitmapSources.Add(bitmapSource);
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, and any cells already built stay in place until the next
                // message or Close.
                Logger.Log(ex);
            }
        }

        private static ImageSource ToImageSource(System.Drawing.Bitmap bitmap)
        {
            // The bitmap is disposed here once it has been copied, so the raiser of the event must
            // not use it afterwards.
            using (bitmap)
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                stream.Position = 0;
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad decodes the whole stream during EndInit, so the image stays valid after
                // the stream is disposed, and Freeze lets it be used on the UI thread.
                image.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
                image.StreamSource = stream;
                image.EndInit();
                image.Freeze();
                return image;
            }
        }

        private void StopCameras()
        {
            bitmapSources.ForEach(bitmapSource =>
            {
                bitmapSource.LiveStop();
                bitmapSource.Close(true);
            });
            bitmapSources.Clear();
            CameraGrid.Children.Clear();
        }

        public override void Close()
        {
            // Clearing the field after unregistering means a second Close does not unregister
            // again.
            if (messageRegistrationObject != null)
            {
                EnvironmentManager.Instance.UnRegisterReceiver(messageRegistrationObject);
                messageRegistrationObject = null;
            }
            StopCameras();
            base.Close();
        }
    }
}
