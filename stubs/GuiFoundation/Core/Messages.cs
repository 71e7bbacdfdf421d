// Stand-in for the host application's message API (torneTec.SystemDesk.Core): a message keeps
// its parameters; Display() writes it to the console instead of showing a dialog and answers as a
// user who accepts.
using System;
using System.Collections.Generic;
using System.Linq;
using torneTec.SystemDesk.Core.Enumerations;
using LinkItem = torneTec.SystemDesk.Components.MessageHelper.ParameterLinkItem;

namespace torneTec.SystemDesk.Core
{
  public enum Severity { info, warning, question, dangerous, veryDangerous, error, Error }

  public enum DialogFormat { None, Ok, OK, OkCancel, OKCancel, OkNo, DefaultConfigurable }

  public enum DialogResultCode { None, OK, Yes }

  public class RawMessage
  {
    public RawMessage(Severity severity) { Severity = severity; }

    public Severity Severity { get; }
    public string ModuleName { get; set; }
    public int MainModuleNumber { get; set; }
    public int SubModuleNumber { get; set; }
    public int MessageCode { get; set; }
    public DialogFormat DialogFormat { get; set; }
    public List<LinkItem> Parameters { get; } = new List<LinkItem>();
    public List<RawMessage> ChildMessages { get; } = new List<RawMessage>();

    public static RawMessage CreateMessage(string moduleName, int mainModuleNumber, int subModuleNumber, int messageCode, Severity severity, DialogFormat dialogFormat)
    {
      return new RawMessage(severity) { ModuleName = moduleName, MainModuleNumber = mainModuleNumber, SubModuleNumber = subModuleNumber, MessageCode = messageCode, DialogFormat = dialogFormat };
    }

    public void AddParameter(string text) { AddParameter(LinkItem.Create(LinkType.None, text, null)); }

    public void AddParameter(LinkItem item) { Parameters.Add(item); }

    public void AddParameter(LinkType linkType, object linkObject, string text) { AddParameter(LinkItem.Create(linkType, text, linkObject)); }

    public void AddChild(RawMessage child) { ChildMessages.Add(child); }

    public SubmittedMessage Submit() { return new SubmittedMessage(this); }

    public override string ToString()
    {
      return $"{Severity} {ModuleName} {MainModuleNumber}-{SubModuleNumber}-{MessageCode}: " + string.Join(", ", Parameters.Select(p => p.Text));
    }
  }

  public class SubmittedMessage
  {
    public SubmittedMessage(RawMessage message) { Message = message; }

    public RawMessage Message { get; }

    /// <summary>The details are the children, which Display writes anyway.</summary>
    public void ShowDetails() { }

    /// <summary>Writes the message and its children to the console and answers as a user who
    /// accepts: Yes to an OK/No question, none to a message without buttons, OK to the others.</summary>
    public MessageResult Display()
    {
      Console.WriteLine(Message);
      foreach (RawMessage child in Message.ChildMessages)
        Console.WriteLine("  " + child);
      switch (Message.DialogFormat)
      {
        case DialogFormat.OkNo:
          return new MessageResult(DialogResultCode.Yes);
        case DialogFormat.None:
          return new MessageResult(DialogResultCode.None);
        default:
          return new MessageResult(DialogResultCode.OK);
      }
    }
  }

  public class MessageResult
  {
    public MessageResult(DialogResultCode dialogResult) { DialogResult = dialogResult; }

    public DialogResultCode DialogResult { get; }
  }
}

namespace torneTec.SystemDesk.Core.Messages
{
  public class InfoMessage : RawMessage
  {
    public InfoMessage() : base(Severity.info) { }
  }

  public class WarningMessage : RawMessage
  {
    public WarningMessage() : base(Severity.warning) { }
  }
}

namespace torneTec.SystemDesk.Core.Enumerations
{
  public enum LinkType { None, Entity, URL }
}

namespace torneTec.SystemDesk.Core.MessageHelper
{
  public class ParameterLinkItem : torneTec.SystemDesk.Components.MessageHelper.ParameterLinkItem
  {
    public ParameterLinkItem(LinkType linkType, string text, object linkObject) : base(linkType, text, linkObject) { }

    public static ParameterLinkItem Create(LinkType linkType, object linkObject, string text)
    {
      return new ParameterLinkItem(linkType, text, linkObject);
    }
  }
}

namespace torneTec.SystemDesk.Components
{
  /// <summary>Reached as <c>MessageHelper.ParameterLinkItem</c> from files that import only
  /// torneTec.SystemDesk.Core.</summary>
  public static class MessageHelper
  {
    public class ParameterLinkItem
    {
      public ParameterLinkItem(LinkType linkType, string text, object linkObject)
      {
        LinkType = linkType;
        Text = text;
        LinkObject = linkObject;
      }

      public LinkType LinkType { get; }
      public string Text { get; }
      public object LinkObject { get; }

      public static ParameterLinkItem Create(LinkType linkType, string text, object linkObject)
      {
        return new ParameterLinkItem(linkType, text, linkObject);
      }
    }
  }
}

namespace torneTec.SystemDesk.Core
{
  /// <summary>The outcome of a model check: success, or the message and exception of a failure.</summary>
  public class ElementCheckResult
  {
    public static readonly ElementCheckResult Empty = new ElementCheckResult(null, null);

    public ElementCheckResult(RawMessage message, Exception exception = null)
    {
      Message = message;
      Exception = exception;
    }

    public RawMessage Message { get; }
    public Exception Exception { get; }
    public string MessageText => Message?.ToString();

    public static implicit operator bool(ElementCheckResult result) => result != null && result.Message == null && result.Exception == null;
  }
}
