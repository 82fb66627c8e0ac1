using System;
using System.Windows.Forms;
using System.Reflection;
using System.Security.Policy;

using Calbelia.Diagnostics;
using Calbelia.Diagnostics.DesignByContract;
using Calbelia.PlugIns.Core.Runtime.Metadata;

namespace Calbelia.PlugIns.Core.Runtime
{
    /// <summary>
    /// Common interface for components to interact with the Plug-In Platform.
    /// The Platform supports plugIns using the Plug-In Interface.
    /// </summary>
    public interface IApplicationPlatform
    {
        //
        // unclassified
        //

        /// <summary>
        /// Reset all transient data.
        /// </summary>
        void                        Reset();

        /// <summary>
        /// Set the base directory from where we can find our plugIns.
        /// </summary>
        string                      ApplicationDirectory { set; }

        /// <summary>
        /// Add the specified id to the set of valid PlugIn target identifiers.
        /// </summary>
        /// <param name="id">Id of target app.</param>
        void                        AddApplicationId(string id);

        /// <summary>
        /// Return true if the set of valid PlugIn target identifiers
        /// contain the specified id.
        /// </summary>
        /// <param name="id">Id to look for.</param>
        /// <returns>True if Id is valid.</returns>
        bool                        ContainsApplicationId(string id);

        /// <summary>
        /// The application controller that will be contactable by plugIns.
        /// </summary>
        IApplicationController      ApplicationController { get; set; }

        /// <summary>
        /// The main assembly of the running application.
        /// </summary>
        Assembly                    ApplicationModelAssembly { get; set; }

        /// <summary>
        /// Get the root folder of where configuration for our plugIns is located.
        /// </summary>
        string                      ConfigurationRoot { get; set; }

        /// <summary>
        /// Object containing the contextual help panel if any.
        /// </summary>
        object                      ContextualHelpPanel { get; set; }

        /// <summary>
        /// Get the application main control if we know it.
        /// </summary>
        Control                     ApplicationMainControl { get; set; }
        
        // This one is a kind of hack for easier implementation.
        // It is applied to predefined toolbars.
        void                        SetToolBarInsertionMinIndex(string toolBarPath, int minIndex);

        // Same kind of hack as for toolbars
        void                        SetMenuInsertionMinIndex(string menuPath, int minIndex);

        // Same kind of hack as for toolbars
        void                        SetTabInsertionMinIndex(string tabPath, int minIndex);

        //
        // plugIn mgt
        //

        /// <summary>
        /// The plugIn registry that the platform knows.
        /// </summary>
        PlugInRegistry              PlugInRegistry { get; }
        
        /// <summary>
        /// The repository the platform will contact.
        /// </summary>
        PlugInRepository            PlugInRepository { get; }

        /// <summary>
        /// If true, each plugIn will be run in its own AppDomain.
        /// </summary>
        bool                        PlugInsRunInDifferentAppDomain { set; }

        /// <summary>
        /// Plug In the passed in plugIn. This means load the plugIn dll and make it available in the UI.
        /// </summary>
        /// <param name="plugInInfo">PlugIn to plug in.</param>
        void                        PlugPlugIn(PlugInInfo plugInInfo);

        /// <summary>
        /// Register the passed-in action as a command which won't run anything.
        /// (Used when no configurer is available.)
        /// </summary>
        /// <param name="action">Action to register as the NopCommand.</param>
        void                        RegisterNopCommand(Calbelia.PlugIns.Core.Runtime.Metadata.Action action);

        /// <summary>
        /// Counterpart of RegisterNopCommand for an action whose command does run the plug-in.
        /// </summary>
        void                        RegisterRunCommand(Calbelia.PlugIns.Core.Runtime.Metadata.Action action);

        /// <summary>
        /// Context variant of RegisterNopCommand.
        /// </summary>
        void                        RegisterNopCommandContext(Calbelia.PlugIns.Core.Runtime.Metadata.Action action);

        /// <summary>
        /// Context variant of RegisterRunCommand.
        /// </summary>
        void                        RegisterRunCommandContext(Calbelia.PlugIns.Core.Runtime.Metadata.Action action);

        /// <summary>
        /// Undoes the registration of a tab page and of its command, which is looked up by name.
        /// </summary>
        void                        UnregisterControlAndCommand(TabPage tabpage, string commandName);

        /// <summary>
        /// Overload of Scan that takes no validation handler.
        /// </summary>
        void                        Scan();
        
        /// <summary>
        /// Discover all the installed plugIns by looking into the plugIn folder.
        /// </summary>
        /// <param name="validationHandler">Handler validating each manifest and action.</param>
        void                        Scan(IManifestValidationHandler validationHandler);
        
        /// <summary>
        /// Start plugInsPlatform by plugging all possible plugIns.
        /// </summary>
        void                        Start();

