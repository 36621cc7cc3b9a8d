/*
 * Shows a modal picker of nearby friendly repair merchants and returns the one the user selects
 * through ChosenVendor. When the form loads, and on each Update List click, UpdateVendorList
 * refreshes the object cache, rebuilds the list from scratch and skips units found in the
 * exclusion list passed to the constructor. Selecting an item fills the three detail labels. OK
 * stores the selection and returns DialogResult.OK, while Cancel clears it and returns
 * DialogResult.Cancel.
 */
using System;
using System.Collections.Generic;

using Styx.CommonBot.Profiles;
using Styx.WoWInternals;
using Styx.WoWInternals.WoWObjects;
using System.Windows.Forms;

namespace Levelbot.ProfileCreation.Forms
{
    public class FormFindVendors : Form
    {
        /// <summary>
        /// Only the reference is stored, so items the caller adds to this list later are also
        /// excluded on the next refresh; null means nothing is excluded.
        /// </summary>
        private List<ProfileVendorListViewItem> _excludeFromSearch;
        private ProfileVendorListViewItem _chosenVendor;

        public FormFindVendors(List<ProfileVendorListViewItem> excludeFromSearch)
        {
            InitializeComponent();

            // set
            this._excludeFromSearch = excludeFromSearch;
        }

        /// <summary>
        /// Null until OK succeeds and reset to null by Cancel, so it is meaningful only when the
        /// dialog returned OK.
        /// </summary>
        public ProfileVendorListViewItem ChosenVendor
        {
            get
            {
                return this._chosenVendor;
            }
            private set
            {
                this._chosenVendor = value;
            }
        }

        private void _fFindVendors_onLoad(Object Sender, EventArgs e)
        {
            this.UpdateVendorList();
        }

        private void _btnUpdateVendors_onClick(Object Sender, EventArgs e)
        {
            this.UpdateVendorList();
        }

        /// <summary>
        /// The list is cleared before adding, so repeated refreshes never duplicate entries; the
        /// object cache is updated first so the scan sees current units.
        /// </summary>
        private void UpdateVendorList()
        {
            // update info
            ObjectManager.Update();

            // get all units
            List<WoWUnit> wowUnits = ObjectManager.GetObjectsOfType<WoWUnit>();

            // clear
            this._lvwVendors.Items.Clear();

            // loop through npcs
            for (int i = 0; i < wowUnits.Count; i++)
            {
                WoWUnit wowUnit = wowUnits[i];

                // Both tests must pass, so a hostile repair merchant or a friendly non-repair unit
                // is never listed.
                if (wowUnit.IsFriendly && wowUnit.IsRepairMerchant)
                {
                    // Every matching unit becomes a repair-type item with the unit's name, entry
                    // and current location.
                    ProfileVendorListViewItem vendor = new ProfileVendorListViewItem(wowUnit.Name, wowUnit.Entry, Vendor.VendorType.Repair, wowUnit.Location);

                    // List.Contains compares with the item type's Equals, so a unit is skipped
                    // only when that equality matches an excluded item.
                    if (this._excludeFromSearch == null || !this._excludeFromSearch.Contains(vendor))
                    {
                        this._lvwVendors.Items.Add(vendor);
                    }
                }
            }
        }

        private void _buttonCancel_onClick(Object Sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            // Clearing the choice keeps a cancelled dialog from reporting an earlier selection.
            this.ChosenVendor = null;

            this.Close();
        }

