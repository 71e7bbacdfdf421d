/*
 * Borderless grid that lists reference rows in five filterable columns: element, element type,
 * role, child element and child element type. Only the element column has a custom cell template.
 * The others show their field values as plain text.
 */
namespace torneTec.SystemDesk.Components.ARView.View
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using DevExpress.Xpf.Grid;
    using ARView.Properties;


    [SuppressMessage("Microsoft.Usage", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "This object will exist as long as the main window exits.")]
    internal class RefInfoGridControl : GridControl
    {
        #region 构造

        /// <summary>
        /// Initializes a new instance of the <see cref="RefInfoGridControl"/> class.
        /// </summary>
        public RefInfoGridControl()
        {
            this.SetValue(DataControlBase.ShowBorderProperty, false);

            // The element cell shows the row's view model in a RefInfoElementControl, whose links
            // open the element's link menu; the column still filters by the AUTOSAR path.
            var elementCell = new FrameworkElementFactory(typeof(RefInfoElementControl));
            // Binds the cell control's DataContext from the cell data to the row object itself, so
            // RefInfoElementControl gets the whole row view model rather than one field value.
            elementCell.SetBinding(FrameworkElement.DataContextProperty, new Binding("RowData.Row"));

            // FieldName still drives sorting and filtering for this column despite the custom
            // template. With Contains, text typed into the auto-filter row matches any part of the
            // AUTOSAR path.
            this.Columns.Add(new GridColumn { Header=Properties.Resources.TableHeader_Element, FieldName = "ElementAutosarPath", AutoFilterCondition = AutoFilterCondition.Contains, CellTemplate = new DataTemplate { VisualTree = elementCell } });
            this.Columns.Add(new GridColumn { Header = Properties.Resources.TableHeader_ElementType, FieldName = "ElementType", AutoFilterCondition = AutoFilterCondition.Contains });
            this.Columns.Add(new GridColumn { Header = Properties.Resources.TableHeader_Role, FieldName = "ElementRole", AutoFilterCondition = AutoFilterCondition.Contains });
            this.Columns.Add(new GridColumn { Header = Properties.Resources.TableHeader_ChildElement, FieldName = "ElementChild", AutoFilterCondition = AutoFilterCondition.Contains });
            this.Columns.Add(new GridColumn { Header = Properties.Resources.TableHeader_ChildElementType, FieldName = "ElementChildType", AutoFilterCondition = AutoFilterCondition.Contains });

        }
        #endregion
    }

}
