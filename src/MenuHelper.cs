using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.Components.ARView
{
  /// <summary>
  /// Defines helper methods for creating menus.
  /// </summary>
  internal static class MenuHelper
  {
    /// <summary>
    /// Creates the new menu item.
    /// </summary>
    /// <param name="header"> The header.</param>
    /// <param name="clickHandler"> The click handler.</param>
    /// <param name="icon"> The icon.</param>
    /// <param name="inputGesture"> The keyboard shortcut</param>
    internal static MenuItem CreateMenuItem(string header, RoutedEventHandler clickHandler, Image icon, string inputGesture)
    {
      // An empty header is rejected as well as a null one, so every menu item created here has
      // visible text.
      if (string.IsNullOrEmpty(header))
      {
        throw new System.ArgumentNullException("header");
      }

      // The click handler, icon and gesture text are optional; each is applied only when supplied,
      // so callers may pass null for any of them.
      MenuItem result = new MenuItem { Header = header };

      if (clickHandler != null)
      {
        result.Click += clickHandler;
      }

      if (icon != null)
      {
        // Icons are always shown as AutoGreyableImage, so a plain Image is replaced by one that
        // shares its Source and the caller's own Image instance is not attached.
        if (!(icon is AutoGreyableImage))
        {
          icon = new AutoGreyableImage { Source = icon.Source };
        }
        result.Icon = icon;
      }

      // An empty gesture string leaves InputGestureText at its default instead of setting an empty
      // text.
      if (!string.IsNullOrEmpty(inputGesture))
      {
        result.InputGestureText = inputGesture;
      }
      return result;
    }

    /// <summary>
    /// Adds a separator to a context menu.
    /// </summary>
    /// <param name="contextMenuItems"> The context menu items.</param>
    internal static void AddSeparator(this ItemCollection contextMenuItems)
    {
      // IfArgumentNull comes from the core library and checks the collection before anything is
      // added to it.
      contextMenuItems.IfArgumentNull("contextMenuItems");

      contextMenuItems.Add(new Separator());
    }

    /// <summary>
    /// Adds the Properties entry at the end of a context menu, after a separator unless one ends
    /// the menu already.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="clickHandler">Opens the properties.</param>
    internal static MenuItem AddPropertiesMenuItem(ItemCollection contextMenuItems, RoutedEventHandler clickHandler)
    {
      if (contextMenuItems.Count > 0 && !(contextMenuItems[contextMenuItems.Count - 1] is Separator))
      {
        AddSeparator(contextMenuItems);
      }
      return AddMenuItem(contextMenuItems, ARView.Properties.Resources.Properties, clickHandler, null, ARView.Properties.Resources.PropertiesGesture);
    }

    /// <summary>
    /// Adds a menu item to a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="header">The header.</param>
    internal static MenuItem AddMenuItem(this ItemCollection contextMenuItems, string header)
    {
      // The short overloads forward nulls for the missing arguments, so all validation and item
      // building stays in the full overload.
      return MenuHelper.AddMenuItem(contextMenuItems, header, null, null, null);
    }

    /// <summary>
    /// Adds a menu item to a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    internal static MenuItem AddMenuItem(this ItemCollection contextMenuItems, string header, RoutedEventHandler clickHandler)
    {
      return MenuHelper.AddMenuItem(contextMenuItems, header, clickHandler, null, null);
    }

    /// <summary>
    /// Adds a menu item to a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    /// <param name="icon">The icon.</param>
    internal static MenuItem AddMenuItem(this ItemCollection contextMenuItems, string header, RoutedEventHandler clickHandler, Image icon)
    {
      return MenuHelper.AddMenuItem(contextMenuItems, header, clickHandler, icon, null);
    }

    /// <summary>
    /// Adds a menu item to a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    /// <param name="icon">The icon.</param>
    /// <param name="inputGesture">The keyboard shortcut </param>
    internal static MenuItem AddMenuItem(this ItemCollection contextMenuItems, string header, RoutedEventHandler clickHandler, Image icon, string inputGesture)
    {
      contextMenuItems.IfArgumentNull("contextMenuItems");

      // CreateMenuItem rejects an empty header before the collection is touched, so a failed call
      // adds nothing.
      MenuItem result = CreateMenuItem(header, clickHandler, icon, inputGesture);

      contextMenuItems.Add(result);

      return result;
    }

    /// <summary>
    /// Inserts a separator into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    internal static void InsertSeparator(ItemCollection contextMenuItems, int index)
    {
      contextMenuItems.IfArgumentNull("contextMenuItems");

      // The index is handed straight to ItemCollection.Insert, so it follows that collection's
      // rules for valid positions.
      contextMenuItems.Insert(index, new Separator());
    }

    /// <summary>
    /// Inserts a menu item into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    /// <param name="header">The header.</param>
    internal static MenuItem InsertMenuItem(this ItemCollection contextMenuItems, int index, string header)
    {
      // Like AddMenuItem, the short insert overloads forward nulls to the full overload, which
      // does all checking.
      return MenuHelper.InsertMenuItem(contextMenuItems, index, header, null, null, null);
    }

    /// <summary>
    /// Inserts a menu item into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    internal static MenuItem InsertMenuItem(this ItemCollection contextMenuItems, int index, string header, RoutedEventHandler clickHandler)
    {
      return MenuHelper.InsertMenuItem(contextMenuItems, index, header, clickHandler, null, null);
    }

    /// <summary>
    /// Inserts a menu item into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    /// <param name="icon">The icon.</param>
    internal static MenuItem InsertMenuItem(this ItemCollection contextMenuItems, int index, string header, RoutedEventHandler clickHandler, Image icon)
    {
      return MenuHelper.InsertMenuItem(contextMenuItems, index, header, clickHandler, icon, null);
    }

    /// <summary>
    /// Inserts a menu item into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    /// <param name="header">The header.</param>
    /// <param name="clickHandler">The click handler.</param>
    /// <param name="icon">The icon.</param>
    /// <param name="inputGesture">The input gesture.</param>
    internal static MenuItem InsertMenuItem(this ItemCollection contextMenuItems, int index, string header, RoutedEventHandler clickHandler, Image icon, string inputGesture)
    {
      contextMenuItems.IfArgumentNull("contextMenuItems");

      // The item is fully built before insertion, so an exception for the header leaves the menu
      // unchanged.
      MenuItem result = CreateMenuItem(header, clickHandler, icon, inputGesture);

      contextMenuItems.Insert(index, result);

      return result;
    }

    /// <summary>
    /// Inserts a menu item that runs a command into a context menu.
    /// </summary>
    /// <param name="contextMenuItems">The context menu items.</param>
    /// <param name="index">The index.</param>
    /// <param name="header">The header.</param>
    /// <param name="command">The command.</param>
    internal static MenuItem InsertMenuItem(this ItemCollection contextMenuItems, int index, string header, ICommand command)
    {
      MenuItem result = MenuHelper.InsertMenuItem(contextMenuItems, index, header, null, null, null);
      result.Command = command;
      return result;
    }
  }
}
