namespace UccAPI
{
    /// <summary>
    /// Version of this build, as the SIP user agent string shows it.
    /// </summary>
    internal static class AssemblyInfo
    {
        internal const string versionStringExt = Buildcnt.SBuildCnt.CYTEREN_ASSEMBLYVERSION;
    }
}
