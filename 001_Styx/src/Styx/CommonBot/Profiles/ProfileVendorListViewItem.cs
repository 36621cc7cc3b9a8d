/*
 * A vendor in a list view, shown by its name. Two items are the same vendor when entry and type
 * match; the location is left out, since the same unit may stand elsewhere later. The vendor
 * picker relies on this equality to skip the vendors it is told to exclude.
 */
using System.Windows.Forms;

using Lorreria.Tools.Math;

namespace Styx.CommonBot.Profiles
{
    public class ProfileVendorListViewItem : ListViewItem
    {
        public ProfileVendorListViewItem(string name, uint entry, Vendor.VendorType type, Vector3 location)
            : base(name)
        {
            this.Entry = entry;
            this.Type = type;
            this.Location = location;
        }

        public uint Entry { get; private set; }

        public Vendor.VendorType Type { get; private set; }

        public Vector3 Location { get; private set; }

        public override bool Equals(object obj)
        {
            ProfileVendorListViewItem other = obj as ProfileVendorListViewItem;
            return other != null && other.Entry == this.Entry && other.Type == this.Type;
        }

        public override int GetHashCode()
        {
            return this.Entry.GetHashCode() ^ this.Type.GetHashCode();
        }
    }
}
