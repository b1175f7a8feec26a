// Stand-in for Smack's org.jivesoftware.smack.filter: PacketFilter decides which packets a packet
// listener or collector gets; AndFilter, PacketTypeFilter, PacketIDFilter and IQTypeFilter are
// the filters the project combines.
using System.Linq;
using org.jivesoftware.smack.packet;

namespace org.jivesoftware.smack.filter
{
	public interface PacketFilter
	{
		bool accept(Packet packet);
	}

	public class AndFilter : java.lang.Object, PacketFilter
	{
		private readonly PacketFilter[] filters;

		/// <summary>
		/// Null input is stored unchecked in this stub; Smack's AndFilter throws
		/// IllegalArgumentException for a null array or a null filter in it.
		/// </summary>
		public AndFilter(PacketFilter[] filters) { this.filters = filters; }

		public bool accept(Packet packet) => filters.All(f => f.accept(packet));
	}

	public class PacketTypeFilter : java.lang.Object, PacketFilter
	{
		private readonly java.lang.Class packetType;

		public PacketTypeFilter(java.lang.Class packetType) { this.packetType = packetType; }

		public bool accept(Packet packet) => packetType.isInstance(packet);
	}

	public class PacketIDFilter : java.lang.Object, PacketFilter
	{
		private readonly string packetID;

		public PacketIDFilter(string packetID) { this.packetID = packetID; }

		public bool accept(Packet packet) => packetID == packet.getPacketID();
	}

	public class IQTypeFilter : java.lang.Object, PacketFilter
	{
		private readonly IQ.Type type;

		public IQTypeFilter(IQ.Type type) { this.type = type; }

		public bool accept(Packet packet) => packet is IQ && ((IQ)packet).getType() == type;
	}
}
