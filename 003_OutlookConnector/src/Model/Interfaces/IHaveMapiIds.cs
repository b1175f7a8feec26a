/*
 * Contract for objects that carry a MAPI entry id and store id as settable strings.
 */
using System;

namespace OutlookConnector.Model.Interfaces
{
	public interface IHaveMapiIds
	{
		String MapiEntryId{ get; set; }
		String MapiStoreId { get; set; }
	}
}
