using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace VelteRel
{
    /// <summary>
    /// A IxveMex record BRIEF viewer; assigned field names are appended onto the DataContext and are
    /// available to the XAML binding mechanism.
    /// </summary>
    partial class IxveMexBrief : UserControl
    {
        /// <summary>
        /// constructor
        /// </summary>
        public IxveMexBrief()
        {
            // Bindings use gmd and gco XPath prefixes, resolved by the namespace manager of the
            // data provider set as DataContext.
            InitializeComponent();
        }
    }
}
