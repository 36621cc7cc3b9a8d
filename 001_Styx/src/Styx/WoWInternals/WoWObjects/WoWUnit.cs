using Lorreria.Tools.Math;

namespace Styx.WoWInternals.WoWObjects
{
    /// <summary>
    /// A unit around the player, as the game client reports it.
    /// </summary>
    public class WoWUnit
    {
        public WoWUnit(string name, uint entry, bool isFriendly, bool isRepairMerchant, Vector3 location)
        {
            this.Name = name;
            this.Entry = entry;
            this.IsFriendly = isFriendly;
            this.IsRepairMerchant = isRepairMerchant;
            this.Location = location;
        }

        public string Name { get; private set; }

        /// <summary>
        /// The unit's template id, shared by every unit of the same kind.
        /// </summary>
        public uint Entry { get; private set; }

        public bool IsFriendly { get; private set; }

        public bool IsRepairMerchant { get; private set; }

        public Vector3 Location { get; private set; }
    }
}
