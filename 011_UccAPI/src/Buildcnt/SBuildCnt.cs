/*
 * Groups compile-time string constants for assembly attributes and the SIP user agent; const
 * values are copied into each use at compile time, so changing one needs a rebuild.
 */
#region Using directives
#endregion

namespace Buildcnt {
	
	internal struct SBuildCnt
    {
        public const string CYTEREN_ASSEMBLYVERSION = "6.0.2.22";
        public const string CYTEREN_ASSEMBLY_COMPANY = "Examplecorp Ltd";
        public const string CYTEREN_ASSEMBLY_COPYRIGHT = "Copyright Examplecorp Ltd" ;
        public const string CYTEREN_ASSEMBLY_PRODUCT = "Examplecorp UCC Client";
        public const string CYTEREN_ASSEMBLY_TITLE = "Examplecorp UCC Client" ;
        /// <summary>
        /// The {0} is a composite-format placeholder, so this value must go through string.Format
        /// before use.
        /// </summary>
        public const string CYTEREN_SIP_USERAGENT = "Examplecorp UCC (win) v{0}";
	}
}
