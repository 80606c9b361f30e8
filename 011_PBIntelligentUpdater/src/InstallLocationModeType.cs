namespace PBIntelligentUpdater
{
    ///<summary>
    ///   Specifies where the users install the application from (PublishType.InstallLocationMode).
    ///</summary>
    public static class InstallLocationModeType
    {
        public const int NoLink = 2;
    }
}
