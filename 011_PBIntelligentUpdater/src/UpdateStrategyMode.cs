/*
 * Lists three choices for when an update runs relative to application startup, including never.
 */
namespace PBIntelligentUpdater
{
    public enum UpdateStrategyMode
    {
        NoUpdate,
        BeforeAppStartup,
        AfterAppStartup
    }
}
