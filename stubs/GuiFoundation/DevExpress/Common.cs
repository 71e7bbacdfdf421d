// Stand-in for the DevExpress WPF controls: DevExpress.Utils (DefaultBoolean),
// DevExpress.Data.Filtering (CriteriaOperator) and DevExpress.Mvvm.Native (ForEach).
using System;
using System.Collections.Generic;

namespace DevExpress.Utils
{
  public enum DefaultBoolean { True, False, Default }
}

namespace DevExpress.Data.Filtering
{
  public abstract class CriteriaOperator
  {
  }
}

namespace DevExpress.Mvvm.Native
{
  public static class EnumerableExtensions
  {
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
      foreach (T item in source)
      {
        action(item);
      }
    }
  }
}
