/*
 * Collects the plug-in's search provider through Register and checks two cases: a metadata root
 * written in odd case still gets fixed field names for each semantic plus the gmd namespace, while
 * any other root gets null.
 */
using System.Collections.Generic;
using SchemaProviderDefinitions;
using VelteRel;
using Xunit;

namespace VelteRel.Tests
{
    public class SearchSemanticsTests
    {
        private static ISearchSemanticsProvider CollectSearchProvider()
        {
            List<ISearchSemanticsProvider> providers = new List<ISearchSemanticsProvider>();
            Register.AddProviders(providers);
            // Assert.Single fails the test unless Register adds exactly one search provider, and
            // returns that one.
            return Assert.Single(providers);
        }

        [Fact]
        public void MetadataRootInAnyCaseGetsTheGmdFieldNamesAndNamespace()
        {
            ISearchSemanticsDefinition semantics = CollectSearchProvider().GetSearchSemantics("GMD:md_metadata");

            Assert.NotNull(semantics);
            // The expected lists are compared in order, so the provider must register the names in
            // this order.
            Assert.Equal(new[] { "gmd:title", "altTitle" }, semantics.GetFieldNames(SearchSemantic.Title));
            Assert.Equal(new[] { "gmd:abstract" }, semantics.GetFieldNames(SearchSemantic.Abstract));
            Assert.Equal(new[] { "gmd:keyword" }, semantics.GetFieldNames(SearchSemantic.Keyword));
            Assert.Equal(new[] { "gmd:date", "gmd:dateStamp", "gmd:dateStamp/gco:DateTime" }, semantics.GetFieldNames(SearchSemantic.General));
            Assert.Equal("http://www.isotc211.org/2005/gmd", semantics.Namespaces.LookupNamespace("gmd"));
        }

        [Fact]
        public void OtherRootGetsNoSemantics()
        {
            Assert.Null(CollectSearchProvider().GetSearchSemantics("csw:Record"));
        }
    }
}
