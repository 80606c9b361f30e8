namespace PBIntelligentUpdater
{
   ///<summary>
   ///   Specifies the status of the file to publish. 
   ///</summary> 
   public enum PublishStatus
   {
      Include,
      Data,
      Prerequisite,
   }
}
