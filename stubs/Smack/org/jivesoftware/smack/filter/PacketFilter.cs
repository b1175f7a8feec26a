// Plain stand-in for Smack's org.jivesoftware.smack.filter.PacketFilter: decides which packets a
// packet listener gets.
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack.filter
{
	public interface PacketFilter
	{
		bool accept(Packet packet);
	}
}
