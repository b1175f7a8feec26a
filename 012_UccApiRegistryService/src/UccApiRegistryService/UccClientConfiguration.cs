/*
 * Defines the data shapes for client registrations. UccClientInformation is a WCF data contract
 * carrying a client's pipe name, Windows user, timestamp, permanent line id and index.
 * RegistrationCache and CachedRegistration are the XmlSerializer shapes for the persisted cache,
 * which stores only user, last-seen time and line id, not the pipe.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.PeerResolvers;
using System.ServiceModel.Channels;
using System.Xml;
using System.Xml.Serialization;

using NLog;

using UccAPI;

using System.IO.Pipes;


namespace UccApiRegistryService
{
    /// <summary>
    /// Only [DataMember] fields cross the wire. DataContractSerializer does not run constructors,
    /// so the defaults below do not apply to received objects.
    /// </summary>
    [DataContract(Name = "UccClientInformation")]
    public class UccClientInformation
    {
        [DataMember]
        public String NamedPipe;
        [DataMember]
        public String WindowsUserName;
		[DataMember]
		public DateTime TimeStamp;
		[DataMember]
		public int PermanentLineId;
		[DataMember]
		public int Index;
		
		/// <summary>
		/// Without an index, Index is set to -1. PermanentLineId starts at 0, and TimeStamp is
		/// local time.
		/// </summary>
		public UccClientInformation( String namedPipe, String windowsUserName )
        {
            NamedPipe       = namedPipe;
            WindowsUserName = windowsUserName;
			PermanentLineId = 0;
			TimeStamp       = DateTime.Now;
			Index			= -1;
        }

		public UccClientInformation(String namedPipe, String windowsUserName, int index)
		{
			NamedPipe = namedPipe;
			WindowsUserName = windowsUserName;
			PermanentLineId = 0;
			TimeStamp = DateTime.Now;
			Index = index;
		}

		/// <summary>
		/// Store persistent data
		/// </summary>
		/// <param name="windowsUserName"></param>
		/// <param name="permanentLineId"></param>
		/// <param name="lastSeen"></param>
		/// <param name="index"></param>
		public UccClientInformation(String windowsUserName, int permanentLineId, DateTime lastSeen, int index)
		{
			// The persisted form stores no pipe, so restored entries get an empty pipe name.
			NamedPipe = String.Empty;
			WindowsUserName = windowsUserName;
			PermanentLineId = permanentLineId;
			TimeStamp = lastSeen;
			Index = index;
		}
	};
}

namespace UccApiRegistryService
{
	[XmlRoot(ElementName = "RegistrationCache")]
	public class RegistrationCache
	{
		/// <summary>
		/// Items are written as CachedRegistration elements inside a CachedRegistrations element.
		/// Items is null if that element is absent.
		/// </summary>
		[XmlArray(ElementName = "CachedRegistrations"), XmlArrayItem(ElementName = "CachedRegistration")]
		public CachedRegistration[] Items
		{
			get;
			set;
		}

		public RegistrationCache()
		{

		}
	}

	[XmlRoot(ElementName = "CachedRegistration")]
	public class CachedRegistration
	{
		public CachedRegistration()
		{
			// XmlSerializer calls this constructor before it reads attributes, so a missing
			// LastSeen or PermanentLineId attribute keeps these defaults.
			LastSeen = DateTime.Now;
			PermanentLineId = 0;
		}

		[XmlAttribute(AttributeName = "WindowsUserName")]
		public string WindowsUserName
		{
			get;
			set;
		}

		[XmlAttribute(AttributeName = "LastSeen")]
		public DateTime LastSeen
		{
			get;
			set;
		}

		[XmlAttribute(AttributeName = "PermanentLineId")]
		public int PermanentLineId
		{
			get;
			set;
		}
	}
}
