using torneTec.SystemDesk.Core;
using torneTec.SystemDesk.Core.Messages;

namespace torneTec.SystemDesk.Components.ARView.Messages
{
  /// <summary>
  /// Error message that takes three parameters in a fixed order: implementation, current behavior,
  /// new behavior.
  /// </summary>
  public class ImplementationAlreadyMappedMessage : RawMessage
  {

    /// <summary xml:lang="en">
    /// Initializes a new instance of class <see cref="ImplementationAlreadyMappedMessage"/>.
    /// </summary>
    /// <param name="implementation">The implementation.</param>
    /// <param name="behaviorCurrent">The behavior current.</param>
    /// <param name="behaviorNew">The behavior new.</param>
    public ImplementationAlreadyMappedMessage(string implementation, string behaviorCurrent, string behaviorNew)
      : base(Severity.Error)
    {
      // Every message in this file uses module 93 and sub-module 500, so the message code alone
      // tells them apart.
      base.ModuleName = "Project Manager";
      base.MainModuleNumber = 93;
      base.SubModuleNumber = 500;
      // Message codes 1 to 4 are used in this file; a new message here needs a code not yet taken.
      base.MessageCode = 1;
      base.DialogFormat = DialogFormat.DefaultConfigurable;

      this.AddParameter(implementation);
      this.AddParameter(behaviorCurrent);
      this.AddParameter(behaviorNew);
    }

  }
  /// <summary>
  /// Has no parameters and uses an OK/Cancel dialog, so the caller can read the user's choice.
  /// </summary>
  public class RemoveArFileMessage : RawMessage
  {
    public RemoveArFileMessage()
      : base(Severity.Error)
    {
      base.ModuleName = "Project Manager";
      base.MainModuleNumber = 93;
      base.SubModuleNumber = 500;
      base.MessageCode = 2;
      base.DialogFormat = DialogFormat.OKCancel;
    }

  }

  /// <summary>
  /// Message displayed to the user.
  /// </summary>
  /// <developerdoc />
  internal class SortMessage : InfoMessage
  {

    /// <summary>
    /// Initializes a new instance of class <see cref="SortMessage"/>.
    /// </summary>
    /// <param name="text">The text.</param>
    internal SortMessage(string text)
    {
      base.ModuleName = "Project Manager";
      base.MainModuleNumber = 93;
      base.SubModuleNumber = 500;
      base.MessageCode = 3;
      base.DialogFormat = DialogFormat.OK;

      // The single parameter is the text passed to the constructor.
      this.AddParameter(text);
    }

  }

  public class ElementHasBeenDeletedMessage: WarningMessage
  {
    /// <summary>
    /// Initializes a new instance of class <see cref="ElementHasBeenDeletedMessage"/>.
    /// </summary>
    internal ElementHasBeenDeletedMessage()
    {
      base.ModuleName = "Project Manager";
      base.MainModuleNumber = 93;
      base.SubModuleNumber = 500;
      base.MessageCode = 4;
      base.DialogFormat = DialogFormat.OK;
    }
  }
}
