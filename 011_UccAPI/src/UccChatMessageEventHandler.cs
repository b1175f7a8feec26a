/*
 * Declares an internal callback taking a jabber id and a string property bag.
 */
using System.Collections.Generic;

namespace UccAPI
{
    internal delegate void CustomUccChatMessageEventHandler(string jabberId, Dictionary<string, string> propertyBag);
}
