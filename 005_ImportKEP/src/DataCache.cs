/*
 * Two process-wide hashtables, shared statically and never assigned here.
 */
using System.Collections;

internal class DataCache
{
    internal static Hashtable CacheTable;
    internal static Hashtable LookupTable;
}
