/*
 * Hosts a result view that the refresh button or an internal Refresh call clears by dropping its
 * data context.
 */
using System.Windows;
using System.Windows.Controls;

namespace torneTec.SystemDesk.Components.ARView
{
	/// <summary>
	/// Interaction logic for FindUnusedControl.xaml
	/// </summary>
	public partial class FindUnusedControl : UserControl
	{
		public FindUnusedControl()
		{
			InitializeComponent();
		}

		internal void Refresh()
		{
			resultControl.DataContext = null;
		}

		private void buttonRefresh_Click(object sender, RoutedEventArgs e)
		{
			Refresh();
		}
	}
}
