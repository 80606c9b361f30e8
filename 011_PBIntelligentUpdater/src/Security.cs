namespace PBIntelligentUpdater
{
   ///<summary>
   ///   Specifies the security as part of the gui._deploy manifest.
   ///</summary>
   public enum Security
   {
      FullTrust,
      LocalIntranet,
      Internet,
      Custom,
   }
}
