namespace Buildcnt
{
	/// <summary>
	/// Shared assembly metadata constants; the user-agent string takes the version as format
	/// argument {0}.
	/// </summary>
	struct SBuildCnt
	{
		public const string CYTEREN_ASSEMBLYVERSION = "6.0.2.22";
		public const string CYTEREN_ASSEMBLY_COMPANY = "CYTEREN GmbH";
		public const string CYTEREN_ASSEMBLY_COPYRIGHT = "Copyright CYTEREN GmbH";
		public const string CYTEREN_ASSEMBLY_PRODUCT = "CYTEREN UCC Client";
		public const string CYTEREN_ASSEMBLY_TITLE = "CYTEREN UCC Client";
		public const string CYTEREN_SIP_USERAGENT = "CYTEREN UCC (win) v{0}";
	}
}
