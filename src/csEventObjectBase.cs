/// <summary>
/// Base for tile event objects. It starts like a map script: csEventTileMapBase caches the shared
/// play-scene controllers on Start and hands control to CustomStart and CustomUpdate, and the Listener
/// it inherits does nothing.
/// </summary>
public class csEventObjectBase : csEventTileMapBase
{
}
