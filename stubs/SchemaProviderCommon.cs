// Stand-in for the catalog browser's plug-in API (namespace SchemaProviderCommon): only the
// members that the plug-in calls and that the host reads. The real API comes with the host.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace SchemaProviderCommon
{
    public abstract class SchemaViewerBase : IRecordViewer
    {
        private readonly List<DistributionInfo> _distributionOptions = new List<DistributionInfo>();

        public string RawValue { get; set; }
        public string ViewName { get; set; }
        public UserControl UserControl { get; set; }
        public bool IsEditable { get; set; }
        public string OutputSchema { get; set; }
        public BoundingBox BoundingBox { get; set; }

        public IList<DistributionInfo> DistributionOptionsInternal
        {
            get { return _distributionOptions; }
        }

        public IEnumerable<DistributionInfo> DistributionOptions
        {
            get { return _distributionOptions.AsReadOnly(); }
        }
    }

    public static class ImageViewerWindow
    {
        /// <summary>
        /// Shows the image in a window owned by the given one.
        /// </summary>
        public static void ShowImageViewer(Window owner, ImageSource source)
        {
            Window window = new Window();
            window.Owner = owner;
            window.Content = new Image { Source = source, Stretch = Stretch.Uniform };
            window.Width = 640;
            window.Height = 480;
            window.Show();
        }
    }
}
