/*
 * Looks up Outlook contacts by name through asynchronous Outlook AdvancedSearch calls over the
 * cached folders, or by phone number through a phone number cache. A name search registers a
 * SearchInfo under a new GUID and passes that GUID as each folder search's tag.
 * HandleSearchComplete later uses the returned tag to find the SearchInfo, stream matching
 * contacts to its callback, and fire the completion callback once every folder search has
 * reported. A static semaphore shared by all instances limits how many folder searches can be
 * outstanding at once.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using NLog;
using OutlookConnector.Infrastructure.Config;
using OutlookConnector.Infrastructure.Extensions;
using OutlookConnector.Interop.Extensions;
using OutlookConnector.Model;
using Microsoft.Office.Interop.Outlook;

namespace OutlookConnector.Interop
{
    public partial class ContactSearcher : IDisposable
    {
        /// <summary>
        /// Per-request state for a multi-folder search, shared between the thread that starts the
        /// searches and the completion handler.
        /// </summary>
        private class SearchInfo
        {
            public SearchInfo()
            {
                Searches = new List<Search>();
            }

            public Action<Contact> Callback { get; set; }
            public Action<int> CompletedCallback { get; set; }
            public List<Search> Searches { get; set; }
            /// <summary>
            /// Starts at the number of folders searched and is decremented with Interlocked as each
            /// folder completes, so reaching zero means the request is done.
            /// </summary>
            public int SearchesCount = 0;
            /// <summary>
            /// Sums the raw result counts of all folder searches, including contacts later skipped
            /// for having no number or for exceeding the per-folder cap.
            /// </summary>
            public int TotalResultCountEstimated = 0;
        }

        // ReSharper disable once InconsistentNaming
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        private const int MaxConcurrentNameSearches = 2;

        private readonly _Application outlookApp;
        private readonly PhoneNumberCache _phoneNumberCache;
        /// <summary>
        /// Static, so the limit of two applies across all ContactSearcher instances; a slot is
        /// taken before each AdvancedSearch and given back when its name search completes.
        /// </summary>
        private static System.Threading.Semaphore _semaphore = new System.Threading.Semaphore(MaxConcurrentNameSearches, MaxConcurrentNameSearches);

        /// <summary>
        /// Keyed by the search GUID that Outlook hands back as the Search tag, which is the only
        /// link from a completed search to its caller.
        /// </summary>
        private readonly ConcurrentDictionary<string, SearchInfo> nameCallbackDictionary;
        private readonly ConcurrentDictionary<string, SearchInfo> numberCallbackDictionary;

        public MapiFolderCache MapiFolderCache { get; set; }

        /// <summary>
        /// Reads the add-in's current settings on every access, so changes to the search fields
        /// affect the next query built.
        /// </summary>
        private Settings settings
        {
            get
            {
                return AddinModule.CurrentInstance.Settings;
            }
        }

        public void FindContactsByName(string searchTerm, Action<Contact> contactFoundCallback, Action<int> completedCallback)
        {
            var nameSearchCriteria = GetNameSearchCriteria(searchTerm);
            // An empty or whitespace-only term yields no criteria, so no search is started and
            // neither callback is ever invoked.
            if (nameSearchCriteria.IsNullOrWhitespace())
                return;

            var searchId = Guid.NewGuid().ToString();

            // SearchesCount must equal the number of AdvancedSearch calls started below, or the
            // completion callback fires early or never.
            var searchInfo = new SearchInfo
            {
                Callback = contactFoundCallback,
                CompletedCallback = completedCallback,
                SearchesCount = MapiFolderCache.CachedFolders.Count
            };
            // we need to correlate the searches comming back with this Callback, as there is no other way to do this
            if (nameCallbackDictionary.TryAdd(searchId, searchInfo) == false)
                throw new InvalidOperationException("Can't register in callbackDictionary");

            // we cache our folders so that we don't requery outlookFolders
            foreach (var folder in MapiFolderCache.CachedFolders)
            {
                // Blocks the caller until an earlier folder search completes when two are already
                // outstanding.
                _semaphore.WaitOne();
                logger.Trace("AdvancedSearch('{0}', {1}, true, {2})", folder.FolderPath, nameSearchCriteria, searchId);
                Search searchObject;
                try
                {
                    // The folder path is wrapped in single quotes as AdvancedSearch's scope syntax
                    // requires; searchId is the tag used to correlate the completion.
                    searchObject = outlookApp.AdvancedSearch("'" + folder.FolderPath + "'", nameSearchCriteria, true, searchId);
                }
                catch
                {
                    // Gives the slot back because no completion will arrive for a search that
                    // failed to start; the exception still propagates to the caller.
                    _semaphore.Release();
                    throw;
                }
                searchInfo.Searches.Add(searchObject);
            }
        }

        /// <summary>
        /// Builds a DASL filter, for example "John Smith" becomes (givenName or surname starts with
        /// 'John') AND (givenName or surname starts with 'Smith'), OR full name starts with 'John
        /// Smith', all ANDed with a check that at least one configured field is non-null.
        /// </summary>
        private string GetNameSearchCriteria(string searchTerm)
        {
            // create one contains for each part of the search term
            var searchCriteria = string.Empty;
            // Splitting on single spaces with empty entries removed means repeated spaces do not
            // create empty clauses.
            var searchParts = searchTerm.Split(new[] {" "}, StringSplitOptions.RemoveEmptyEntries);
            foreach (var searchPart in searchParts)
            {
                if (!string.IsNullOrEmpty(searchCriteria))
                    searchCriteria += " AND ";

                // Single quotes are doubled to escape them inside the DASL string literal, so
                // "O'Brien" is searched as 'O''Brien%'.
                searchCriteria += string.Format("(\"urn:schemas:contacts:givenName\" like '{0}%' OR \"urn:schemas:contacts:sn\" like '{0}%')", searchPart.Replace("'", "''"));
            }

            if (string.IsNullOrEmpty(searchCriteria))
                return null;

            // The whole term is also matched against the full-name field, so a contact whose name
            // is stored in a different word order can still match.
            searchCriteria = string.Format("({0}) OR \"urn:schemas:contacts:cn\" like '{1}%'", searchCriteria, searchTerm.Replace("'", "''"));
            {
                // Setting names that map to no DASL name are dropped before building the presence
                // condition.
                var outlookFieldNamesToSearchIn = settings.SearchFields.Select(ContactController.MapToDASLName).Where(x => x.IsNotNullOrWhitespace()).ToList();
                {
                    var searchInFieldsCondition = string.Join(" OR ", outlookFieldNamesToSearchIn.Select(x => string.Format(" NOT({0} IS NULL) ", x)));
                    {
                        var queryWithSearchFieldPresetCondition = string.Format("({0}) AND ({1})", searchCriteria, searchInFieldsCondition);
                        return queryWithSearchFieldPresetCondition;
                    }
                }
            }
        }

        /// <summary>
        /// Handles a completed Search by looking up its tag, first among name searches and then
        /// among number searches; any exception is logged and swallowed so it never escapes the
        /// handler.
        /// </summary>
        private void HandleSearchComplete(Search searchObject)
        {
            try
            {
                if (searchObject == null)
                {
                    logger.Warn("searchObject returned was null");
                    return;
                }
                if (searchObject.Results == null)
                {
                    logger.Warn("searchObject.Results was null");
                    return;
                }

                logger.Trace("HandleSearchComplete: searchObject.Results.Count is {0}", searchObject.Results.Count);
                SearchInfo searchInfo;
                if (nameCallbackDictionary.TryGetValue(searchObject.Tag, out searchInfo))
                {
                    // The slot is released as soon as the tag is recognised as a name search,
                    // before the results are processed.
                    _semaphore.Release();
                    var addedContactsCount = 0;
                    Interlocked.Add(ref searchInfo.TotalResultCountEstimated, searchObject.Results.Count);
                    foreach (ContactItem result in searchObject.Results)
                    {
                        var contact = result.MapToContact(settings.SearchFields, false);

                        // Only contacts with at least one non-blank number are passed on, and at
                        // most 20 are reported per folder search.
                        if (contact.Numbers.Any(n => n.Value.IsNotNullOrWhitespace()))
                        {
                            addedContactsCount++;
                            searchInfo.Callback.Invoke(contact);

                            if (addedContactsCount >= 20)
                                break;
                        }
                    }
                    // Only the handler that brings the count to zero invokes the completion
                    // callback, so it runs once per request even when folders complete
                    // concurrently.
                    var searchesCountAfterDecrement = Interlocked.Decrement(ref searchInfo.SearchesCount);
                    if (searchesCountAfterDecrement == 0)
                        // we are done with the query, from a logic standpoint, that doesn't mean all items were already processed through and into the sink yet
                        searchInfo.CompletedCallback.Invoke(searchInfo.TotalResultCountEstimated);
                    return;
                }

                // Serialises number-search completions that share a tag, so the entry is removed
                // and its callback invoked at most once.
                lock (searchObject.Tag)
                {
                    if (numberCallbackDictionary.TryGetValue(searchObject.Tag, out searchInfo))
                    {
                        foreach (ContactItem result in searchObject.Results)
                        {
                            var contact = result.MapToContact(settings.SearchFields, true);

                            if (contact.Numbers.Any())
                            {
                                {
                                    SearchInfo searchInfo2;
                                    // The entry is removed before the callback runs, so later
                                    // completions for the same tag find nothing and fall through
                                    // to the warning.
                                    numberCallbackDictionary.TryRemove(searchObject.Tag, out searchInfo2);
                                }
                                searchInfo.Callback.Invoke(contact);
                                break;
                            }
                        }
                        return;
                    }
                }
                logger.Warn("Could not get callback from callbackDictionary for searchId {0}", searchObject.Tag);
            }
            catch (System.Exception ex)
            {
                logger.WarnException("Error in search callback", ex);
            }
        }

        /// <summary>
        /// Resolves the number synchronously from the phone number cache and reports only the first
        /// match; if there is no match, the callback is not invoked.
        /// </summary>
        public void FindContactByNumber(string searchTerm, Action<Contact> callback)
        {
            // use PhoneNumberCache to find callers, this should be much faster than finding by potential DASL queries
            var contactsFor = _phoneNumberCache.GetContactsFor(searchTerm);
            var firstContactFor = contactsFor.FirstOrDefault();
            if (firstContactFor != null)
            {
                callback.Invoke(firstContactFor);
            }
        }

        private string RemoveCountryCode(string searchTerm)
        {
            // Strips a leading plus sign followed by three digits and then any leading zeros, so
            // "+4930123" becomes "0123" and then "123".
            var numberToSearchFor = Regex.Replace(searchTerm, "^\\+\\d\\d\\d", "");
            numberToSearchFor = numberToSearchFor.TrimStart('0');
            return numberToSearchFor;
        }

        /// <summary>
        /// Builds an OR of substring LIKE tests across all configured search fields, for example
        /// ("field1" LIKE '%123%' OR "field2" LIKE '%123%').
        /// </summary>
        private string GetNumberSearchCriteria(string searchTerm)
        {
            var result = "(";
            foreach (string fieldName in settings.SearchFields)
            {
                result += "\"" + ContactController.MapToDASLName(fieldName) + "\" LIKE '%" + searchTerm.Replace("'", "''") + "%' OR ";
            }
            // Removes the trailing " OR " left after the last field; with no fields configured the
            // result is "()".
            result = Regex.Replace(result, " OR $", "");
            result += ")";
            return result;
        }
    }
}
