/*
 * Holds one static enumerator over JSON property name and token pairs, shared process-wide and
 * null until assigned.
 */
using System.Collections.Generic;
using System.Collections;



namespace Singletons
{
    internal sealed class JsonPropertyHolder
    {
        internal static IEnumerator<KeyValuePair<string, Newtonsoft.Json.Linq.JToken>> PropertyEnumerator;
    }

}