        private void _buttonOk_onClick(Object Sender, EventArgs e)
        {
            // check form
            if (_lvwVendors.SelectedItems.Count == 0)
            {
                MessageBox.Show("You have not selected any vendors!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returning here leaves the dialog open with no result set. Because MultiSelect is
                // off, index 0 below is the only possible selection.
                return;
            }
            else
            {
                // assign information
                this.ChosenVendor = (ProfileVendorListViewItem)_lvwVendors.SelectedItems[0];
            }

            // exit
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void _lvwVendors_onSelectedIndexChanged(Object Sender, EventArgs e)
        {
            // This event also fires when a selection is removed, so the labels fall back to n/a
            // instead of showing a stale vendor.
            if (this._lvwVendors.SelectedItems.Count == 0)
            {
                this._lblVendorID.Text = "ID: n/a";
                this._lblVendorLocation.Text = "Location: n/a";
                this._lblVendorType.Text = "Type: n/a";
            }
            else
            {
                ProfileVendorListViewItem item = (ProfileVendorListViewItem)this._lvwVendors.SelectedItems[0];

                this._lblVendorID.Text = "ID: " + item.Entry;
                // The location text comes from the location value's own string form.
                this._lblVendorLocation.Text = "Location: " + item.Location;
                this._lblVendorType.Text = "Type: " + item.Type;
            }
        }


        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            // components is disposed only when something created it. The child controls are
            // disposed by base.Dispose as part of the form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnOk = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._lvwVendors = new System.Windows.Forms.ListView();
            this._btnUpdateVendors = new System.Windows.Forms.Button();
            this._lblVendorID = new System.Windows.Forms.Label();
            this._lblVendorType = new System.Windows.Forms.Label();
            this._lblVendorLocation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _btnOk
            // 
            this._btnOk.Location = new System.Drawing.Point(12, 117);
            this._btnOk.Name = "_btnOk";
            this._btnOk.Size = new System.Drawing.Size(75, 23);
            this._btnOk.TabIndex = 0;
            this._btnOk.Text = "OK";
            this._btnOk.UseVisualStyleBackColor = true;
            this._btnOk.Click += new System.EventHandler(this._buttonOk_onClick);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(93, 117);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 1;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new System.EventHandler(this._buttonCancel_onClick);
            // 
            // _lvwVendors
            // 
            this._lvwVendors.Location = new System.Drawing.Point(12, 12);
            this._lvwVendors.MultiSelect = false;
            this._lvwVendors.Name = "_lvwVendors";
            this._lvwVendors.Size = new System.Drawing.Size(156, 99);
            this._lvwVendors.TabIndex = 2;
            this._lvwVendors.UseCompatibleStateImageBehavior = false;
            this._lvwVendors.View = System.Windows.Forms.View.List;
            this._lvwVendors.SelectedIndexChanged += new System.EventHandler(this._lvwVendors_onSelectedIndexChanged);
            // 
            // _btnUpdateVendors
            // 
            this._btnUpdateVendors.Location = new System.Drawing.Point(174, 12);
            this._btnUpdateVendors.Name = "_btnUpdateVendors";
            this._btnUpdateVendors.Size = new System.Drawing.Size(75, 23);
            this._btnUpdateVendors.TabIndex = 3;
            this._btnUpdateVendors.Text = "Update List";
            this._btnUpdateVendors.UseVisualStyleBackColor = true;
            this._btnUpdateVendors.Click += new System.EventHandler(this._btnUpdateVendors_onClick);
            // 
            // _lblVendorID
            // 
            this._lblVendorID.AutoSize = true;
            this._lblVendorID.Location = new System.Drawing.Point(174, 38);
            this._lblVendorID.Name = "_lblVendorID";
            this._lblVendorID.Size = new System.Drawing.Size(21, 13);
            this._lblVendorID.TabIndex = 4;
            this._lblVendorID.Text = "ID:";
            // 
            // _lblVendorType
            // 
            this._lblVendorType.AutoSize = true;
            this._lblVendorType.Location = new System.Drawing.Point(174, 58);
            this._lblVendorType.Name = "_lblVendorType";
            this._lblVendorType.Size = new System.Drawing.Size(34, 13);
            this._lblVendorType.TabIndex = 5;
            this._lblVendorType.Text = "Type:";
            // 
            // _lblVendorLocation
            // 
            this._lblVendorLocation.Location = new System.Drawing.Point(174, 78);
            this._lblVendorLocation.Name = "_lblVendorLocation";
            this._lblVendorLocation.Size = new System.Drawing.Size(119, 62);
            this._lblVendorLocation.TabIndex = 6;
            this._lblVendorLocation.Text = "Location:";
            // 
            // FormFindVendors
            // 
            this.AcceptButton = this._btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(305, 151);
            this.Controls.Add(this._lblVendorLocation);
            this.Controls.Add(this._lblVendorType);
            this.Controls.Add(this._lblVendorID);
            this.Controls.Add(this._btnUpdateVendors);
            this.Controls.Add(this._lvwVendors);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnOk);
            this.Name = "FormFindVendors";
            this.Text = "Find a vendor";
            this.Load += new System.EventHandler(this._fFindVendors_onLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button _btnOk;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.ListView _lvwVendors;
        private System.Windows.Forms.Button _btnUpdateVendors;
        private System.Windows.Forms.Label _lblVendorID;
        private System.Windows.Forms.Label _lblVendorType;
        private System.Windows.Forms.Label _lblVendorLocation;
    }
}
