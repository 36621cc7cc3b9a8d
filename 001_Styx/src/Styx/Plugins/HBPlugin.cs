/*
 * The base of every add-on. The host holds each add-on in a PluginContainer and calls it only
 * through a PluginWrapper: Initialize when it is enabled, Pulse while it runs, OnButtonPress for
 * its Settings button and Dispose when it is disabled.
 */
using System;

using Styx.Resources;

namespace Styx.Plugins
{
    public abstract class HBPlugin
    {
        public abstract string Name { get; }

        public abstract string Author { get; }

        public abstract Version Version { get; }

        /// <summary>
        /// Text of the add-on's button in the plugins interface.
        /// </summary>
        public virtual string ButtonText
        {
            get
            {
                return StyxResources.Settings;
            }
        }

        /// <summary>
        /// Whether the plugins interface shows the button; none by default.
        /// </summary>
        public virtual bool WantButton
        {
            get
            {
                return false;
            }
        }

        public virtual void OnButtonPress()
        {
        }

        public abstract void Pulse();

        public virtual void Initialize()
        {
        }

        public virtual void Dispose()
        {
        }
    }
}
