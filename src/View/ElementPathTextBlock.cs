namespace torneTec.SystemDesk.Components.ARView.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using torneTec.SystemDesk.DomainModel.Extensions.EntityFoundation.EntityFoundation.Core;

    /// <summary>
    ///     The content block builds a navigatable element path from a element path and an entity navigator.
    /// </summary>
    internal class ElementPathTextBlock : TextBlock
    {

        /// <summary>
        /// The entity navigator property
        /// </summary>
        public static DependencyProperty EntityNavigatorProperty = DependencyProperty.Register("EntityNavigator", typeof(RefInfo.IEntityNavigator), typeof(ElementPathTextBlock), new PropertyMetadata());

        /// <summary>
        /// The element path property
        /// </summary>
        public static DependencyProperty ElementPathProperty = DependencyProperty.Register("ElementPath", typeof(ElementPath), typeof(ElementPathTextBlock), new PropertyMetadata(null, ElementPathPropertyChanged));

        /// <summary>
        /// Sets the entity navigator.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="entityNavigator">The entity navigator.</param>
        public static void SetEntityNavigator(DependencyObject d, RefInfo.IEntityNavigator entityNavigator)
        {
            d.SetValue(EntityNavigatorProperty, entityNavigator);
        }

        /// <summary>
        /// Gets the entity navigator.
        /// </summary>
        /// <param name="d">The d.</param>
        public static RefInfo.IEntityNavigator GetEntityNavigator(DependencyObject d)
        {
            return (RefInfo.IEntityNavigator)d.GetValue(EntityNavigatorProperty);
        }

        /// <summary>
        /// Sets the element path.
        /// </summary>
        /// <param name="d">The d.</param>
        /// <param name="elementPath">The element path.</param>
        public static void SetElementPath(DependencyObject d, ElementPath elementPath)
        {
            d.SetValue(ElementPathProperty, elementPath);
        }

        /// <summary>
        /// Gets the element path.
        /// </summary>
        /// <param name="d">The d.</param>
        public static ElementPath GetElementPath(DependencyObject d)
        {
            return (ElementPath)d.GetValue(ElementPathProperty);
        }

        /// <summary>
        /// Rebuilds the inlines as one hyperlink per entity segment and plain text for all the
        /// other segments.
        /// </summary>
        private static void ElementPathPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (ElementPathTextBlock)d;
            control.Inlines.Clear();

            // Disposes the commands made for the old path, so their navigator references are
            // released before the new links are built.
            foreach (var disposable in control.Disposables)
            {
                disposable.Dispose();
            }

            control.Disposables.Clear();

            var path = (ElementPath)e.NewValue;
            if (path == null)
            {
                return;
            }

            // The navigator has to be set before ElementPath; changing it later does not rebuild
            // the links. A null navigator throws when an entity segment is alive.
            var entityNavigator = GetEntityNavigator(d);

            foreach (var item in path)
            {
                ElementPathEntity ep;
                if ((ep = item as ElementPathEntity) != null)
                {
                    var addLink = new Hyperlink(new Run(ep.Text));

                    var entity = ep.Entity;
                    if (entity?.CheckIsAlive() == true)
                    {
                        string errorMessage;
                        // A link the navigator refuses still opens the context menu. It only shows
                        // the reason in its tooltip and a No cursor.
                        if (entityNavigator.CanNavigateToNewEntity(entity, out errorMessage))
                        {
                            addLink.ToolTip = RefInfo.Helper.CreateEntityToolTip(entity, canLeftClickToOpenContextMenu: true);
                        }
                        else
                        {
                            addLink.ToolTip = errorMessage + Environment.NewLine + Environment.NewLine + RefInfo.Helper.CreateEntityToolTip(entity, canLeftClickToOpenContextMenu: true);
                            addLink.Cursor = Cursors.No;
                        }

                        var command = new RefInfo.OpenLinkContextMenuCommand(entity, entityNavigator);
                        // Tracked so that the next path change disposes it.
                        control.Disposables.Add(command);
                        // Both the left click, through Command, and the right click open the same
                        // context menu.
                        addLink.Command = command;

                        var inputBinding = new MouseBinding(command, new MouseGesture(MouseAction.RightClick));
                        // Passes the hyperlink as the parameter of the right-click binding.
                        inputBinding.CommandParameter = addLink;
                        addLink.InputBindings.Add(inputBinding);
                    }
                    else
                    {
                        // A dead or missing entity is still drawn as a link but can never run;
                        // DisabledCommand keeps it disabled.
                        addLink.ToolTip = null;
                        addLink.Command = new DisabledCommand();
                    }

                    control.Inlines.Add(addLink);
                }
                else
                {
                    control.Inlines.Add(new Run(item.Text));
                }
            }
        }
            #region Properties

        public List<IDisposable> Disposables { get; set; } = new List<IDisposable>();
        #endregion
    }

    /// <summary>
    ///     A command that can never be executed.
    /// </summary>
    internal sealed class DisabledCommand : ICommand
    {
        #region Events

        /// <summary>
        /// CanExecute is always false, so no change is ever raised and handlers are dropped.
        /// </summary>
        event EventHandler ICommand.CanExecuteChanged
        {
            add { }
            remove { }
        }
        #endregion

        #region Implementation of ICommand

        /// <summary>
        /// Determines the method to determine if a command can execute.
        /// </summary>
        /// <param name="parameter">Parameter used by invocations.</param>
        /// <returns>
        ///  <c>true</c> if this instance can execute the specified parameter; otherwise, <c>false</c>.
        /// </returns>
        public bool CanExecute(object parameter)
        {
            return false;
        }

        /// <summary>
        /// Defines the method to be called when the command is invoked.
        /// </summary>
        /// <param name="parameter">Parameter used by invocations.</param>
        public void Execute(object parameter)
        {
        }

        #endregion
    }
}
