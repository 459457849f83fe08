/*
 * Exposes an ArrayList-backed collection to Windows Forms data binding. Each insert, remove, clear
 * or changed set raises ListChanged. Sorting reorders the inner list in place by one or two
 * property values through PropComparer or TwoPropComparer, then raises a Reset. When the property
 * values tie, the comparers fall back to the items' own IComparable ordering, and they apply
 * descending order by negating the final result. Searching, indexes, AddNew and RemoveSort are not
 * supported and throw NotSupportedException.
 */
using System;
using System.ComponentModel;

namespace Caldalix
{
    public class BindingList : System.Collections.CollectionBase, IExtBindingList
    {
        public object this[int index]
        {
            get
            {
                return this.InnerList[index];
            }
            set
            {
                this.InnerList[index] = value;
            }
        }

        private ListChangedEventHandler onListChanged;

        protected virtual void OnListChanged (ListChangedEventArgs ev)
        {
            if (onListChanged != null) 
                onListChanged(this, ev);
        }

        /// <summary>
        /// One Reset args instance is shared by every Clear, since it carries no per-call data.
        /// </summary>
        private ListChangedEventArgs resetEvent = new ListChangedEventArgs(ListChangedType.Reset,-1);

        protected override void OnClearComplete ()
        {
            OnListChanged(resetEvent);
        }

        protected override void OnInsertComplete (int index, object value)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded,index));
        }

        protected override void OnRemoveComplete (int index, object value)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted,index));
        }

        /// <summary>
        /// Object != compares references, so setting a boxed value equal to the old one still
        /// raises ItemChanged, while putting back the same reference raises nothing.
        /// </summary>
        protected override void OnSetComplete (int index, object oldValue, object newValue)
        {
            if (oldValue != newValue)
                OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged,index));
        }

        public bool AllowEdit
        {
            get {return(true);}
        }

        private bool allowNew = true;

        public bool AllowNew
        {
            get {return(allowNew);}
            set {allowNew = value;}
        }

        public bool AllowRemove
        {
            get {return(true);}
        }

        public bool SupportsChangeNotification
        {
            get {return(true);}
        }

        public bool SupportsSearching
        {
            get {return(false);}
        }

        public bool SupportsSorting
        {
            get {return(true);}
        }

        public event ListChangedEventHandler ListChanged
        {
            add {onListChanged += value;}
            remove {onListChanged -= value;}
        }

        object IBindingList.AddNew()
        {
            throw new NotSupportedException();
        }

        bool isSorted;
        bool IBindingList.IsSorted
        {
            get {return(isSorted);}
        }

        private ListSortDirection currentSortDirection;

        ListSortDirection IBindingList.SortDirection
        {
            get {return(currentSortDirection);}
        }

        private PropertyDescriptor currentSortProperty;
        PropertyDescriptor IBindingList.SortProperty
        {
            get {return(currentSortProperty);}
        }

        /// <summary>
        /// Sorts the stored order itself rather than a view; listeners get Reset with index -1
        /// because any position may have moved.
        /// </summary>
        void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
        {
            currentSortProperty  = property;
            currentSortDirection = direction;
            InnerList.Sort(new PropComparer(currentSortProperty,currentSortDirection));
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset,-1));
        }

        void IBindingList.AddIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        int IBindingList.Find(PropertyDescriptor property, object key)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveIndex(PropertyDescriptor property)
        {
            throw new NotSupportedException();
        }

        void IBindingList.RemoveSort()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Ties on firstProperty are broken by secondProperty, and the direction applies to both
        /// keys; only firstProperty is reported through SortProperty.
        /// </summary>
        void IExtBindingList.ApplySort(PropertyDescriptor firstProperty,PropertyDescriptor secondProperty, ListSortDirection direction)
        {
            currentSortProperty  = firstProperty;
            currentSortDirection = direction;
            InnerList.Sort(new TwoPropComparer(currentSortProperty,secondProperty,currentSortDirection));
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset,-1));
        }
    }

    public class PropComparer : System.Collections.IComparer
    {
        private PropertyDescriptor sortProperty;
        private ListSortDirection sortDirection;

        public PropComparer(PropertyDescriptor initProperty, ListSortDirection initDirection)
        {
            sortProperty  = initProperty;
            sortDirection = initDirection;
        }

        /// <summary>
        /// Example ascending on an Age property: ages 30 and 25 make Comparer.Default return a
        /// positive value, so x goes after y; with Descending that value is negated and x goes
        /// first.
        /// </summary>
        public int Compare(object x, object y)
        {
            object valX = sortProperty.GetValue(x); 
            object valY = sortProperty.GetValue(y); 
            
            IComparable comp;
            // Comparer.Default orders null before any non-null value and throws ArgumentException
            // when the two values cannot be compared, such as an int and a string.
            int result = System.Collections.Comparer.Default.Compare(valX, valY);
            
            // On a tie the items themselves are compared if they implement IComparable; otherwise
            // the result stays 0, and because ArrayList.Sort is not stable, tied items may end up
            // in any order.
            if (result == 0)
            {
                comp = x as IComparable;
                if (comp != null)
                    result = comp.CompareTo(y);
            }
                
            // Negating last makes the tie-breaker follow the chosen direction too.
            if (sortDirection == ListSortDirection.Descending)
                result = -result;

            return(result);
        }
    }

    public class TwoPropComparer : System.Collections.IComparer
    {
        private PropertyDescriptor firstSortProperty;
        private PropertyDescriptor secondSortProperty;
        private ListSortDirection sortDirection;


        public TwoPropComparer(PropertyDescriptor firstProperty, PropertyDescriptor secondProperty, ListSortDirection initDirection)
        {
            firstSortProperty  = firstProperty;
            secondSortProperty  = secondProperty;
            sortDirection = initDirection;
        }

        /// <summary>
        /// Both keys are read from both items up front, even when the first key already decides the
        /// order.
        /// </summary>
        public int Compare(object x, object y)
        {
            object valX1 = firstSortProperty.GetValue(x); 
            object valY1 = firstSortProperty.GetValue(y); 

            object valX2 = secondSortProperty.GetValue(x); 
            object valY2 = secondSortProperty.GetValue(y); 
            
            IComparable comp;
            // Example: rows (Smith, Ann) and (Smith, Bob) tie on the first key, so the second key
            // decides and Ann sorts first ascending and last descending.
            int result = System.Collections.Comparer.Default.Compare(valX1, valY1);
            
            if (result == 0)
            {
                result = System.Collections.Comparer.Default.Compare(valX2, valY2);
                if (result == 0)
                {
                    comp = x as IComparable;
                    if (comp != null)
                        result = comp.CompareTo(y);
                }
            }

            if (sortDirection == ListSortDirection.Descending)
                result = -result;

            return(result);
        }
    }
}
