// Stand-in for the game's mod loader: the base class of a mod, and the two events the mod joins,
// which the host's part raises.
using System;

namespace StardewModdingAPI
{
    public class Mod
    {
        public virtual void Entry(params object[] objects)
        {
        }
    }
}

namespace StardewModdingAPI.Events
{
    public static class GraphicsEvents
    {
        public static event EventHandler DrawTick;

        public static void InvokeDrawTick()
        {
            DrawTick?.Invoke(null, EventArgs.Empty);
        }
    }

    public static class PlayerEvents
    {
        public static event EventHandler LoadedGame;

        public static void InvokeLoadedGame()
        {
            LoadedGame?.Invoke(null, EventArgs.Empty);
        }
    }
}