        /// <summary>
        /// Stop the plugIns and clear plugIn UI.
        /// </summary>
        void                        Stop();

        /// <summary>
        /// Tells the platform that the user's selection has changed, so it can update
        /// CachedSelection and the plug-in UI.
        /// </summary>
        void                        SelectionChanged();

        /// <summary>
        /// The last selection passed by the user to the 
        /// Platform
        /// </summary>
        ISelection                  CachedSelection { get; }

        /// <summary>
        /// Separate from CachedSelection, which holds the last selection the user passed to the
        /// platform.
        /// </summary>
        ISelection                  Selection { get; }

        /// <summary>
        /// Refreshes the plug-in parts of the application's UI.
        /// </summary>
        void                        RefreshUserInterface();
        
        //
        // ui sharing
        // these methods are not concerned with plugIns
        //

        void                        SubstituteWidget(object initialWidget, object newWidget);
        
        /// <summary>
        /// Where SubstituteWidget replaces initialWidget with newWidget, this makes newWidget a
        /// copy of the original.
        /// </summary>
        void                        CloneWidget(object initialWidget, object newWidget);
        
        /// <summary>
        /// This method unsets the widget property in all PlugIn instances
        /// so as to prevent live references to a killed widget.
        /// </summary>
        /// <param name="widget">Widget to unregister.</param>
        void                        UnregisterWidget(object widget);

        /// <summary>
        /// The same signature as LogHandler, so Log subscribers can receive these messages.
        /// </summary>
        void LogMessage(bool error, string message);

        /// <summary>
        /// Subscribers receive an error flag together with the message text.
        /// </summary>
        event LogHandler Log;
        
        /// <summary>
        /// Event raised when the entire PlugIn Platform is about to be plugged in.
        /// </summary>
        /// <remarks>
        /// The event allows any hooker to prevent the Platform from plugging in 
        /// any PlugIn but the core one. This is useful to make a mechanism immune to the PlugIn Platform.
        /// </remarks>
        event PluginsHookingHandler PluginsHooking;
        
        /// <summary>
        /// Event raised when the entire PlugIn Platform has been plugged in and built and
        /// the UI specs have been released.
        /// </summary>
        event PluginsHookedHandler  PluginsHooked;

        /// <summary>
        /// Event raised when a plugIn is about to be plugged in and built and
        /// the UI specs are not yet released.
        /// </summary>
        event PluginHookingHandler  PluginHooking;
        
        /// <summary>
        /// Event raised when a plugIn has been plugged in and built and the
        /// UI specs have been released.
        /// </summary>
        event PluginHookedHandler   PluginHooked;

        /// <summary>
        /// Event raised when a plugIn is about to be inserted in the menus and toolbars of the Application.
        /// Because there are default menus and toolbars, the first insertions will be among them. 
        /// </summary>
        /// <remarks>
        /// This event is mapped onto the <see cref="Calbelia.PlugIns.Core.Runtime.UIBuilder.MenuItemAdding"/> event
        /// </remarks>
        event PluginMenuItemAddingHandler PluginMenuItemAdding;

        /// <summary>
        /// Event raised when a plugIn is inserted in the menus and toolbars of the Application.
        /// </summary>
        /// <remarks>
        /// This event is mapped onto the <see cref="Calbelia.PlugIns.Core.Runtime.UIBuilder.MenuItemAdded"/> event
        /// </remarks>
        event PluginMenuItemAddedHandler PluginMenuItemAdded;

        //
        // Plugger
        //
        
        /// <summary>
        /// Set the disabled flag for the specified action of a PlugIn.
        /// </summary>
        /// <param name="plugInId">Identifier of the <see cref="PlugInInfo"/> whose actions are to be disabled.</param>
        /// <param name="actionId">Identifier of the <see cref="Action"/>.</param>
        /// <param name="disabled">True if the Actions is to be disabled.</param>
        void                        Disable(string plugInId, string actionId, bool disabled);

        /// <summary>
        /// Set the disabled flag for all actions whose id is specified.
        /// </summary>
        /// <param name="actionId">Identifier of the <see cref="Action"/>.</param>
        /// <param name="disabled">True if the Actions are to be disabled.</param>
        void                        DisableAll(string actionId, bool disabled);

        /// <summary>
        /// Enable the action whose id is specified in the specified PlugIn and disable all other actions.
        /// </summary>
        /// <param name="plugInId">Identifier of the <see cref="PlugInInfo"/> whose actions are to be disabled.</param>
        /// <param name="actionId">Identifier of the <see cref="Action"/>.</param>
        /// <param name="enabled">True if this Action is to be enabled, false if all Actions with the specified id are to be disabled.</param>
        void                        EnableOnly(string plugInId, string actionId, bool enabled);

