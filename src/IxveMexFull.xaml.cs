/*
 * Code-behind for the full record view, handling clicks and load failures raised by its XAML. Web
 * links take one of two paths. One goes to the IDistributionInfoLauncher held in Tag, with
 * protocol, name and description read from the bound online-resource XML. The other goes through
 * the routed hyperlinkCommand to the shell, for http, https and ftp addresses only. E-mail links
 * open as mailto: addresses, a clicked image opens in a separate viewer window, and a thumbnail
 * that fails to load has its dock panel collapsed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace VelteRel
{
    /// <summary>
    /// A IxveMex record FULLVIEW; assigned field names are appended onto the DataContext and are
    /// available to the XAML binding mechanism.
    /// </summary>
    public partial class IxveMexFull : UserControl
    {
        /// <summary>
        /// Static, so one instance is shared by every view. Routed commands are matched by
        /// instance, so bindings and senders must use this same object.
        /// </summary>
        public static RoutedCommand hyperlinkCommand = new RoutedCommand();

        public IxveMexFull()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Collapses the thumbnail area only when the tree is exactly an Image inside a Border
        /// inside a DockPanel named Dock_Thumbnail. Any other arrangement leaves the layout
        /// unchanged.
        /// </summary>
        private void Image_Failed(object sender, ExceptionRoutedEventArgs e)
        {
            // if the image fails to load, the thumbnail isn't there (or there is a problem with the server) - and we should hide it.
            DependencyObject p = System.Windows.Media.VisualTreeHelper.GetParent((Image)sender);
            if (p != null)
            {
                if (p is Border)
                {
                    DependencyObject p2 = System.Windows.Media.VisualTreeHelper.GetParent(p);
                    DockPanel dp = null;
                    if (p2 != null)
                    {
                        if (p2 is DockPanel)
                        {
                            dp = (DockPanel)p2;
                            if (dp.Name == "Dock_Thumbnail")
                            {
                                dp.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                }
            }
        }

        private void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            Hyperlink link = sender as Hyperlink;
            // Without a launcher in Tag, the click does nothing here.
            IDistributionInfoLauncher launcher = this.Tag as IDistributionInfoLauncher;
            if (launcher != null)
            {
                String serviceProtocol = null;
                String serviceDescription = null;
                String serviceName = null;

                // Load up any OnlineResource elements bound to the link
                ReadOnlyObservableCollection<XmlNode> coll =link.DataContext as ReadOnlyObservableCollection<XmlNode>;
                // Only the first node of the bound collection is read. The indexers below match on
                // qualified name, so they find children only when the record uses the gmd prefix;
                // otherwise the values stay null.
                if (coll != null && coll.Count > 0)
                {
                    // Assume the collection is what we want.
                    XmlElement onlineResource = coll[0] as XmlElement;
                    if (onlineResource != null)
                    {
                        XmlElement serviceProtocolEl = onlineResource["gmd:protocol"];
                        if (serviceProtocolEl != null)
                        {
                            serviceProtocol = serviceProtocolEl.InnerText;
                        }

                        XmlElement serviceDescriptionEl = onlineResource["gmd:description"];
                        if (serviceDescriptionEl != null)
                        {
                            serviceDescription = serviceDescriptionEl.InnerText;
                        }

                        XmlElement serviceNameEl = onlineResource["gmd:name"];
                        if (serviceNameEl != null)
                        {
                            serviceName = serviceNameEl.InnerText;
                        }
                    }
                }


                // Argument order is address, protocol, name, description, the same order the
                // viewer provider uses when it builds distribution options.
                DistributionInfo di = new DistributionInfo(link.NavigateUri.ToString(),
                        serviceProtocol, serviceName, serviceDescription);
                launcher.LaunchUrl(di, null, false);
            }

        }

        /// <summary>
        /// Prefixes mailto: to the bound address before launching it with the shell; a failure is
        /// shown with the link, as in the web link handler.
        /// </summary>
        private void HyperlinkEmail_Click(object sender, RoutedEventArgs e)
        {

            Hyperlink link = sender as Hyperlink;
            String uriToLaunch = "mailto:" + link.NavigateUri.ToString();
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(uriToLaunch));
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("{0}:, {1}", ex.Message, uriToLaunch));
            }
            // Marks the routed Click as handled so it stops bubbling to ancestor handlers, even
            // after a launch failure.
            e.Handled = true;
        }

        private void Image_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Image imgSource = sender as Image;
            if (imgSource != null)
            {
                // The owning window is passed along with the image's current source.
                ImageViewerWindow.ShowImageViewer(Window.GetWindow(this), imgSource.Source);
            }
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Starts only absolute http, https or ftp addresses with the shell; other schemes are
            // silently ignored. If NavigateUri is null, the exception is caught and reported with
            // an empty address.
            Hyperlink linkSender = e.OriginalSource as Hyperlink;
            string naviUri = "";
            try
            {
                if (linkSender != null)
                {
                    naviUri = linkSender.NavigateUri.ToString();
                    if (IsWebLink(linkSender.NavigateUri))
                    {
                        System.Diagnostics.Process.Start(linkSender.NavigateUri.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("{0}:, {1}", ex.Message, naviUri));
            }
        }

        /// <summary>
        /// IsAbsoluteUri is tested first because reading Scheme on a relative URI throws. For
        /// example, "mailto:a@b" is absolute but returns false.
        /// </summary>
        private static bool IsWebLink(Uri uri)
        {
            return uri.IsAbsoluteUri &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp);
        }
    }
}
