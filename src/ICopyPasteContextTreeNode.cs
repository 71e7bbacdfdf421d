/*
 * Lets a tree node report, separately for copy and paste, whether it offers the menu entry and
 * whether the action is currently possible; only paste has an action method.
 */
namespace torneTec.SystemDesk.Components.ARView
{
    #region Using Directives


    #endregion Using Directives

    internal interface ICopyPasteContextTreeNode
    {
        #region Properties

        bool HasCopyMenu { get; }

        bool CanCopy { get; }

        bool HasPasteMenu { get; }

        bool CanPaste { get; }

        #endregion Properties

        #region Public Methods

        void Paste();

        #endregion Public Methods
    }
}
