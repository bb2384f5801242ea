/*
 * Supplies search field mappings for ISO 19139 gmd metadata records. When constructed, the
 * semantics class fills its title, abstract, keyword and general date fields and registers the gmd
 * namespace prefix. Creation, publication and modification dates get no fields. The provider hands
 * out a new instance only for the gmd:MD_Metadata support key.
 */
using System;
using SchemaProviderDefinitions;

namespace VelteRel
{
    public class IxveMexSearchSemantics : SearchSemanticsBase
    {
        /// <summary>
        /// All registration happens here, once per instance; every overridden setter is reached
        /// from these three calls.
        /// </summary>
        public IxveMexSearchSemantics()
        {
            SetTextFields();
            SetDateFields();
            SetNamespaces();
        }

        private void SetTextFields()
        {
            SetTitleFields();
            SetAbstractFields();
            SetKeywordFields();
        }

        protected override void SetTitleFields() // title and alternate title
        {

            AddFieldName(SearchSemantic.Title, "gmd:title");
            AddFieldName(SearchSemantic.Title, "altTitle");

        }

        protected override void SetAbstractFields()
        {
            AddFieldName(SearchSemantic.Abstract, "gmd:abstract");
        }

        protected override void SetKeywordFields()
        {
            AddFieldName(SearchSemantic.Keyword, "gmd:keyword");
        }


        private void SetDateFields()
        {
            SetCreationDateFields();
            SetPublishedDateFields();
            SetModifiedDateFields();
            SetGeneralDateFields();
        }

        protected override void SetCreationDateFields()
        {
            // there are no document creation date fields in the gmd schema
        }

        protected override void SetPublishedDateFields()
        {
            // there are no publication date fields in the iso 19139 schema
        }

        protected override void SetModifiedDateFields()
        {
            // there are no content modified date fields in the gmd schema
        }

        protected override void SetGeneralDateFields()
        {
            AddFieldName(SearchSemantic.General, "gmd:date");
            AddFieldName(SearchSemantic.General, "gmd:dateStamp");
            // The date stamp is listed both as the element itself and as its gco:DateTime child
            // path.
            AddFieldName(SearchSemantic.General, "gmd:dateStamp/gco:DateTime");
        }

        protected override void SetNamespaces()
        {
            _namespaces.AddNamespace("gmd", "http://www.isotc211.org/2005/gmd");
        }

    }

    class IxveMexSchemaSearchDefinitionImpl : ISearchSemanticsProvider
    {
        /// <summary>
        /// Always false, so GetSearchSemantics depends only on the key.
        /// </summary>
        public bool ActiveByDefault
        {
            get { return false; }
        }

        public ISearchSemanticsDefinition GetSearchSemantics(string providerSupportKey)
        {
            // The comparison ignores case, so "GMD:md_metadata" also matches. Any other key,
            // including null, gives null.
            if (ActiveByDefault == true || string.Compare(providerSupportKey, "gmd:MD_Metadata", StringComparison.InvariantCultureIgnoreCase) == 0)
            {
                return new IxveMexSearchSemantics();
            }
            else
            {
                return null;
            }

        }

    }
}
