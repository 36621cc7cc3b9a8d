/*
 * The bot's view of the objects around the player. Update takes a fresh snapshot from the game
 * client, and the queries read only that snapshot, so a scan sees one consistent set of objects.
 */
using System.Collections.Generic;
using System.Linq;

namespace Styx.WoWInternals
{
    public static class ObjectManager
    {
        private static List<object> objects = new List<object>();

        public static void Update()
        {
            objects = GameClient.GetObjectsAroundPlayer();
        }

        public static List<T> GetObjectsOfType<T>()
        {
            return objects.OfType<T>().ToList();
        }
    }
}
