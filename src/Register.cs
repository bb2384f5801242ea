/*
 * Static entry points that add this assembly's providers to a given collection. The viewer
 * overload adds one IxveMexSchemaViewerProviderImpl; the search overload adds one
 * IxveMexSchemaSearchDefinitionImpl.
 */
using System.Collections.Generic;
using SchemaProviderDefinitions;


namespace VelteRel
{
    public static class Register
    {
        public static void AddProviders(ICollection<ISchemaViewerProvider> list)
        {
            list.Add(new IxveMexSchemaViewerProviderImpl());
        }

        public static void AddProviders(ICollection<ISearchSemanticsProvider> list)
        {
            list.Add(new IxveMexSchemaSearchDefinitionImpl());
        }

    }
}
