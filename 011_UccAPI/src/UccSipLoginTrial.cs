/*
 * Holds a server address and a TLS flag, which are set once in the constructor and exposed only
 * through read-only properties.
 */
namespace UccAPI
{
    class UccSipLoginTrial
    {
        private string m_serverAddress;
        private bool m_useTls;

        internal UccSipLoginTrial( string serverAddress, bool useTls )
        {
            m_serverAddress = serverAddress;
            m_useTls = useTls;
        }

        internal string ServerAddress
        {
            get { return m_serverAddress; }
        }

        internal bool UseTls
        {
            get { return m_useTls; }
        }
    }
}
