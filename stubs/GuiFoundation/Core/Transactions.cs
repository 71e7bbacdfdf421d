// Stand-in for the host application's transaction and assertion helpers
// (torneTec.SystemDesk.Core): a transaction is a disposable scope that the manager keeps while
// it is open.
using System;
using System.Collections.Generic;

namespace torneTec.SystemDesk.Core.Enumerations
{
  [Flags]
  public enum UserTransactionType
  {
    None = 0, Default = 1, Run = 2, ReadOnly = 4, ReadOnlyTransaction = 8, RedoOnly = 16, Transaction = 32,
    Undoable = 64, UndoableRedoable = 128, UndoableTransaction = 256, NonUndoable = 512, Paste = 1024,
    AddOrRemove = 2048, AdditionalInformation = 4096, AtomicChanges = 8192, Behavior = 16384,
    Committable = 32768, CommittableInvisible = 65536, DialogTransaction = 131072, DomainEditing = 262144,
    FlushAndHighPriority = 524288, IndirectObservable = 1048576, Internal = 2097152, Invisible = 4194304,
    LongTransaction = 8388608, ModelElements = 16777216, Normal = 33554432, Observable = 67108864,
    OpenTransaction = 134217728, OpenUserDialog = 268435456, Other = 536870912, ReadOperationOnSystemDesk = 1073741824,
    ReadWrite = 3, Realtimesteplocked = 5, Standard = 6, Temporary = 7, Transactional = 9, UndefinedDestructive = 10,
    UndefinedStructure = 11, Undo = 12, ViewState = 13, WriteOperationOnSystemDesk = 14,
  }
}

namespace torneTec.SystemDesk.Core
{
  using torneTec.SystemDesk.Core.Enumerations;

  public sealed class UserTransaction : IDisposable
  {
    internal UserTransaction() { }

    public void Dispose() { UserTransactionManager.Close(this); }
  }

  public static class UserTransactionManager
  {
    [ThreadStatic]
    private static List<UserTransaction> open;

    private static List<UserTransaction> Open => open ?? (open = new List<UserTransaction>());

    /// <summary>The transactions open in this thread, outermost first.</summary>
    public static IEnumerable<UserTransaction> TransactionsInCurrentThread => Open.ToArray();

    /// <summary>Raised when the outermost transaction of a thread closes.</summary>
    public static event Action<UserTransaction> OuterUserTransactionFinished;

    public static UserTransaction CreateTransaction() { return CreateTransaction(null, null); }

    public static UserTransaction CreateTransaction(UserTransactionType type) { return CreateTransaction(null, null, type); }

    public static UserTransaction CreateTransaction(string name, string description, UserTransactionType type = UserTransactionType.Default,
      bool automaticRefresh = true, bool silent = false, bool addDelegate = false, bool copyChildrenEnabled = false, bool addToHistory = true)
    {
      var transaction = new UserTransaction();
      Open.Add(transaction);
      return transaction;
    }

    internal static void Close(UserTransaction transaction)
    {
      if (!Open.Remove(transaction))
        return;
      if (Open.Count == 0)
        OuterUserTransactionFinished?.Invoke(transaction);
    }
  }

  public static class DoAssert
  {
    public static void IfArgumentNull<T>(T argument, string name)
    {
      if (argument == null)
        throw new ArgumentNullException(name);
    }
  }
}

namespace torneTec.SystemDesk.Core.Interface
{
  /// <summary>The host's core interfaces; the plug-in imports the namespace only.</summary>
  public interface ICoreInterface { }
}

namespace torneTec.SystemDesk.Core
{
  public static class ArgumentExtensions
  {
    public static void IfArgumentNull(this object argument, string name)
    {
      if (argument == null)
        throw new ArgumentNullException(name);
    }
  }
}
