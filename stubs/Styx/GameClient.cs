/*
 * Stand-in for the game client that the bot reads, a host program that can't be had here. It
 * holds the objects around the player as the caller sets them; ObjectManager.Update copies them.
 */
using System.Collections.Generic;

namespace Styx.WoWInternals
{
    public static class GameClient
    {
        private static readonly List<object> ObjectsAroundPlayer = new List<object>();

        public static void SetObjectsAroundPlayer(IEnumerable<object> objects)
        {
            lock (ObjectsAroundPlayer)
            {
                ObjectsAroundPlayer.Clear();
                ObjectsAroundPlayer.AddRange(objects);
            }
        }

        internal static List<object> GetObjectsAroundPlayer()
        {
            lock (ObjectsAroundPlayer)
            {
                return new List<object>(ObjectsAroundPlayer);
            }
        }
    }
}
