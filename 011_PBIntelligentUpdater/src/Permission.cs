/*
 * Holds a permission's name and its detail text as one value pair.
 */
namespace PBIntelligentUpdater
{
  public struct Permission
  {
      
      public string PermissionName;
      public string PermissionDetail;
  }
}
