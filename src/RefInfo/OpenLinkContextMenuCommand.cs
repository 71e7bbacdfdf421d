namespace torneTec.SystemDesk.Components.ARView.RefInfo
{
    using System;
    using torneTec.SystemDesk.DomainModel.EntityFoundation.Core;
    using System.Windows.Controls;

    /// <summary>
    /// OpenLinkContextMenuCommand.cs
    /// </summary>
    internal class OpenLinkContextMenuCommand : OpenContextMenuCommand, IDisposable
    {
        #region 构造
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenLinkContextMenuCommand"/> class.
        /// </summary>
        /// <param name="iReferrable">The i referrable.</param>
        /// <param name="entityNavigator">The entity navigator.</param>
        public OpenLinkContextMenuCommand(IBaseElement iReferrable, IEntityNavigator entityNavigator) : base(iReferrable)
        {
            // Stored for the owner of the command; the base command does not use it.
            this.EntityNavigator = entityNavigator;
        }

        #endregion


        #region Implementation of IDisposable

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // Only drops the navigator reference; the command can still execute afterwards.
            this.EntityNavigator = null;
        }

        #endregion

        public IEntityNavigator EntityNavigator { get; private set; }
    }
}
