namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    using torneTec.SystemDesk.Core;
    using torneTec.SystemDesk.Core.Enumerations;
    using torneTec.SystemDesk.Core.MessageHelper;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using torneTec.SystemDesk.GuiFoundation.Helper;
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// Opens the shared link context menu for an entity that is still alive.
    /// </summary>
    internal class OpenContextMenuCommand : RelayCommand
    {
        #region 构造

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenContextMenuCommand"/> class.
        /// </summary>
        /// <param name="entity">The entity.</param>
        public OpenContextMenuCommand(IBaseElement entity)
            : base(o => ExecuteCommand(o, entity, modifyContextMenu: null), o => CanExecuteCommand(o, entity))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenContextMenuCommand"/> class with its own
        /// delegates.
        /// </summary>
        /// <param name="execute">Runs the command.</param>
        /// <param name="canExecute">Tells whether the command can run.</param>
        protected OpenContextMenuCommand(Action<object> execute, Predicate<object> canExecute)
            : base(execute, canExecute)
        {
        }



        #endregion

        #region Private Methods

        /// <summary>
        /// Execute does not check this again; callers rely on the command system testing CanExecute
        /// first.
        /// </summary>
        internal static bool CanExecuteCommand(object parameter, IBaseElement entity)
        {
            return entity != null && entity.CheckIsAlive();
        }

        internal static void ExecuteCommand(object parameter, IBaseElement entity, Action<ContextMenu> modifyContextMenu)
        {
            // Opened with an empty description. TryGetService returning null would throw at the
            // call below.
            using (var transaction = UserTransactionManager.CreateTransaction("ShowContextMenu(ARView)", string.Empty, default(UserTransactionType), false, false))
            {
                (ServiceProvider.TryGetService<IMessageForwarder>()).ShowLinkContextMenu(ParameterLinkItem.Create(LinkType.Entity, entity, null), modifyContextMenu);
            }
            

        }
        #endregion
    }
}
