// Stand-in for Smack's org.jivesoftware.smack.provider: the process-wide ProviderManager holds the
// IQ providers by child element name and namespace; the connection's reader hands a received
// IQ's child element to the provider registered for it, as an XmlPull parser on its start tag.
using System.Collections.Concurrent;
using org.jivesoftware.smack.packet;
using org.xmlpull.v1;

namespace org.jivesoftware.smack.provider
{
	public interface IQProvider
	{
		IQ parseIQ(XmlPullParser parser);
	}

	public class ProviderManager : java.lang.Object
	{
		private static readonly ProviderManager instance = new ProviderManager();
		private readonly ConcurrentDictionary<string, IQProvider> iqProviders = new ConcurrentDictionary<string, IQProvider>();

		public static ProviderManager getInstance() => instance;

		public void addIQProvider(string elementName, string namespaceURI, object provider) =>
			iqProviders[elementName + " " + namespaceURI] = (IQProvider)provider;

		public IQProvider getIQProvider(string elementName, string namespaceURI)
		{
			IQProvider provider;
			return iqProviders.TryGetValue(elementName + " " + namespaceURI, out provider) ? provider : null;
		}
	}
}
