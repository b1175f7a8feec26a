/*
 * Pairs a recipient with a file path for one file transfer; both are fixed by the constructor and
 * exposed read-only.
 */
namespace UccAPI
{
    internal class UccFileTransmitInfo
    {
        private string m_recipient;

        internal string Recipient
        {
            get { return m_recipient; }
        }

        private string m_filepath;
        internal string FilePath
        {
            get { return m_filepath; }
        }

        internal UccFileTransmitInfo(string recipient, string filePath)
        {
            m_recipient = recipient;
            m_filepath = filePath;
        }
    }
}
