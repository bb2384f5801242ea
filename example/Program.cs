// Does the catalog browser's part in a few lines: collects the plug-in's providers through
// Register, prints a record's search field names and shows its view in a window.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Xml;
using LANVARIO.Ogc.Ows;
using SchemaProviderDefinitions;

namespace VelteRel.Example
{
    static class Program
    {
        /// <summary>
        /// WPF needs a single-threaded apartment, and Main's thread creates and shows the window.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // With no record path, the program prints usage and exits with 2, which keeps this
            // case apart from 1, meaning no viewer took the record.
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: VelteRel.Example <record.xml> [full|summary|brief]");
                return 2;
            }
            string xmlRecord = File.ReadAllText(args[0]);
            // The second argument is passed to the viewer providers as the view name without any
            // check against the listed choices; if it is missing, "full" is used.
            string viewName = args.Length > 1 ? args[1] : "full";

            List<ISearchSemanticsProvider> searchProviders = new List<ISearchSemanticsProvider>();
            List<ISchemaViewerProvider> viewerProviders = new List<ISchemaViewerProvider>();
            // AddProviders is called once for each list type, so search providers and viewer
            // providers are collected separately and tried independently.
            Register.AddProviders(searchProviders);
            Register.AddProviders(viewerProviders);

            XmlDocument record = new XmlDocument();
            record.LoadXml(xmlRecord);
            // Only the root element's qualified name, prefix included, is the key for the search
            // providers.
            PrintSearchFields(searchProviders, record.DocumentElement.Name);

            // Everything that touches WPF stays in ShowViewer, which needs Windows' WPF.
            return ShowViewer(viewerProviders, viewName, xmlRecord) ? 0 : 1;
        }

        /// <summary>
        /// Every provider is asked, and each one that answers prints one line per SearchSemantic
        /// value. The "no provider" message appears only when all of them return null, including
        /// when the list is empty.
        /// </summary>
        static void PrintSearchFields(List<ISearchSemanticsProvider> providers, string rootName)
        {
            bool known = false;
            foreach (ISearchSemanticsProvider provider in providers)
            {
                ISearchSemanticsDefinition semantics = provider.GetSearchSemantics(rootName);
                if (semantics == null)
                    continue;
                known = true;
                foreach (SearchSemantic semantic in Enum.GetValues(typeof(SearchSemantic)))
                {
                    Console.WriteLine("{0}: {1}", semantic, string.Join(", ", semantics.GetFieldNames(semantic)));
                }
            }
            if (!known)
                Console.WriteLine("No search provider knows records whose root is {0}.", rootName);
        }

        /// <summary>
        /// The first provider that returns a viewer wins and later ones are never asked. The method
        /// returns true only after the modal window has been closed.
        /// </summary>
        static bool ShowViewer(List<ISchemaViewerProvider> providers, string viewName, string xmlRecord)
        {
            foreach (ISchemaViewerProvider provider in providers)
            {
                // No schema info is given, so a provider must cope with null here.
                IRecordViewer viewer = provider.GetViewerForRecord(viewName, xmlRecord, null);
                if (viewer == null)
                    continue;
                foreach (DistributionInfo option in viewer.DistributionOptions)
                {
                    Console.WriteLine("Distribution option: {0} | {1} | {2} | {3}", option.Url, option.Protocol, option.Name, option.Description);
                }
                BoundingBox box = viewer.BoundingBox;
                // The invariant culture keeps '.' as the decimal separator whatever the machine's
                // locale.
                Console.WriteLine(box == null ? "No bounding box." : string.Format(CultureInfo.InvariantCulture,
                    "Bounding box: west {0}, south {1}, east {2}, north {3}", box.West, box.South, box.East, box.North));

                // The launcher is placed in the control's Tag before the window opens, so it is
                // there for the whole time the control is shown.
                viewer.UserControl.Tag = new PrintingLauncher();
                Window window = new Window { Title = viewName, Content = viewer.UserControl, Width = 640, Height = 480 };
                window.ShowDialog();
                return true;
            }
            Console.WriteLine("No viewer provider takes the record.");
            return false;
        }
    }

    class PrintingLauncher : IDistributionInfoLauncher
    {
        /// <summary>
        /// Only the option's four fields are printed; the context and the flag are ignored.
        /// </summary>
        public void LaunchUrl(DistributionInfo distributionInfo, object context, bool option)
        {
            Console.WriteLine("Launch: {0} | {1} | {2} | {3}", distributionInfo.Url, distributionInfo.Protocol, distributionInfo.Name, distributionInfo.Description);
        }
    }
}
