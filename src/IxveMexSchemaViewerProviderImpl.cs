/*
 * Builds a read-only viewer for ISO 19139 gmd records whose distributor organisation name contains
 * IXVEMEX. The record string is parsed and checked for the gmd namespace and an MD_Metadata root.
 * It is then wrapped in an XmlDataProvider that becomes the DataContext of the full, summary or
 * brief control chosen by view name. The same pass collects each online resource as a distribution
 * option, and the first geographic bounding box, if it parses, as the viewer's extent. Any failed
 * check returns null, and editing is never offered.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using System.Diagnostics;
using System.Windows;
using SchemaProviderCommon;
using SchemaProviderDefinitions;

namespace VelteRel
{
    class IxveMexSchemaViewerProviderImpl : ISchemaViewerProvider
    {
        /// <summary>
        /// Returns null unless the record parses, uses the gmd namespace, has an MD_Metadata root
        /// and names a IXVEMEX distributor.
        /// </summary>
        public IRecordViewer GetViewerForRecord(String viewName, String xmlRecord, ISchemaInfo schemaInfo)
        {
            // The viewer is filled before any check but is discarded whenever null is returned.
            SchemaViewer viewer = new SchemaViewer();
            viewer.RawValue = xmlRecord;
            viewer.ViewName = viewName;

            XmlDocument xmlrecord = new XmlDocument();
            // A null resolver keeps LoadXml from fetching external DTDs or entities the record
            // refers to.
            xmlrecord.XmlResolver = null;
            Boolean recordLoaded = false;


            // Check the namespace to know if I have a match...
            try
            { xmlrecord.LoadXml(xmlRecord); }
            catch (XmlException)
            { return null; }

            // Accepts the record if a prefix for gmd is in scope on the root, or if the root
            // itself is in gmd. The second test covers a default-namespace declaration, where the
            // prefix is empty.
            string currentPrefix = xmlrecord.DocumentElement.GetPrefixOfNamespace("http://www.isotc211.org/2005/gmd");
            if (string.IsNullOrEmpty(currentPrefix) && xmlrecord.DocumentElement.NamespaceURI != "http://www.isotc211.org/2005/gmd")
            {
                return null; // We only support gmd:MD_Metadata for this viewer
            }

            // Schema Identification Step
            if (xmlrecord.DocumentElement.LocalName == "MD_Metadata")
            {
                recordLoaded = true;
                // Bind the XML to the control's data context so all of the fields don't need to be initialized seperately

                XmlDataProvider prov = new XmlDataProvider();
                // The XPath prefixes below resolve through this manager, so they match by
                // namespace URI whatever prefixes the record declares. The same manager is given
                // to the data provider for the controls' XPath bindings.
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlrecord.NameTable);
                nsmgr.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
                nsmgr.AddNamespace("gco", "http://www.isotc211.org/2005/gco");
                nsmgr.AddNamespace("gml", "http://www.opengis.net/gml");
                nsmgr.AddNamespace("gts", "http://www.isotc211.org/2005/gts");
                nsmgr.AddNamespace("srv", "http://www.isotc211.org/2005/srv");
                nsmgr.AddNamespace("geonet", "http://www.fao.org/geonetwork");
                nsmgr.AddNamespace("ows", "http://www.opengis.net/ows");
                nsmgr.AddNamespace("ogc", "http://www.opengis.net/ogc");
                prov.XmlNamespaceManager = nsmgr;
                prov.Document = xmlrecord;

                // Only the first distributor organisation name is tested, upper-cased invariantly.
                // "IxveMex Data Centre" qualifies; a missing name does not.
                XmlNode orgNameNode = xmlrecord.SelectSingleNode("/gmd:MD_Metadata/gmd:distributionInfo/gmd:MD_Distribution/gmd:distributor/gmd:MD_Distributor/gmd:distributorContact/gmd:CI_ResponsibleParty/gmd:organisationName/gco:CharacterString",
                  nsmgr);

                if (orgNameNode == null)
                    return null;
                if (!orgNameNode.InnerText.ToUpperInvariant().Contains("IXVEMEX"))
                    return null;

                // View names are compared case-sensitively against full, summary and brief.
                if (viewName == "full")
                {
                    viewer.UserControl = new IxveMexFull();
                }
                else
                {
                    if (viewName == "summary")
                    {
                        viewer.UserControl = new IxveMexSummary();
                    }
                    else
                    {
                        if (viewName == "brief")
                        {
                            viewer.UserControl = new IxveMexBrief();
                        }
                    }
                }
                // The XAML controls bind their fields through this data context.
                viewer.UserControl.DataContext = prov;

             
                viewer.IsEditable = false;
                orgNameNode = xmlrecord.SelectSingleNode("/gmd:MD_Metadata/gmd:fileIdentifier/gco:CharacterString",
                 nsmgr);
                // If we've made it this far the schema of this XML is of type "gmd"
                viewer.OutputSchema = "http://www.isotc211.org/2005/gmd";

                // Process OnlineResources first as there is more than one
                XmlNodeList onlineResources = xmlrecord.SelectNodes("/gmd:MD_Metadata/gmd:distributionInfo/gmd:MD_Distribution/gmd:transferOptions/gmd:MD_DigitalTransferOptions/gmd:onLine/gmd:CI_OnlineResource", nsmgr);
                // Every CI_OnlineResource with a linkage becomes one distribution option, in
                // document order. Protocol, description and name are optional and stay null when
                // absent. Text is trimmed, so whitespace around a URL in the XML is dropped.
                if (onlineResources != null)
                {
                    foreach (XmlNode onlineResource in onlineResources)
                    {
                        string uri = null;
                        string fn_ServiceProtocol = null;
                        string fn_ServiceName = null;
                        string fn_ServiceType = null;

                        XmlElement el = onlineResource as XmlElement;
                        if (el != null)
                        {
                            // Children are matched by local name and the gmd namespace, whatever
                            // prefix the record uses; a resource without a linkage is skipped.
                            XmlElement linkEl = el["linkage", "http://www.isotc211.org/2005/gmd"];
                            if (linkEl == null)
                                continue;

                            uri = linkEl.InnerText.Trim();

                            XmlElement protocolEl = el["protocol", "http://www.isotc211.org/2005/gmd"];
                            if (protocolEl != null)
                            {
                                fn_ServiceProtocol = protocolEl.InnerText.Trim();
                            }
                            XmlElement descEl = el["description", "http://www.isotc211.org/2005/gmd"];
                            if (descEl != null)
                            {
                                // The description goes into the fourth DistributionInfo argument,
                                // matching the full view's link handler.
                                fn_ServiceType = descEl.InnerText.Trim();
                            }
                            XmlElement nameEl = el["name", "http://www.isotc211.org/2005/gmd"];
                            if (nameEl != null)
                            {
                                fn_ServiceName = nameEl.InnerText.Trim();
                            }

                            // Now add the Distribution option.
                            viewer.DistributionOptionsInternal.Add(new DistributionInfo(uri, fn_ServiceProtocol, fn_ServiceName, fn_ServiceType));

                        }
                    }
                }    

                // Only the first bounding box of the data identification extent is read.
                orgNameNode = xmlrecord.DocumentElement.SelectSingleNode("/gmd:MD_Metadata/gmd:identificationInfo/gmd:MD_DataIdentification/gmd:extent/gmd:EX_Extent/gmd:geographicElement/gmd:EX_GeographicBoundingBox",
                    nsmgr);
                if (orgNameNode != null)
                {

                    XmlElement bbElement = orgNameNode as XmlElement;
                    if (bbElement != null)
                    {
                        XmlElement westBoundLongElement = bbElement["westBoundLongitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement eastBoundLongElement = bbElement["eastBoundLongitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement northBoundLatElement = bbElement["northBoundLatitude", "http://www.isotc211.org/2005/gmd"];
                        XmlElement southBoundLatElement = bbElement["southBoundLatitude", "http://www.isotc211.org/2005/gmd"];
                        // All four edges must be present; otherwise no bounding box is set.
                        if (westBoundLongElement != null && eastBoundLongElement != null && northBoundLatElement != null && southBoundLatElement != null)
                        {
                            try
                            {
                                // Invariant culture expects a decimal point whatever the user's
                                // locale. A value like "12,5" fails to parse; the catch below then
                                // leaves the box unset, and the viewer is still returned.
                                Double minx = Double.Parse(westBoundLongElement.InnerText, System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture);
                                Double maxx = Double.Parse(eastBoundLongElement.InnerText, System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture);
                                Double maxy = Double.Parse(northBoundLatElement.InnerText, System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture);
                                Double miny = Double.Parse(southBoundLatElement.InnerText, System.Globalization.NumberStyles.Float,
                                  System.Globalization.CultureInfo.InvariantCulture);
                                // Edges map west to minx, south to miny, east to maxx and north to
                                // maxy. West -10, south 40, east 5 and north 55 give (-10, 40, 5,
                                // 55).
                                viewer.BoundingBox = new LANVARIO.Ogc.Ows.BoundingBox(minx, miny, maxx, maxy);
                            }
                            catch (Exception)
                            { }

                        }
                    }
                }   


            }
            // Reached with recordLoaded false only when the root is not named MD_Metadata.
            if (!recordLoaded)
                return null;

            return viewer;
        }

        /// <summary>
        /// No editor is provided. With CanEditMetadataRecord returning false and IsEditable false,
        /// these records are view-only.
        /// </summary>
        public IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {

            return null;
        }

        public Boolean CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo)
        {
            return false;
        }

    }

    /// <summary>
    /// Adds nothing to SchemaViewerBase; GetViewerForRecord creates one per record.
    /// </summary>
    class SchemaViewer : SchemaViewerBase
    {
        public SchemaViewer()
        { }
    }
}
