/*
 * Wraps the UCI function key service for the rest of the API. UccFunctionKey and
 * UccFunctionKeySearchResult copy Java-side key and search objects into serializable .NET data
 * contracts, and UccFunctionKeys owns the link to the service. ConnectToUci must run first: it
 * subscribes to key events and obtains the request interface. Every method that calls the service
 * returns early, or yields an empty or null result, while that interface is unset. Server pushes
 * and the initial load rebuild a cached key list and id dictionary under one lock, then report the
 * changes through UccEventQueue. The Async methods run their synchronous counterparts on a
 * thread-pool task and deliver the results as queued events instead of return values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using de.cyteren.integration.uci.java.v30.messages.events;
using de.cyteren.integration.uci.v30.client;
using UCI = de.cyteren.integration.uci.java.v30.messages.requests;
using UCT = de.cyteren.integration.uci.java.v30.types;

namespace UccAPI
{
    /// <summary>
    /// Serializable snapshot of one function key. Its properties are plain values copied from the
    /// Java object, so it follows later server changes only when UpdateUccFunctionKey is called on
    /// it.
    /// </summary>
    [DataContract( Name = "UccFunctionKey" )]
    public class UccFunctionKey
    {
        /// <summary>
        /// Copies every field from the UCI key, converting state and type through UccUtils. Only
        /// busy lamp field keys read the remote user state; other types get a default UccUserState,
        /// so UserState is never null after construction.
        /// </summary>
        internal UccFunctionKey( UCT.FunctionKey funcKey )
        {
            Id            = funcKey.getId();
            ImageHash     = funcKey.getImageHash();
            Name          = funcKey.getName();
            Position      = funcKey.getPosition();
            State         = UccUtils.ConvertFunctionKeyState( funcKey.getState() );
            KeyType       = UccUtils.ConvertFunctionKeyType( funcKey.getType() );
            Email         = funcKey.getEmail();
            HomePhone     = funcKey.getHomePhoneNumber();
            InternalPhone = funcKey.getInternalPhoneNumber();
            JabberId      = funcKey.getChatId();
            MobilePhone   = funcKey.getMobilePhoneNumber();
            Phone         = funcKey.getPhoneNumber();
            Phone2        = funcKey.getPhoneNumber2();

            // When the main and internal numbers match, Phone is blanked so the number appears
            // only as InternalPhone. For example, both "204" leaves Phone "" and InternalPhone
            // "204". Two null numbers also compare equal, which turns Phone into an empty string.
            if( Phone == InternalPhone )
            {
                Phone = string.Empty;
            }

            if( UccFunctionKeyType.TypeBusyLampField == KeyType )
            {
                UserState = new UccUserState( funcKey.getUserState() );

                m_logger.Trace( "Key {0}, name: {1}, type: {2}, state: {3}", Id, Name, KeyType, State );
                m_logger.Trace( "TelState: {0}, XMPP: {1}, msg:\"{2}\", DND: {3}, Redirect always: {4}",
                    UserState.TelephonyState, UserState.ChatPresence, UserState.ChatPresenceMessage, UserState.DoNotDisturb, UserState.RedirectAlways );
            }
            else
            {
                UserState = new UccUserState();

                m_logger.Trace( "Key {0}, name: {1}, type: {2}, state: {3}", Id, Name, KeyType, State );
            }
        }

        /// <summary>
        /// Refreshes the changeable fields of an existing key in place. Id, Position and KeyType
        /// keep their construction values, so the KeyType test below uses the type the key had when
        /// first created. Avatar is left alone; the caller refreshes it when the image hash
        /// changes.
        /// </summary>
        internal void UpdateUccFunctionKey( UCT.FunctionKey funcKey )
        {
            ImageHash     = funcKey.getImageHash();
            Name          = funcKey.getName();
            State         = UccUtils.ConvertFunctionKeyState( funcKey.getState() );
            Email         = funcKey.getEmail();
            HomePhone     = funcKey.getHomePhoneNumber();
            InternalPhone = funcKey.getInternalPhoneNumber();
            JabberId      = funcKey.getChatId();
            MobilePhone   = funcKey.getMobilePhoneNumber();
            Phone         = funcKey.getPhoneNumber();
            Phone2        = funcKey.getPhoneNumber2();

            // Same phone blanking as in the constructor.
            if( Phone == InternalPhone )
            {
                Phone = string.Empty;
            }

            if( UccFunctionKeyType.TypeBusyLampField == KeyType )
            {
                UserState = new UccUserState( funcKey.getUserState() );

                m_logger.Trace( "Key {0}, name: {1}, type: {2}, state: {3}", Id, Name, KeyType, State );
                m_logger.Trace( "TelState: {0}, XMPP: {1}, msg:\"{2}\", DND: {3}, Redirect always: {4}",
                    UserState.TelephonyState, UserState.ChatPresence, UserState.ChatPresenceMessage, UserState.DoNotDisturb, UserState.RedirectAlways );
            }
            else
            {
                UserState = new UccUserState();

                m_logger.Trace( "Key {0}, name: {1}, type: {2}, state: {3}", Id, Name, KeyType, State );
            }
        }

        [DataMember]
        public String Id { get; set; }

        [DataMember]
        public String ImageHash { get; set; }

        /// <summary>
        /// Not filled from the UCI key. UccFunctionKeys sets it from the bitmap cache or the
        /// server, and it stays null when the key has no image hash or no image was found.
        /// </summary>
        [DataMember]
        public Image Avatar { get; set; }

        [DataMember]
        public String Name { get; set; }

        [DataMember]
        public Int32 Position { get; set; }

        [DataMember]
        public UccFunctionKeyState State { get; set; }

        [DataMember]
        public UccFunctionKeyType KeyType { get; set;  }

        [DataMember]
        public UccUserState UserState { get; set; }

        [DataMember]
        public string Email { get; set; }

        [DataMember]
        public string HomePhone { get; set; }

        [DataMember]
        public string InternalPhone { get; set; }

        [DataMember]
        public string JabberId { get; set; }

        [DataMember]
        public string MobilePhone { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Phone2 { get; set; }

        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// Result of one function key search: the search id and term, plus the matching keys in the
    /// order the result map's values iterate.
    /// </summary>
    [DataContract( Name = "UccFunctionKeySearchResult" )]
    public class UccFunctionKeySearchResult
    {
        /// <summary>
        /// Builds a result for a known term and id that holds no keys yet.
        /// </summary>
        internal UccFunctionKeySearchResult( String searchTerm, String searchId )
        {
            SearchId      = searchId;
            SearchTerm    = searchTerm;
            FunctionKeys  = new List<UccFunctionKey>();
        }

        /// <summary>
        /// Copies a UCI search result. A null or failing entry is skipped, so one bad key does not
        /// drop the rest. If reading the result map itself fails, the key list stays empty but
        /// SearchId and SearchTerm are still set.
        /// </summary>
        internal UccFunctionKeySearchResult( UCT.FunctionKeySearchResult searchResult )
        {
            SearchId     = searchResult.getSearchId();
            SearchTerm   = searchResult.getSearchTerm();
            FunctionKeys = new List<UccFunctionKey>();

            m_logger.Trace( "Term: {0}, search ID: {1}", SearchTerm, SearchId );

            try
            {
                // Only the map values are used; the map's keys are ignored.
                java.util.Collection results = searchResult.getResultList().values();

                if( false == results.isEmpty() )
                {
                    m_logger.Trace( "Term: {0}, search ID: {1}, result count: {2}", SearchTerm, SearchId, results.size() );
                    
                    java.util.Iterator iterator = results.iterator();
                    
                    while( iterator.hasNext() )
                    {
                        try
                        {
                            UCT.FunctionKey funcKey = (UCT.FunctionKey)iterator.next();
                            
                            if( null == funcKey )
                            {
                                continue;
                            }

                            UccFunctionKey key = new UccFunctionKey( funcKey );

                            FunctionKeys.Add( key );
                        }
                        catch( Exception ex )
                        {
                            m_logger.ErrorException( "Copy function key search results" , ex );
                        }
                    }
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "" , ex );
            }
        }
        
        [DataMember]
        public String SearchId { get; set; }

        [DataMember]
        public String SearchTerm { get; set; }

        [DataMember]
        public List<UccFunctionKey> FunctionKeys { get; set;  }

        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();
    }

    /// <summary>
    /// Receives function key events from the UCI proxy through its UciFunctionKeyEvents
    /// implementation and forwards user requests to the proxy. m_cachedFunctionKeys doubles as the
    /// lock for both key caches, while m_functionKeySearchRequestIds serves as its own lock.
    /// </summary>
    public class UccFunctionKeys : UciFunctionKeyEvents
    {
        /// <summary>
        /// Starts unbound; no server traffic happens until ConnectToUci obtains the request
        /// interface.
        /// </summary>
        internal UccFunctionKeys( UccServerConnection serverConnection )
        {
            m_serverConnection   = serverConnection;
            m_proxy              = null;
            m_functionKeyRequests = null;
        }

        /// <summary>
        /// Binds to a proxy. A null proxy is ignored, and so is the same proxy while its requests
        /// are still held. Otherwise the previous binding is torn down first, which clears the
        /// caches. If the proxy offers no function key requests, m_proxy is kept but
        /// m_functionKeyRequests stays null, and every service call becomes a no-op until the next
        /// connect.
        /// </summary>
        internal void ConnectToUci( UciProxy proxy )
        {
            try
            {
                m_logger.Trace( "" );

                if( null == proxy )
                {
                    return;
                }

                if( proxy.Equals( m_proxy ) && null != m_functionKeyRequests )
                {
                    m_logger.Trace( "Already connected to UCI -> ignore" );
                    return;
                }

                DisconnectFromUci();

                m_proxy = proxy;
                
                if( true == m_proxy.providesRequests( typeof( UCI.UciFunctionKeyRequests ) ) )
                {
                    // Events are subscribed only when the request interface is available.
                    m_proxy.subscribeEvents( this , typeof( UciFunctionKeyEvents ) );
                    m_functionKeyRequests = (UCI.UciFunctionKeyRequests)m_proxy.getRequests( typeof( UCI.UciFunctionKeyRequests ) );
                };
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "Initialize function key requests" , ex );
            }
        }

        /// <summary>
        /// Loads the key list on a thread-pool task so the caller is not blocked. The outcome
        /// arrives as the UccFunctionKeysChangedEvent raised by functionKeysChanged.
        /// </summary>
        internal void GetInitialDataAsync()
        {
            m_logger.Trace( "" );

            Task.Factory.StartNew( () =>
            {
                try
                {
                    GetInitialData();
                }
                catch( Exception ex )
                {
                    m_logger.ErrorException( "GetInitialDataAsync" , ex );
                }
            } );
        }

        private void GetInitialData()
        {
            // Reads the field once into a local, so a concurrent DisconnectFromUci that nulls the
            // field cannot swap the reference mid-run.
            UCI.UciFunctionKeyRequests requests = m_functionKeyRequests;

            if( null == requests )
            {
                return;
            }

            // Makes up to three attempts. A missing-privilege error stops at once; it is matched
            // by exact type, so subclasses still retry. Any other error is logged and retried, and
            // a success publishes the list and returns.
            for( int i = 0; i < 3; ++i )
            {
                try
                {
                    m_logger.Info( "Read function keys" );

                    java.util.List functionKeys = requests.getFunctionKeys();

                    m_logger.Trace( "Got function keys" );

                    functionKeysChanged( functionKeys );

                    return;
                }
                catch( Exception ex )
                {
                    if( ex.GetType() == typeof( de.cyteren.integration.uci.java.v30.exceptions.UciIllegalAccessException ) )
                    {
                        m_logger.InfoException( "Missing privileges." , ex );
                        break;
                    }

                    m_logger.ErrorException( "GetFunctionKeys" , ex );
                }
            }

            // Reached only after all attempts fail or privileges are missing. Passing null clears
            // the caches and publishes an empty key list.
            functionKeysChanged( null );
        }

        internal void ResetFunctionKeyStates()
        {

        }

        /// <summary>
        /// Drops the binding. It does nothing when no proxy is bound, so the caches are cleared
        /// only on a real disconnect. Cache clearing and unsubscribing share one try whose errors
        /// are ignored, so both fields are reset even when unsubscribing fails; ConnectToUci relies
        /// on this to start fresh.
        /// </summary>
        internal void DisconnectFromUci()
        {
            if( null == m_proxy )
            {
                return;
            }

            try
            {
                lock( m_cachedFunctionKeys )
                {
                    m_cachedFunctionKeys.Clear();
                    m_cachedFunctionKeysDictionary.Clear();
                }

                m_proxy.unsubscibeEvents( this , typeof( UciFunctionKeyEvents ) );
            }
            catch( Exception )
            {
            }

            m_functionKeyRequests = null;
            m_proxy            = null;
        }

        /// <summary>
        /// Dials through a quick dial key on the user's primary phone. The primary call is first
        /// held or disconnected through the phone client, and if that returns false the key is not
        /// pressed. A null or empty key id, or a missing request interface, does nothing.
        /// </summary>
        public void PressQuickDialKey( string functionKeyId )
        {
            if( null == m_functionKeyRequests )
            {
                return;
            }

            if( string.IsNullOrEmpty( functionKeyId ) )
            {
                return;
            }

            m_logger.Trace( "({0})" , functionKeyId );

            try
            {
                if( false == m_serverConnection.PhoneClient.HoldOrDisconnectPrimaryCall( string.Empty ) )
                {
                    return;
                }
                
                m_logger.Trace( "pressKey {0} on phone {1}" , functionKeyId , m_serverConnection.PhoneClient.PrimaryPhoneId );

                m_functionKeyRequests.pressKey( functionKeyId , m_serverConnection.PhoneClient.PrimaryPhoneId );
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "pressKey" , ex );
            }
        }

        /// <summary>
        /// Returns a copy taken under the cache lock, so callers can enumerate it while events
        /// rebuild the cache. The UccFunctionKey objects themselves are shared with the cache.
        /// </summary>
        internal List<UccFunctionKey> GetFunctionKeys()
        {
            lock( m_cachedFunctionKeys )
            {
                return new List<UccFunctionKey>( m_cachedFunctionKeys );
            }
        }

        /// <summary>
        /// Presses a key with or without an argument. An empty or null param selects the
        /// one-argument overload instead of sending an empty string.
        /// </summary>
        internal void PressKey( string functionKeyId , string param )
        {
            if( null == m_functionKeyRequests )
            {
                return;
            }

            if( string.IsNullOrEmpty( functionKeyId ) )
            {
                return;
            }

            m_logger.Trace( "({0}, {1})" , functionKeyId , param );

            try
            {
                if( string.IsNullOrEmpty( param ) )
                {
                    m_functionKeyRequests.pressKey( functionKeyId );
                }
                else
                {
                    m_functionKeyRequests.pressKey( functionKeyId , param );
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "pressKey" , ex );
            }
        }

        /// <summary>
        /// Fills functionKey.Avatar, trying the local bitmap cache by image hash first and only
        /// then the server by key id. Keys without an image hash are skipped. When neither source
        /// yields an image, the existing Avatar is left unchanged, and lookup errors are logged
        /// rather than thrown.
        /// </summary>
        internal void GetAvatarFromCacheOrServer( UccFunctionKey functionKey )
        {
            m_logger.Trace( "({0})" , functionKey );

            if( null == m_functionKeyRequests )
            {
                return;
            }

            if( string.IsNullOrEmpty( functionKey.ImageHash ) )
            {
                return;
            }

            try
            {
                Image image = UccBitmapCache.GetCachedBitmapFromHash( functionKey.ImageHash );
                if( null != image )
                {
                    functionKey.Avatar = image;
                    return;
                }

                image = GetImageForKey( functionKey.Id );
                if( null != image )
                {
                    functionKey.Avatar = image;
                    return;
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "GetAvatarFromCacheOrServer" , ex );
            }
        }


        /// <summary>
        /// Fetches a key's image from the server and converts it through UccBitmapCache. Returns
        /// null without a request interface or on any error.
        /// </summary>
        internal Image GetImageForKey( string functionKeyId )
        {
            m_logger.Trace( "({0})" , functionKeyId );

            if( null == m_functionKeyRequests )
            {
                return null;
            }

            try
            {
                UCT.Image image = m_functionKeyRequests.getImageForKey( functionKeyId );

                return UccBitmapCache.GetCachedBitmapFromUciImage( image );
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "GetImageForKey" , ex );
            }

            return null;
        }

        /// <summary>
        /// Returns null when there is no request interface, when the server has no contact info for
        /// the key, or when the call fails.
        /// </summary>
        internal UccContactInfo GetContactInfoForKey( String functionKeyId )
        {
            m_logger.Trace( "({0})" , functionKeyId );

            UccContactInfo contactInfo = null;

            if( null != m_functionKeyRequests )
            {
                try
                {
                    UCT.ContactInfo info = m_functionKeyRequests.getContactInfoForKey( functionKeyId );

                    if( null == info )
                    {
                        return contactInfo;
                    }

                    contactInfo = new UccContactInfo( info );
                }
                catch( Exception ex )
                {
                    m_logger.ErrorException( "GetContactInfoForKey" , ex );
                }
            }

            return contactInfo;
        }

        // Async. Result = UccGetRedirectionsForKeyAsyncEvent
        internal void GetRedirectionSettingsForKeyAsync( String functionKey )
        {
            m_logger.Trace( "({0})" , functionKey );

            // The synchronous method returns an empty list rather than throwing, so the event is
            // queued even when nothing was found or the server call failed.
            Task.Factory.StartNew( () =>
            {
                try
                {
                    List<UccRedirectSetting> redirectionSettings = GetRedirectionSettingsForKey( functionKey );

                    UccEventQueue.Enqueue( new UccGetRedirectionsForKeyAsyncEvent( functionKey , redirectionSettings ) );
                }
                catch( Exception ex )
                {
                    m_logger.ErrorException( "GetRedirectionsForKeyAsync" , ex );
                }
            } );
        }

        /// <summary>
        /// Always returns a list, never null. It is empty when there is no request interface, no
        /// key id or no server data. If converting an entry throws, the entries read before it are
        /// kept and the rest are dropped.
        /// </summary>
        internal List<UccRedirectSetting> GetRedirectionSettingsForKey( String functionKey )
        {
            m_logger.Trace( "({0})" , functionKey );

            List<UccRedirectSetting> redirectionSettings = new List<UccRedirectSetting>();

            if( null == m_functionKeyRequests )
            {
                return redirectionSettings;
            }

            if( string.IsNullOrEmpty( functionKey ) )
            {
                return redirectionSettings;
            }

            try
            {
                java.util.List settings = m_functionKeyRequests.getRedirectSettingsForKey( functionKey );

                if( null == settings )
                {
                    return redirectionSettings;
                }

                for( int i = 0; i < settings.size(); ++i )
                {
                    UCT.RedirectSetting redirectSetting   = (UCT.RedirectSetting)settings.get(i);
                    UccRedirectSetting uccRedirectSetting = new UccRedirectSetting( redirectSetting );

                    m_logger.Trace( "Redirection for number / group: {0}, {1}, {2}. Destination: {3}, {4}, Type: {5}, Enabled: {6}" ,
                        uccRedirectSetting.CalledNumberId , uccRedirectSetting.CalledNumber , uccRedirectSetting.GroupId , uccRedirectSetting.DestinationType ,
                        uccRedirectSetting.Destination , uccRedirectSetting.RedirectType , uccRedirectSetting.IsEnabled );

                    redirectionSettings.Add( uccRedirectSetting );
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "getRedirectSettingsForKey" , ex );
            }

            return redirectionSettings;
        }

        // Async. Result = UccGetCallInfoForKeyAsyncEvent
        internal void GetCallInfoForKeyAsync( String functionKey )
        {
            m_logger.Trace( "({0})" , functionKey );

            // As with redirections, the event is queued with an empty list when the lookup found
            // nothing or failed.
            Task.Factory.StartNew( () =>
            {
                try
                {
                    List<UccCallInfo> callInfo = GetCallInfoForKey( functionKey );

                    UccEventQueue.Enqueue( new UccGetCallInfoForKeyAsyncEvent( functionKey , callInfo ) );
                }
                catch( Exception ex )
                {
                    m_logger.ErrorException( "GetCallInfoForKeyAsync" , ex );
                }
            } );
        }

        /// <summary>
        /// Same contract as GetRedirectionSettingsForKey: never null, empty on any guard, and
        /// partial when a later entry fails to convert.
        /// </summary>
        internal List<UccCallInfo> GetCallInfoForKey( String functionKey )
        {
            m_logger.Trace( "({0})" , functionKey );

            List<UccCallInfo> callInfo = new List<UccCallInfo>();

            if( null == m_functionKeyRequests )
            {
                return callInfo;
            }

            if( string.IsNullOrEmpty( functionKey ) )
            {
                return callInfo;
            }

            try
            {
                java.util.List info = m_functionKeyRequests.getCallInfoForKey( functionKey );
                
                if( null == info )
                {
                    return callInfo;
                }

                for( int i = 0; i < info.size(); ++i )
                {
                    UCT.CallInfo redirectSetting = (UCT.CallInfo)info.get(i);
                    callInfo.Add( new UccCallInfo( redirectSetting ) );
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "getCallInfoForKey" , ex );
            }

            return callInfo;
        }

        // Search runs asynchronously
        // Callback = UccSearchFunctionKeyAsyncEvent
        internal void SearchFunctionKeysAsync( String searchTerm , String searchId , UccFunctionKeySearchType searchType )
        {
            m_logger.Trace( "Search for {0}, id={1}, type={2}" , searchTerm , searchId , searchType );

            // A null result is still wrapped and queued. That happens when there is no request
            // interface, the term is empty, or the server returns nothing.
            Task.Factory.StartNew( () =>
            {
                try
                {
                    UccFunctionKeySearchResult searchResult = SearchFunctionKeys( searchTerm , searchId , searchType );
                    UccEventQueue.Enqueue( new UccSearchFunctionKeyAsyncEvent( searchResult ) );
                }
                catch( Exception ex )
                {
                    m_logger.ErrorException( "SearchFunctionKeysAsync" , ex );
                }
            } );
        }

        /// <summary>
        /// Runs a search and returns the converted result, or null when there is no request
        /// interface, the term is empty, or the server returns nothing. An empty searchId is
        /// replaced with a fresh GUID string, so the search can still be terminated later.
        /// </summary>
        internal UccFunctionKeySearchResult SearchFunctionKeys( String searchTerm , String searchId , UccFunctionKeySearchType searchType )
        {
            m_logger.Trace( "Search for {0}, id={1}, type={2}" , searchTerm , searchId , searchType );

            UccFunctionKeySearchResult searchResult = null;

            if( null != m_functionKeyRequests )
            {
                if( false == string.IsNullOrEmpty( searchTerm ) )
                {
                    if( string.IsNullOrEmpty( searchId ) )
                    {
                        searchId = Guid.NewGuid().ToString();
                    }

                    try
                    {
                        UCT.FunctionKeySearchResult result = null;

                        // SearchByName and any unrecognised search type both use the name search.
                        switch( searchType )
                        {
                            case UccFunctionKeySearchType.SearchByEMail:
                                result = m_functionKeyRequests.searchFunctionKeysByEmail( searchTerm , searchId );
                                break;
                            case UccFunctionKeySearchType.SearchByJabberId:
                                result = m_functionKeyRequests.searchFunctionKeysByJabberId( searchTerm , searchId );
                                break;
                            case UccFunctionKeySearchType.SearchByName:
                            default:
                                result = m_functionKeyRequests.searchFunctionKeys( searchTerm , searchId );
                                break;
                        }

                        if( null == result )
                        {
                            return searchResult;
                        }
                        
                        searchResult = new UccFunctionKeySearchResult( result );
                        
                        // Registers the id taken from the server's result, so
                        // TerminateSearchRequest and TerminateAllSearchRequests can cancel it;
                        // functionKeySearchTerminates removes it again.
                        lock( m_functionKeySearchRequestIds )
                        {
                            m_functionKeySearchRequestIds.Add( searchResult.SearchId );
                        }

                        // Get avatar of function keys (this could take some time depending on the image size)

                        foreach( UccFunctionKey key in searchResult.FunctionKeys )
                        {
                            // Avatars are loaded one by one on this thread, and only for busy lamp
                            // field keys, before the result is returned.
                            if( UccFunctionKeyType.TypeBusyLampField == key.KeyType )
                            {
                                GetAvatarFromCacheOrServer( key );
                            }
                        }
                    }
                    catch( Exception ex )
                    {
                        // An error raised after the result was built still returns that result,
                        // possibly with some avatars missing.
                        m_logger.ErrorException( "SearchFunctionKeys" , ex );
                    }
                }
            }

            return searchResult;
        }

        /// <summary>
        /// Cancels one search on the server, but only while its id is still registered. The id is
        /// removed under the lock and the server call is made outside it; unknown or already
        /// finished ids are ignored.
        /// </summary>
        internal void TerminateSearchRequest( String searchId )
        {
            m_logger.Trace( "({0})" , searchId );

            if( string.IsNullOrEmpty( searchId ) )
            {
                return;
            }

            UCI.UciFunctionKeyRequests requests = m_functionKeyRequests;

            if( null == requests )
            {
                return;
            }

            try
            {
                lock( m_functionKeySearchRequestIds )
                {
                    if( false == m_functionKeySearchRequestIds.Contains( searchId ) )
                    {
                        return;
                    }

                    m_functionKeySearchRequestIds.Remove( searchId );
                }

                requests.terminateSearchRequest( searchId );
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "terminateSearchRequest" , ex );
            }
        }

        /// <summary>
        /// Snapshots and clears the registered ids under the lock, then terminates each one outside
        /// it. The ids are cleared before any server call, so if one termination throws, the
        /// remaining ones are neither sent nor kept.
        /// </summary>
        internal void TerminateAllSearchRequests()
        {
            m_logger.Trace( "" );

            UCI.UciFunctionKeyRequests requests = m_functionKeyRequests;

            if( null == requests )
            {
                return;
            }

            try
            {
                HashSet<string> searchIds;

                lock( m_functionKeySearchRequestIds )
                {
                    searchIds = new HashSet<string>( m_functionKeySearchRequestIds );
                    m_functionKeySearchRequestIds.Clear();
                }

                foreach( string id in searchIds )
                {
                    requests.terminateSearchRequest( id );
                }
            }
            catch( Exception ex )
            {
                m_logger.ErrorException( "terminateSearchRequest" , ex );
            }
        }

        /// <summary>
        /// Server push for a single key. A known id is updated in place, changing the same instance
        /// the cached list holds. An unknown id gets a new UccFunctionKey that is reported but not
        /// added to the cache. Either way a UccFunctionKeyStateEvent is queued while the cache lock
        /// is held, and any avatar fetch also runs under that lock.
        /// </summary>
        public void receiveFunctionKeyState( UCT.FunctionKey functionKey )
        {
            if( null == functionKey )
            {
                return;
            }

            try 
	        {	        
		        string id = functionKey.getId();

                m_logger.Trace( "{0}" , id );

                lock( m_cachedFunctionKeys )
                {
		        UccFunctionKey uccKey = null;

		        if( m_cachedFunctionKeysDictionary.TryGetValue( id , out uccKey ) )
		        {
                    string oldImageHash = uccKey.ImageHash;
                    uccKey.UpdateUccFunctionKey( functionKey );
                
			        // The avatar is refetched only when a busy lamp field key's hash changes; for
			        // example "a1" becoming "b2" triggers a fetch, while an unchanged hash keeps
			        // the current Avatar.
			        if( UccFunctionKeyType.TypeBusyLampField  == uccKey.KeyType
				        && oldImageHash != uccKey.ImageHash )
			        {
				        GetAvatarFromCacheOrServer( uccKey );
			        }
		        }
		        else
		        {
                    uccKey = new UccFunctionKey( functionKey );

			        if( UccFunctionKeyType.TypeBusyLampField == uccKey.KeyType )
			        {
				        GetAvatarFromCacheOrServer( uccKey );
			        }
		        }
                
                UccEventQueue.Enqueue( new UccFunctionKeyStateEvent( uccKey ) );
                }
	        }
	        catch( Exception ex )
	        {
                m_logger.ErrorException( "receiveFunctionKeyState" , ex );
            }
        }

        /// <summary>
        /// Server push, also used by GetInitialData, that replaces the whole key set. Both caches
        /// are rebuilt under the lock, and a null list leaves them empty. Avatars for busy lamp
        /// field keys are fetched during the rebuild.
        /// </summary>
        public void functionKeysChanged( java.util.List functionKeys )
        {
            m_logger.Trace( "" );
            
            lock( m_cachedFunctionKeys )
            {
                m_cachedFunctionKeys.Clear();
                m_cachedFunctionKeysDictionary.Clear();

                if( null != functionKeys )
                {
                    for( int i = 0; i < functionKeys.size(); ++i )
                    {
                        // A bad entry is logged and skipped, so the rest still load.
                        try
                        {
                            UCT.FunctionKey functionKey = (UCT.FunctionKey)functionKeys.get(i);
                        
                            if( null == functionKey )
                            {
                                continue;
                            }
                        
                            UccFunctionKey uccKey = new UccFunctionKey( functionKey );

                            if( UccFunctionKeyType.TypeBusyLampField == uccKey.KeyType )
                            {
                                GetAvatarFromCacheOrServer( uccKey );
                            }

                            m_cachedFunctionKeys.Add( uccKey );

                            // The list keeps duplicate ids, but the dictionary maps each id to its
                            // first occurrence. For example, two keys with Id "7" both appear in
                            // GetFunctionKeys, while receiveFunctionKeyState updates only the
                            // first.
                            if( m_cachedFunctionKeysDictionary.ContainsKey( uccKey.Id ) )
                            {
                                continue;
                            }

                            m_cachedFunctionKeysDictionary[uccKey.Id] = uccKey;
                        }
                        catch( Exception ex )
                        {
                            m_logger.ErrorException( "functionKeysChanged" , ex );
                        }
                    }
                }
            
                // The event gets its own copy of the list, so later rebuilds do not change what
                // subscribers received. It is queued even for a null input.
                UccEventQueue.Enqueue( new UccFunctionKeysChangedEvent( new List<UccFunctionKey>( m_cachedFunctionKeys ) ) );
            }
        }

        /// <summary>
        /// Server notice that a search ended. Forgetting the id keeps later terminate calls for it
        /// from reaching the server.
        /// </summary>
        public void functionKeySearchTerminates( String searchId )
        {
            m_logger.Trace( "({0})" , searchId );

            lock( m_functionKeySearchRequestIds )
            {
                if( false == m_functionKeySearchRequestIds.Contains( searchId ) )
                {
                    return;
                }

                m_functionKeySearchRequestIds.Remove( searchId );
            }
        }

        private static NLog.Logger m_logger = NLog.LogManager.GetCurrentClassLogger();

        private UccServerConnection m_serverConnection = null;

        private UciProxy m_proxy = null;
        private UCI.UciFunctionKeyRequests m_functionKeyRequests = null;

        /// <summary>
        /// Ids of searches started here that may still be cancelled; guarded by locking the set
        /// itself.
        /// </summary>
        private HashSet<String> m_functionKeySearchRequestIds = new HashSet<string>();
        /// <summary>
        /// Keys in the order received; this list is also the lock object that guards both caches.
        /// </summary>
        private List<UccFunctionKey> m_cachedFunctionKeys = new List<UccFunctionKey>();
        /// <summary>
        /// Lookup by key id for receiveFunctionKeyState; holds the first key seen for each id.
        /// </summary>
        private Dictionary<String , UccFunctionKey> m_cachedFunctionKeysDictionary = new Dictionary<String , UccFunctionKey>();
    }
}
