// Stand-in for Telerik UI for MAUI: RadDataGrid, a table of ItemsSource in the columns given.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Telerik.Maui.Controls.DataGrid;

namespace Telerik.Maui.Controls
{
    /// <summary>
    /// A header row, then one row per item, a cell per column bound to the column's property.
    /// Only the Columns given show. With UserSortMode Single a header is a button that sorts the
    /// rows by its column. Rebuilt when the source or the columns change.
    /// </summary>
    public class RadDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadDataGrid), null, propertyChanged: OnItemsSourceChanged);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();
        public bool AutoGenerateColumns { get; set; }
        public DataGridUserGroupMode UserGroupMode { get; set; }
        public DataGridUserFilterMode UserFilterMode { get; set; }
        public DataGridUserSortMode UserSortMode { get; set; }

        private DataGridColumn _sortColumn;

        public RadDataGrid()
        {
            Columns.CollectionChanged += (sender, e) => Rebuild();
            Rebuild();
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (RadDataGrid)bindable;
            if (oldValue is INotifyCollectionChanged oldList) oldList.CollectionChanged -= grid.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newList) newList.CollectionChanged += grid.OnCollectionChanged;
            grid.Rebuild();
        }

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        private void Rebuild()
        {
            var table = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto) } };
            var items = ItemsSource?.Cast<object>() ?? Enumerable.Empty<object>();
            if (_sortColumn != null)
                items = items.OrderBy(_sortColumn.GetValue);

            for (int col = 0; col < Columns.Count; col++)
            {
                var column = Columns[col];
                table.ColumnDefinitions.Add(new ColumnDefinition(column.SizeMode == DataGridColumnSizeMode.Stretch ? GridLength.Star : GridLength.Auto));
                View header = UserSortMode == DataGridUserSortMode.Single
                    ? new Button { Text = column.PropertyName, Command = new Command(() => { _sortColumn = column; Rebuild(); }) }
                    : new Label { Text = column.PropertyName, FontAttributes = FontAttributes.Bold };
                table.Add(header, col, 0);
            }

            int row = 1;
            foreach (var item in items)
            {
                table.RowDefinitions.Add(new RowDefinition(GridLength.Auto));
                for (int col = 0; col < Columns.Count; col++)
                {
                    var cell = new Label { BindingContext = item, HorizontalTextAlignment = Columns[col].TextAlignment };
                    cell.SetBinding(Label.TextProperty, Columns[col].PropertyName);
                    table.Add(cell, col, row);
                }
                row++;
            }
            Content = new ScrollView { Content = table };
        }
    }
}

namespace Telerik.Maui.Controls.DataGrid
{
    public enum DataGridUserGroupMode { Enabled, Disabled }
    public enum DataGridUserFilterMode { Enabled, Disabled }
    public enum DataGridUserSortMode { None, Single }
    public enum DataGridColumnSizeMode { Auto, Stretch }

    /// <summary>A column showing the named property of each item.</summary>
    public abstract class DataGridColumn
    {
        public string PropertyName { get; set; }
        public DataGridColumnSizeMode SizeMode { get; set; }

        internal virtual TextAlignment TextAlignment => TextAlignment.Start;

        internal object GetValue(object item) => item?.GetType().GetProperty(PropertyName)?.GetValue(item);
    }

    public class DataGridTextColumn : DataGridColumn
    {
    }

    /// <summary>Numbers, aligned right.</summary>
    public class DataGridNumericalColumn : DataGridColumn
    {
        internal override TextAlignment TextAlignment => TextAlignment.End;
    }
}
