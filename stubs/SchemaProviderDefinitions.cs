// Stand-in for the catalog browser's plug-in API (namespace SchemaProviderDefinitions): only the
// members that the plug-in calls and that the host reads. The real API comes with the host.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Xml;
using LANVARIO.Ogc.Ows;

namespace SchemaProviderDefinitions
{
    public interface ISchemaInfo
    {
    }

    public interface IRecordViewer
    {
        UserControl UserControl { get; }
        IEnumerable<DistributionInfo> DistributionOptions { get; }
        BoundingBox BoundingBox { get; }
    }

    public interface ISchemaViewerProvider
    {
        IRecordViewer GetViewerForRecord(String viewName, String xmlRecord, ISchemaInfo schemaInfo);
        IRecordViewer GetEditorForRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
        Boolean CanEditMetadataRecord(IRecordViewer inputRecord, ISchemaInfo schemaInfo);
    }

    public enum SearchSemantic
    {
        Title,
        Abstract,
        Keyword,
        General
    }

    public interface ISearchSemanticsDefinition
    {
        IList<string> GetFieldNames(SearchSemantic semantic);
        XmlNamespaceManager Namespaces { get; }
    }

    public interface ISearchSemanticsProvider
    {
        bool ActiveByDefault { get; }
        ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey);
    }

    /// <summary>
    /// Keeps the field names registered under each semantic; a subclass fills them in through the
    /// Set...Fields methods, which this class never calls itself.
    /// </summary>
    public abstract class SearchSemanticsBase : ISearchSemanticsDefinition
    {
        protected XmlNamespaceManager _namespaces = new XmlNamespaceManager(new NameTable());
        private readonly Dictionary<SearchSemantic, List<string>> _fieldNames = new Dictionary<SearchSemantic, List<string>>();

        public XmlNamespaceManager Namespaces
        {
            get { return _namespaces; }
        }

        public IList<string> GetFieldNames(SearchSemantic semantic)
        {
            List<string> names;
            return _fieldNames.TryGetValue(semantic, out names) ? names.AsReadOnly() : new List<string>().AsReadOnly();
        }

        protected void AddFieldName(SearchSemantic semantic, string fieldName)
        {
            List<string> names;
            if (!_fieldNames.TryGetValue(semantic, out names))
            {
                names = new List<string>();
                _fieldNames.Add(semantic, names);
            }
            names.Add(fieldName);
        }

        protected abstract void SetTitleFields();
        protected abstract void SetAbstractFields();
        protected abstract void SetKeywordFields();
        protected abstract void SetCreationDateFields();
        protected abstract void SetPublishedDateFields();
        protected abstract void SetModifiedDateFields();
        protected abstract void SetGeneralDateFields();
        protected abstract void SetNamespaces();
    }

    public class DistributionInfo
    {
        public DistributionInfo(string url, string protocol, string name, string description)
        {
            Url = url;
            Protocol = protocol;
            Name = name;
            Description = description;
        }

        public string Url { get; private set; }
        public string Protocol { get; private set; }
        public string Name { get; private set; }
        public string Description { get; private set; }
    }

    /// <summary>
    /// The host's launcher for a distribution option; the plug-in passes null and false for the
    /// last two arguments.
    /// </summary>
    public interface IDistributionInfoLauncher
    {
        void LaunchUrl(DistributionInfo distributionInfo, object context, bool option);
    }
}
