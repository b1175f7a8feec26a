using System.Runtime.CompilerServices;

namespace Cyteren.Tsp.Telephony
{
	partial class Line
	{
		/// <summary>
		/// TAPI's event procedure (LINEEVENT) of the open line; 0 while the line is closed.
		/// </summary>
		private nint m_EventProc;

		/// <summary>
		/// Opens the line for TAPI (TSPI_lineOpen): its events go to eventProc with TAPI's line
		/// handle, and the line connects to its UC Client.
		/// </summary>
		[MethodImpl(MethodImplOptions.Synchronized)]
		public unsafe void Open(HTAPILINE__* tapiHandle, nint eventProc)
		{
			log.Trace("Open: TAPI  --->  TSP # LineOpen() for {0}", this.Name);
			m_TapiHandle = tapiHandle;
			m_EventProc = eventProc;
			m_Open = true;

			ConnectToUcClient();
		}

		/// <summary>
		/// Sends an event whose second parameter is a pointer, such as LINE_NEWCALL, where TAPI
		/// writes its handle of the new call.
		/// </summary>
		public unsafe void FireEvent(nint tapiCallHandle, uint msg, uint param1, HTAPICALL__** param2, uint param3)
		{
			FireEvent((HTAPICALL__*)tapiCallHandle, msg, param1, (nuint)param2, param3);
		}
	}
}
