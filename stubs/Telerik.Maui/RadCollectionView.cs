// Stand-in for Telerik UI for MAUI: RadCollectionView, a list of item views grouped by property.
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Telerik.Maui.Controls.CollectionView;
using Telerik.Maui.Controls.Data;

namespace Telerik.Maui.Controls
{
    /// <summary>
    /// Shows ItemsSource with ItemTemplate (a DataTemplateSelector works) in a scrolling stack.
    /// With GroupDescriptors, items are grouped by each descriptor's property in turn, in order of
    /// first appearance, each group under a GroupHeaderTemplate view. Rebuilt when the source changes.
    /// </summary>
    public class RadCollectionView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty =
            BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadCollectionView), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty ItemTemplateProperty =
            BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(RadCollectionView), null, propertyChanged: Rebuild);
        public static readonly BindableProperty GroupHeaderTemplateProperty =
            BindableProperty.Create(nameof(GroupHeaderTemplate), typeof(DataTemplate), typeof(RadCollectionView), null, propertyChanged: Rebuild);
        /// <summary>Only a one-column grid is asked for, which is the stack this view shows.</summary>
        public static readonly BindableProperty ItemsLayoutProperty =
            BindableProperty.Create(nameof(ItemsLayout), typeof(CollectionViewGridLayout), typeof(RadCollectionView), null);

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
        public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
        public DataTemplate GroupHeaderTemplate { get => (DataTemplate)GetValue(GroupHeaderTemplateProperty); set => SetValue(GroupHeaderTemplateProperty, value); }
        public CollectionViewGridLayout ItemsLayout { get => (CollectionViewGridLayout)GetValue(ItemsLayoutProperty); set => SetValue(ItemsLayoutProperty, value); }

        public ObservableCollection<PropertyGroupDescriptor> GroupDescriptors { get; } = new ObservableCollection<PropertyGroupDescriptor>();

        private readonly VerticalStackLayout _items = new VerticalStackLayout();

        public RadCollectionView()
        {
            GroupDescriptors.CollectionChanged += (sender, e) => Rebuild();
            Content = new ScrollView { Content = _items };
        }

        private static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (RadCollectionView)bindable;
            if (oldValue is INotifyCollectionChanged oldList) oldList.CollectionChanged -= view.OnCollectionChanged;
            if (newValue is INotifyCollectionChanged newList) newList.CollectionChanged += view.OnCollectionChanged;
            view.Rebuild();
        }

        private static void Rebuild(BindableObject bindable, object oldValue, object newValue) => ((RadCollectionView)bindable).Rebuild();

        private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) => Rebuild();

        private void Rebuild()
        {
            _items.Clear();
            if (ItemsSource != null)
                AddItems(ItemsSource.Cast<object>(), 0);
        }

        private void AddItems(IEnumerable<object> items, int level)
        {
            if (level == GroupDescriptors.Count)
            {
                foreach (var item in items)
                    _items.Add(CreateView(ItemTemplate, item));
                return;
            }
            foreach (var group in items.GroupBy(GroupDescriptors[level].GetKey))
            {
                _items.Add(CreateView(GroupHeaderTemplate, new CollectionViewGroup(group.Key)));
                AddItems(group, level + 1);
            }
        }

        /// <summary>Without a template the item shows as its text, as a MAUI list does.</summary>
        private View CreateView(DataTemplate template, object context)
        {
            if (template is DataTemplateSelector selector)
                template = selector.SelectTemplate(context, this);
            var view = template?.CreateContent() as View ?? new Label { Text = context?.ToString() };
            view.BindingContext = context;
            return view;
        }
    }
}

namespace Telerik.Maui.Controls.CollectionView
{
    /// <summary>Lays items out in a grid; with no span count given that is one column.</summary>
    public class CollectionViewGridLayout
    {
    }

    /// <summary>
    /// What a group header binds to: its text is the key. Groups always show expanded.
    /// </summary>
    public class CollectionViewGroup
    {
        public CollectionViewGroup(object key) => Key = key;

        public object Key { get; }
        public bool IsExpanded => true;

        public override string ToString() => Key?.ToString() ?? "";
    }
}

namespace Telerik.Maui.Controls.Data
{
    /// <summary>Groups items by the value of the named property.</summary>
    public class PropertyGroupDescriptor
    {
        public string PropertyName { get; set; }

        internal object GetKey(object item) => item?.GetType().GetProperty(PropertyName)?.GetValue(item);
    }
}
