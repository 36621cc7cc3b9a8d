/*
 * Guards every call into one add-on so that an exception thrown inside it does not reach the host.
 * Property getters replace a failure with a fixed fallback value, the action methods log the
 * failure through Logging, and Dispose discards it silently. An implicit conversion lets an add-on
 * be assigned wherever a wrapper is expected, which is how PluginContainer stores its add-on.
 */
using System;

using Styx.Common;

namespace Styx.Plugins
{
    /// <summary>
    /// A wrapper around plugins.
    /// </summary>
    public class PluginWrapper : IDisposable
    {
        #region Fields

        private readonly HBPlugin plugin;

        #endregion


        #region Constructors and Destructors

        /// <summary>
        /// Creates a new PluginWrapper using the specified plugin.
        /// </summary>
        /// <param name="plugin">The plugin to wrap around.</param>
        /// <exception cref="ArgumentNullException"><paramref name="plugin"/> is null.</exception>
        public PluginWrapper(HBPlugin plugin)
        {
            // Rejecting null here lets every later member call the add-on without checking it.
            if (plugin == null)
            {
                throw new ArgumentNullException("plugin");
            }

            this.plugin = plugin;
        }

        #endregion


        #region Public Properties

        /// <summary>
        /// Name of the plugin.
        /// </summary>
        public string Name
        {
            get
            {
                try
                {
                    return this.plugin.Name;
                }
                catch
                {
                    // Any failure, of any exception type, gives this fixed text in place of the
                    // real name.
                    return "EXCEPTION THROWN";
                }
            }
        }


        /// <summary>
        /// Gets the text for the Settings button.
        /// </summary>
        public string ButtonText
        {
            get
            {
                try
                {
                    return this.plugin.ButtonText;
                }
                catch
                {
                    // The same fixed text as Name returns, so a failing add-on shows this text on
                    // its button.
                    return "EXCEPTION THROWN";
                }
            }
        }

        /// <summary>
        /// Do we want a button in the Plugins interface to show for these settings?
        /// </summary>
        public bool WantButton
        {
            get
            {
                try
                {
                    return this.plugin.WantButton;
                }
                catch
                {
                    // If the getter fails, the Settings button is hidden rather than shown.
                    return false;
                }
            }
        }

        #endregion


        #region Public Methods and Operators

        /// <summary>
        /// Called when the button using <see cref="ButtonText"/> is pressed in the plugins interface.
        /// </summary>
        public void OnButtonPress()
        {
            try
            {
                this.plugin.OnButtonPress();
            }
            catch (Exception ex)
            {
                // Logs a diagnostic line naming the add-on, then the full exception, and returns
                // normally so the button handler finishes.
                Logging.WriteDiagnostic(
                    "Plugin {0} threw an exception in 'OnButtonPress'! Exception:", this.Name);
                Logging.WriteException(ex);
            }
        }

        /// <summary>
        /// Called to pulse the plugin. Never called if the plugin is disabled.
        /// </summary>
        public void Pulse()
        {
            try
            {
                this.plugin.Pulse();
            }
            catch (Exception ex)
            {
                // A thread abort is passed on without logging, so the thread running Pulse can
                // still be stopped; the type is matched exactly. Every other failure is logged and
                // Pulse returns normally.
                if (ex.GetType() == typeof(System.Threading.ThreadAbortException))
                {
                    throw;
                }
                Logging.WriteDiagnostic("Plugin {0} threw an exception in 'Pulse'! Exception:", this.Name);
                Logging.WriteException(ex);
            }
        }

        /// <summary>
        /// Initializes the plugin.
        /// </summary>
        public void Initialize()
        {
            try
            {
                // A failure is only logged, so a caller such as PluginContainer.Enabled cannot
                // tell that Initialize failed.
                this.plugin.Initialize();
            }
            catch (Exception ex)
            {
                Logging.WriteDiagnostic("Plugin {0} threw an exception in Initialize", this.Name);
                Logging.WriteException(ex);
            }
        }

        #endregion


        #region Operators

        /// <summary>
        /// Creates a new wrapper using the specified plugin.
        /// </summary>
        /// <param name="plugin">The plugin.</param>
        /// <returns>The wrapper.</returns>
        public static implicit operator PluginWrapper(HBPlugin plugin)
        {
            // Each conversion builds a new wrapper, so converting the same add-on twice gives two
            // separate wrappers around it. A null add-on throws ArgumentNullException from the
            // constructor.
            return new PluginWrapper(plugin);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Disposes the wrapper and the containing plugin.
        /// </summary>
        public void Dispose()
        {
            try
            {
                // Any exception is discarded without logging, so a call to Dispose always
                // completes.
                this.plugin.Dispose();
            }
            catch
            {
            }
        }

        #endregion
    }
}
