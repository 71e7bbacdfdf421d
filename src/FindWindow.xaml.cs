/*
 * Collects the options of a modal find dialog: search text, a type filter, and case, whole-word
 * and path flags. Callers read them through internal properties after the Find button closes the
 * dialog with a true result. On load, the type filter list is filled from the pool project's
 * searchable types when a pool project is present.
 */
using System.Windows;
using System.Windows.Controls;
using torneTec.SystemDesk.Components.Pool;
using torneTec.SystemDesk.Core;

namespace torneTec.SystemDesk.Components.ARView
{
	/// <summary>
	/// Interaction logic for FindWindow.xaml
	/// </summary>
	public partial class FindWindow : Window
	{
		public FindWindow()
		{
			InitializeComponent();
		}

		internal string SearchText
		{
			get { return textBoxSearchText.Text; }
		}

		internal string SearchType
		{
			get { return comboBoxTypeFilter.Text; }
		}

		internal bool CaseSensitive
		{
			// An unchecked or indeterminate box, where IsChecked is false or null, reads as false.
			get { return checkBoxCaseSensitive.IsChecked == true ? checkBoxCaseSensitive.IsChecked.Value : false; }
		}

		internal bool MatchWord
		{
			get { return checkBoxMatchWord.IsChecked == true ? checkBoxMatchWord.IsChecked.Value : false; }
		}

		internal bool ShowPath
		{
			get { return checkBoxShowPath.IsChecked == true ? checkBoxShowPath.IsChecked.Value : false; }
		}

		private void buttonHelp_Click(object sender, RoutedEventArgs e)
		{
			IHelpContext ctx = HelpManager.CreateHelpContext(93, 100, 35);
			if (ctx != null)
			{
				ctx.Show();
			}
		}

		private void buttonFind_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			if (PoolSearchComponentAccess.PoolProject != null)
			{
				comboBoxTypeFilter.ItemsSource = ((IPoolSearch)PoolSearchComponentAccess.PoolProject).GetSearchableTypes();
			}
		}
	}
}
