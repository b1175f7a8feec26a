/*
 * Holds a serializable snapshot of one call as a public struct of data-contract fields, filled in
 * one step by the internal constructor from an internal call record. Each value is copied as it
 * stands, with no conversion, so the public shape mirrors the internal one. The struct has no
 * behavior, and as a value type each assignment or argument copies the whole field set.
 */
using System;
using System.Runtime.Serialization;

namespace UccAPI {    
    /// <summary>
    /// No Namespace is given, so DataContractSerializer derives the contract namespace from the CLR
    /// namespace UccAPI; a reader on the other side must use the same name and namespace.
    /// </summary>
    [DataContract(Name="UccCall")]
    [KnownType(typeof(UccCallReason))]
    [KnownType(typeof(UccAsteriskCause))] 

    public struct UccCall    {
        /// <summary>
        /// No DataMember sets Name or Order, so each element is named after its field and the
        /// serializer writes members in alphabetical order; renaming a field changes the contract
        /// the other side sees.
        /// </summary>
        [DataMember]  public string AvatarHash;
        [DataMember]  public string CalledName;
        [DataMember]  public string CalledNumber;
        [DataMember]  public bool IsCaller;
        [DataMember]  public string CallerName;
        [DataMember]  public string CallerNumber;
        [DataMember]  public string PeerNumber;     
        /// <summary>
        /// These peer number variants and the TAPI form below are only carried here; nothing in
        /// this struct derives one from another, so they agree only as far as the source record
        /// made them agree.
        /// </summary>
        [DataMember]  public string PeerNumberWithoutPublicAccessPrefix;
        [DataMember]  public string PeerNumberWithoutOwnCountryCode;
        [DataMember]  public string PeerNumberCanonical;        
        [DataMember]  public string PeerNumberTapi;        
        [DataMember]  public bool WasConnected;
        /// <summary>
        /// DateTime is a value type, so this member is never null and is always written, holding
        /// whatever the source had even when WasConnected is false.
        /// </summary>
        [DataMember]  public DateTime ConnectedTimestamp;
        [DataMember]  public string DoorlineCamUrl;
        [DataMember]  public string DoorlineDtmfCode;
        [DataMember]  public int DoorlineImageProviderId;
        [DataMember]  public string GroupId;
        [DataMember]  public bool IsGroupCall;
        [DataMember]  public string UciCallId;
        [DataMember]  public string ReferenceCallForConsultation;
        [DataMember]  public bool IsConsultationCall;
        [DataMember]  public string ConferenceRoomId;
        [DataMember]  public bool IsConferenceAdmin;
        [DataMember]  public bool IsOrWasConferenceCall;
        [DataMember]  public string PeerJabberId;   
        [DataMember]  public bool IsRecorded;
        [DataMember]  public bool IsRecorder;
        [DataMember]  public bool IsRecordOwner;
        [DataMember]  public UccCallState CallState;
	    /// <summary>
	    /// Copied as its own string next to CallState; this struct does not compute it from the
	    /// enum.
	    /// </summary>
	    [DataMember]  public string FriendlyCallState;
        [DataMember]  public string ForwarderName;
        [DataMember]  public string ForwarderNumber;
        [DataMember]  public UccForwardType ForwardType;
        [DataMember]  public string ForwarderNumberWithoutPublicAccessPrefix;
        [DataMember]  public string ForwarderNumberWithoutOwnCountryCode;
        [DataMember]  public string ForwarderNumberCanonical;
        [DataMember]  public string ForwarderNumberTapi;
        [DataMember]  public bool IsRingingOnLocalSipPhone;
        [DataMember]  public bool IsCcbsCall;
        [DataMember]  public bool IsBusyAndCcbsPossible;
        [DataMember]  public bool IsReceivingVideo;
        [DataMember]  public bool IsTransmittingVideo;
        [DataMember]  public int HWndPeerVideo;
        [DataMember]  public int PeerVideoWidth;
        [DataMember]  public int PeerVideoHeight;
        [DataMember]  public int VideoCaptureDevice;
        [DataMember]  public bool HasLocalChannel;
        /// <summary>
        /// CallReason and AsteriskCause travel as plain int values, so callers see the raw numbers
        /// the source record holds.
        /// </summary>
        [DataMember]  public int CallReason;
        [DataMember]  public int AsteriskCause;