        /// <summary>
        /// Run the specified PlugIn action.
        /// </summary>
        /// <remarks>
        /// This method waits until the PlugIn's Run has completed.
        /// </remarks>
        /// <param name="plugInId">Identifier of the action.</param>
        /// <param name="action">Action definition.</param>
        /// <param name="selection">Application controller.</param>
        /// <param name="parameters">Additional parameters specific to the application.</param>
        /// <returns>Return the result of PlugIn.Run(...)</returns>
        object                      Run(string plugInId, IAction action, ISelection selection, object[] parameters);

        /// <summary>
        /// Gets the parameters of the specified action.
        /// </summary>
        /// <remarks>
        /// This method passes the query to PlugIn.GetParameters(...).
        /// </remarks>
        object[]                    GetParameters(IAction action);
    }

    /// <summary>
    /// Interface to UI building
    /// </summary>
    public interface IUIBuilder
    {
        /// <summary>
        /// Returns the created Component, so callers must cast it to the concrete toolbar control
        /// type.
        /// </summary>
        System.ComponentModel.Component InsertToolBarButton(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action);
        
        /// <summary>
        /// Plug-in buttons are inserted at minIndex or later, so the predefined buttons before it
        /// keep their positions.
        /// </summary>
        void SetToolBarInsertionMinIndex(string toolBarPath, int minIndex);
        
        /// <summary>
        /// Inserts the menu item for one action; MenuItemAdding and MenuItemAdded report this
        /// insertion.
        /// </summary>
        MenuItem InsertMenuItem(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action);
        
        /// <summary>
        /// Plug-in items are inserted at minIndex or later in the menu at menuPath.
        /// </summary>
        void SetMenuInsertionMinIndex(string menuPath, int minIndex);

        /// <summary>
        /// The platform maps this onto IApplicationPlatform.PluginMenuItemAdding.
        /// </summary>
        event PluginMenuItemAddingHandler MenuItemAdding;

        /// <summary>
        /// The platform maps this onto IApplicationPlatform.PluginMenuItemAdded.
        /// </summary>
        event PluginMenuItemAddedHandler MenuItemAdded;
        
        /// <summary>
        /// Creates and inserts the tab page for a single action.
        /// </summary>
        TabPage InsertTabPage(Platform platform, Calbelia.PlugIns.Core.Runtime.Metadata.Action action);
        
        /// <summary>
        /// Plug-in tabs are inserted at minIndex or later for tabPath.
        /// </summary>
        void SetTabInsertionMinIndex(string tabPath, int minIndex);
    }

    /// <summary>
    /// Specifies user-interface validation of each plugin manifest and action.
    /// </summary>
    public interface IManifestValidationHandler
    {
        /// <summary>
        /// Called when <see cref="Calbelia.PlugIns.Client.ManifestValidator.Manifest"/> is about to 
        /// be validated.
        /// </summary>
        bool OnManifestValidating(Manifest manifest);

        /// <summary>
        /// Called after <see cref="Calbelia.PlugIns.Client.ManifestValidator.Manifest"/> has been
        /// validated.
        /// </summary>
        void OnManifestValidated(Manifest manifest, bool valid);

        /// <summary>
        /// Called when <see cref="Calbelia.PlugIns.Client.ManifestValidator.Actions"/> is about to 
        /// be validated.
        /// </summary>
        bool OnActionValidating(Calbelia.PlugIns.Core.Runtime.Metadata.Action action);

        /// <summary>
        /// Called after <see cref="Calbelia.PlugIns.Client.ManifestValidator.Actions"/> has been
        /// validated.
        /// </summary>
        void OnActionValidated(Calbelia.PlugIns.Core.Runtime.Metadata.Action action, bool valid);
    }

    /// <summary>
    /// Specifies how to make plugins.
    /// </summary>
    internal interface IPlugInProxyMaker
    {
        /// <summary>
        /// Make a plugin.
        /// </summary>
        PlugInProxy Make(PlugInInfo plugInInfo, IPlatform platform);
    }

    /// <summary>
    /// Handler for log messages of the platform.
    /// </summary>
    public delegate void LogHandler(bool error, string message);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginHooked"/>.
    /// </summary>
    public delegate void PluginHookedHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginHooking"/>.
    /// </summary>
    public delegate void PluginHookingHandler(object sender, PluginHookingEventArgs e);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginMenuItemAdded"/>.
    /// </summary>
    public delegate void PluginMenuItemAddedHandler(object sender, PluginMenuItemAddedEventArgs e);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginMenuItemAdding"/>.
    /// </summary>
    public delegate void PluginMenuItemAddingHandler(object sender, PluginMenuItemAddingEventArgs e);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginsHooked"/>.
    /// </summary>
    public delegate void PluginsHookedHandler(object sender, System.EventArgs e);

    /// <summary>
    /// Handler for <see cref="IApplicationPlatform.PluginsHooking"/>.
    /// </summary>
    public delegate void PluginsHookingHandler(object sender, System.ComponentModel.CancelEventArgs e);
}
