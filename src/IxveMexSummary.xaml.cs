/*
 * Code-behind for the summary record view, repeating the full view's command handling. Links
 * raised through the static hyperlinkCommand open with the shell only when they are absolute http,
 * https or ftp addresses; other schemes are ignored. A launch failure, or a link with no address,
 * is reported in a message box together with the address.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace VelteRel
{
    /// <summary>
    /// A IxveMex record SUMMARY viewer; assigned field names are appended onto the DataContext and are
    /// available to the XAML binding mechanism.
    /// </summary>
    public partial class IxveMexSummary : UserControl
    {
        public static RoutedCommand hyperlinkCommand = new RoutedCommand();

        /// <summary>
        /// constructor
        /// </summary>
        public IxveMexSummary()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
    
        }

        private void CommandBinding_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            Hyperlink linkSender = e.OriginalSource as Hyperlink;
            string naviUri = "";
            try
            {
                if (linkSender != null)
                {
                    naviUri = linkSender.NavigateUri.ToString();
                    if (IsWebLink(linkSender.NavigateUri))
                    {
                        Process.Start(linkSender.NavigateUri.ToString());
                    }
                }
            }
            catch (Exception ex)
            {               
                MessageBox.Show(String.Format("{0}:, {1}", ex.Message, naviUri));
            }
        }

        /// <summary>
        /// IsAbsoluteUri is checked first because reading Scheme on a relative URI throws.
        /// </summary>
        private static bool IsWebLink(Uri uri)
        {
            return uri.IsAbsoluteUri &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFtp);
        }
    }
}
