/*
 * Holds one loaded add-on with its name, version and author, read once when the container is
 * built, so lists can show and sort add-ons without calling into them again. The add-on is held
 * through a PluginWrapper, and the container calls the add-on only through that wrapper's guarded
 * members. Turning Enabled on runs the wrapper's Initialize and turning it off runs its Dispose.
 * Containers order themselves by their cached name.
 */
namespace Styx.Plugins
{
    #region Using Directives

    using System;

    using Styx.Common;
    using Styx.Resources;

    #endregion


    /// <summary>
    ///   Bag for our plugin, that helps with storing some of the frequently used data, such as the name, version, and author, so they can be accessed quickly.
    /// </summary>
    public class PluginContainer : IComparable<PluginContainer>
    {
        #region Fields

        /// <summary>
        /// Starts false, so the constructor's Enabled assignment runs Initialize only when true is
        /// passed; passing false leaves the add-on untouched rather than disposing it.
        /// </summary>
        private bool enabled;

        private PluginWrapper plugin;

        private string name;

        private Version version;

        private string author;

        #endregion


        #region Public Properties

        /// <summary>
        ///   Author of the plugin, according to the plugin.
        /// </summary>
        public string Author
        {
            get
            {
                return this.author;
            }

            protected set
            {
                this.author = value;
            }
        }

        /// <summary>
        ///   Button text for Manage.
        /// </summary>
        public string ButtonText
        {
            get
            {
                // Plugin is null only in a container made with the parameterless constructor, and
                // then the shared Settings text is used.
                if (this.Plugin != null)
                {
                    return this.Plugin.ButtonText;
                }

                return StyxResources.Settings;
            }
        }

        /// <summary>
        ///   Whether or not the plugin is enabled. Enabling initializes the plugin, disabling disposes it.
        /// </summary>
        public virtual bool Enabled
        {
            get
            {
                return this.enabled;
            }

            set
            {
                // Setting the current value again does nothing, so Initialize and Dispose each run
                // once per real change. Plugin must already be set, because it is called here
                // without a null check.
                if (value != this.enabled)
                {
                    if (!value)
                    {
                        this.Plugin.Dispose();
                    }
                    else
                    {
                        this.Plugin.Initialize();
                    }

                    // The wrapper logs or ignores failures instead of throwing, so the flag
                    // changes even when Initialize or Dispose failed.
                    this.enabled = value;
                }
            }
        }

        /// <summary>
        ///   Name of the plugin, according to the plugin.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            protected set
            {
                this.name = value;
            }
        }

        /// <summary>
        ///   Actual plugin.
        /// </summary>
        public PluginWrapper Plugin
        {
            get
            {
                return this.plugin;
            }

            protected set
            {
                this.plugin = value;
            }
        }

        /// <summary>
        ///   Version of the plugin, according to the plugin.
        /// </summary>
        public Version Version
        {
            get
            {
                return this.version;
            }

            protected set
            {
                this.version = value;
            }
        }

        /// <summary>
        ///   Does the plugin want a button to be shown for Settings?
        /// </summary>
        public bool WantButton
        {
            get
            {
                if (this.Plugin != null)
                {
                    return this.Plugin.WantButton;
                }

                return false;
            }
        }

        #endregion


        #region Constructors and Destructors

        /// <summary>
        ///   Creates a new PluginContainer with the specified Plugin as its actual plugin.
        /// </summary>
        /// <param name = "plugin">The plugin that will be the actual plugin.</param>
        /// <param name = "enabled">Whether or not the plugin should be enabled.</param>
        public PluginContainer(HBPlugin plugin, bool enabled)
        {
            // The add-on converts implicitly to a new PluginWrapper, which throws
            // ArgumentNullException for null. This must come before the Enabled assignment, which
            // calls into Plugin.
            this.Plugin = plugin;
            // These values are read straight from the add-on, not through the wrapper, so a getter
            // that throws here makes the constructor throw.
            this.Name = plugin.Name;
            this.Version = plugin.Version;
            this.Author = plugin.Author;
            this.Enabled = enabled;
        }

        /// <summary>
        ///   Creates an empty container.
        /// </summary>
        public PluginContainer()
        {
        }

        #endregion


        #region Public Methods and Operators

        /// <summary>
        ///   Compares the plugins by their name.
        /// </summary>
        /// <param name = "other">Other plugin container to compare with.</param>
        /// <returns>
        ///   Result of the comparison.
        /// </returns>
        public int CompareTo(PluginContainer other)
        {
            // Compares the cached names with the current culture's string comparison. A null Name
            // or a null other makes this throw.
            return this.Name.CompareTo(other.Name);
        }

        #endregion
    }
}