        /// <summary>
        /// Copies all 49 fields one by one, with no conversion or validation, so null strings stay
        /// null; each assignment reads only the source, so their order does not matter. Because the
        /// constructor is internal, code outside this assembly gets a UccCall only by deserializing
        /// one or as the default struct.
        /// </summary>
        internal UccCall(UccCallInternal uccCall)
        {
          this.AvatarHash = uccCall.AvatarHash;
          this.CalledName = uccCall.CalledName;
          this.CalledNumber = uccCall.CalledNumber;
          this.IsCaller = uccCall.IsCaller;
          this.CallerName = uccCall.CallerName;
          this.CallerNumber = uccCall.CallerNumber;
          this.PeerNumber = uccCall.PeerNumber;
          this.PeerNumberTapi = uccCall.PeerNumberTapi;
          this.PeerNumberWithoutPublicAccessPrefix = uccCall.PeerNumberWithoutPublicAccessPrefix;
          this.PeerNumberWithoutOwnCountryCode = uccCall.PeerNumberWithoutOwnCountryCode;
          this.PeerNumberCanonical = uccCall.PeerNumberCanonical;
          this.ForwarderName = uccCall.ForwarderName;
          this.ForwarderNumber = uccCall.ForwarderNumber;
          this.ForwarderNumberTapi = uccCall.ForwarderNumberTapi;
          this.ForwarderNumberWithoutPublicAccessPrefix = uccCall.ForwarderNumberWithoutPublicAccessPrefix;
          this.ForwarderNumberWithoutOwnCountryCode = uccCall.ForwarderNumberWithoutOwnCountryCode;
          this.ForwarderNumberCanonical = uccCall.ForwarderNumberCanonical;
          this.ForwardType = uccCall.ForwardType;
          this.WasConnected = uccCall.WasConnected;
          this.ConnectedTimestamp = uccCall.ConnectedTimestamp;
          this.CallReason = uccCall.CallReason;
          this.AsteriskCause = uccCall.AsteriskCause;
          this.DoorlineCamUrl = uccCall.DoorlineCamUrl;
          this.DoorlineDtmfCode = uccCall.DoorlineDtmfCode;
          this.DoorlineImageProviderId = uccCall.DoorlineImageProviderId;
          this.GroupId = uccCall.GroupId;
          this.IsGroupCall = uccCall.IsGroupCall;
          this.UciCallId = uccCall.UciCallId;
          this.ReferenceCallForConsultation = uccCall.ReferenceCallForConsultation;
          this.IsConsultationCall = uccCall.IsConsultationCall;
          this.ConferenceRoomId = uccCall.ConferenceRoomId;
          this.IsConferenceAdmin = uccCall.IsConferenceAdmin;
          this.IsOrWasConferenceCall = uccCall.IsOrWasConferenceCall;
          this.PeerJabberId = uccCall.PeerJabberId;
          this.IsRecorded = uccCall.IsRecorded;
          this.IsRecorder = uccCall.IsRecorder;
          this.IsRecordOwner = uccCall.IsRecordOwner;
          this.CallState = uccCall.CallState;    
          this.FriendlyCallState = uccCall.FriendlyCallState;
          this.IsRingingOnLocalSipPhone = uccCall.IsRingingOnLocalSipPhone;
          this.IsCcbsCall = uccCall.IsCcbsCall;
          this.IsBusyAndCcbsPossible = uccCall.IsBusyAndCcbsPossible;
          this.IsReceivingVideo = uccCall.IsReceivingVideo;
          this.IsTransmittingVideo = uccCall.IsTransmittingVideo;
          this.HWndPeerVideo = uccCall.HWndPeerVideo;
          this.PeerVideoWidth = uccCall.PeerVideoWidth;
          this.PeerVideoHeight = uccCall.PeerVideoHeight;
          this.VideoCaptureDevice = uccCall.VideoCaptureDevice;
          // A field added above needs its own assignment here; C# compilers before version 11
          // reject a struct constructor that leaves a field unassigned, and later ones leave it at
          // its default.
          this.HasLocalChannel = uccCall.HasLocalChannel;
       }
    }
}
