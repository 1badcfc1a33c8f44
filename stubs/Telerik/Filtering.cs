// Stand-in for the Telerik data layer used by the project: filter descriptors that the grid
// applies to its items, and QueryableCollectionView, a current-item view over a sequence.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace Telerik.Windows.Data
{
    public enum FilterOperator
    {
        StartsWith,
        Contains
    }

    public enum FilterCompositionLogicalOperator
    {
        And
    }

    public interface IFilterDescriptor
    {
        /// <summary>True when the item passes this filter.</summary>
        bool SatisfiesFilter(object item);
    }

    public class FilterDescriptorCollection : ObservableCollection<IFilterDescriptor>
    {
    }

    /// <summary>Compares the text of one member of each item with a value, ignoring case.</summary>
    public class FilterDescriptor : IFilterDescriptor
    {
        public FilterDescriptor(string member, FilterOperator filterOperator, object value)
        {
            Member = member;
            Operator = filterOperator;
            Value = value;
        }

        public string Member { get; private set; }

        public FilterOperator Operator { get; private set; }

        public object Value { get; private set; }

        public bool SatisfiesFilter(object item)
        {
            string text = Convert.ToString(MemberAccess.GetValue(item, Member), CultureInfo.CurrentCulture) ?? "";
            string value = Convert.ToString(Value, CultureInfo.CurrentCulture) ?? "";
            CompareInfo compare = CultureInfo.CurrentCulture.CompareInfo;
            switch (Operator)
            {
                case FilterOperator.StartsWith:
                    return compare.IsPrefix(text, value, CompareOptions.IgnoreCase);
                default:
                    return compare.IndexOf(text, value, CompareOptions.IgnoreCase) >= 0;
            }
        }
    }

    /// <summary>Joins its descriptors: with And an item must pass all of them.</summary>
    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        private readonly FilterDescriptorCollection _filterDescriptors = new FilterDescriptorCollection();

        public FilterDescriptorCollection FilterDescriptors
        {
            get { return _filterDescriptors; }
        }

        public FilterCompositionLogicalOperator LogicalOperator { get; set; }

        public bool SatisfiesFilter(object item)
        {
            return _filterDescriptors.All(d => d.SatisfiesFilter(item));
        }
    }

    /// <summary>A list view over the items of a sequence, copied when it is not a list.</summary>
    public class QueryableCollectionView : ListCollectionView
    {
        public QueryableCollectionView(IEnumerable source)
            : base(source as IList ?? new ArrayList(source.Cast<object>().ToArray()))
        {
        }
    }

    /// <summary>Reads a dotted member path ("A.B") from an item through its property descriptors.</summary>
    internal static class MemberAccess
    {
        public static object GetValue(object item, string path)
        {
            object value = item;
            foreach (string name in path.Split('.'))
            {
                if (value == null)
                {
                    return null;
                }
                PropertyDescriptor property = TypeDescriptor.GetProperties(value)[name];
                if (property == null)
                {
                    throw new ArgumentException("No member '" + name + "' on " + value.GetType().Name + ".");
                }
                value = property.GetValue(value);
            }
            return value;
        }
    }
}
