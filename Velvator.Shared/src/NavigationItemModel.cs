namespace Velvator.Shared
{
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Command;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Predstavlja model stavke za navigaciju.
    /// </summary>
    public class NavigationItemModel : ViewModelBase
    {
        /// <summary>
        /// Tree node for the navigation menu. ParentItem is kept by the handler on
        /// TreeViewSubItems, so add and remove children through that collection rather than setting
        /// ParentItem by hand.
        /// </summary>
        private string _content;
        private string _imageSource;
        private bool _isSelected;
        private bool _isExpanded;
        private object _tag;
        private NavigationItemModel _parentItem;
        private RelayCommand _itemCommand;
        private IDictionary<string, object> _parameters;
        private RelayCommand<IDictionary<string, object>> _itemParameterCommand;
        private ObservableCollection<NavigationItemModel> _treeViewSubItems;

        /// <summary>
        /// Inicijalizuje novu instancu <see cref="NavigationItemModel" /> klase.
        /// </summary>
        public NavigationItemModel()
        {
            if (_treeViewSubItems == null)
                _treeViewSubItems = new ObservableCollection<NavigationItemModel>();

            // Only the collection created here is subscribed. Items of a collection later assigned
            // through TreeViewSubItems never get ParentItem set.
            _treeViewSubItems.CollectionChanged += SubItemsColletcionChanged;

        }

        #region Properties

        /// <summary>
        /// Dobija ili postavlja naziv navigacione stavke.
        /// </summary>
        public string Content
        {
            get
            {
                return _content;
            }
            set
            {
                // Each setter raises PropertyChanged on every assignment, even when the value is
                // unchanged.
                _content = value;
                RaisePropertyChanged("Content");
            }
        }

        /// <summary>
        /// Dobija ili postavlja stazu do slike navigacione stavke.
        /// </summary>
        public string ImageSource
        {
            get
            {
                return _imageSource;
            }
            set
            {
                _imageSource = value;
                RaisePropertyChanged("ImageSource");
            }
        }

        /// <summary>
        /// Dobija ili postavlja vrednost koja određuje da li je navigaciona stavka trenutno selektovana.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                _isSelected = value;
                RaisePropertyChanged("IsSelected");
            }
        }

        /// <summary>
        /// Dobija ili postavlja vrednost koja određuje da li podstavke selektovane stavke treba da budu prikazane.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                RaisePropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Dobija ili postavlja prozvoljan podatak koji će takođe da sadrži navigaciona stavka.
        /// </summary>
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
                RaisePropertyChanged("Tag");
            }
        }

        /// <summary>
        /// Dobija vrednost koja određuje da li navigaciona stavka sadrži podstavke.
        /// </summary>
        public bool HasSubitems
        {
            get
            {
                // Computed on each read and never announced through RaisePropertyChanged, so
                // bindings are not told when children come or go. Throws if TreeViewSubItems has
                // been set to null.
                return TreeViewSubItems.Count > 0;
            }
        }

        /// <summary>
        /// Dobija ili postavlja roditeljsku stavku trenutne stavke.
        /// </summary>
        public NavigationItemModel ParentItem
        {
            get
            {
                return _parentItem;
            }
            set
            {
                _parentItem = value;
                RaisePropertyChanged("ParentItem");
            }
        }

        /// <summary>
        /// Dobija ili postavlja komandu koja će da bude pokrenuta prilikom odabiranja stavke.
        /// </summary>
        public RelayCommand ItemCommand
        {
            get
            {
                return _itemCommand;
            }
            set
            {
                _itemCommand = value;
                RaisePropertyChanged("ItemCommand");
            }
        }

        /// <summary>
        /// Dobija ili postavlja riječnik parametara koji će biti prosleđeni prilikom odabiranja stavke.
        /// </summary>
        public IDictionary<string, object> Parameters
        {
            get
            {
                // Parameters is only stored. Nothing in this class passes it to
                // ItemParameterCommand or runs either command.
                return _parameters;
            }
            set
            {
                _parameters = value;
                RaisePropertyChanged("Parameters");
            }
        }

        /// <summary>
        /// Dobija ili postavlja komandu za obradu parametara stavke.
        /// </summary>
        public RelayCommand<IDictionary<string, object>> ItemParameterCommand
        {
            get
            {
                return _itemParameterCommand;
            }
            set
            {
                _itemParameterCommand = value;
                RaisePropertyChanged("ItemParameterCommand");
            }
        }

        /// <summary>
        /// Dobija ili postavlja listu podstavki navigacione stavke.
        /// </summary>
        public ObservableCollection<NavigationItemModel> TreeViewSubItems
        {
            get
            {
                return _treeViewSubItems;
            }
            set
            {
                _treeViewSubItems = value;
                RaisePropertyChanged("TreeViewSubItems");
            }
        }
        #endregion

        #region EventHandlers

        /// <summary>
        /// Rukuje promenom kolekcije podstavki.
        /// </summary>
        /// <param name="sender">Izvor događaja.</param>
        /// <param name="e">Podaci vezani za događaj.</param>
        private void SubItemsColletcionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove touch ParentItem. Replace leaves the incoming item without a
            // parent and the outgoing one still pointing here. Clear raises Reset without
            // OldItems, so cleared children keep this item as ParentItem.
            switch (e.Action)
            {
                case System.Collections.Specialized.NotifyCollectionChangedAction.Add:
                    // An item added under a second parent has ParentItem overwritten but stays in
                    // the first collection.
                    foreach (NavigationItemModel item in e.NewItems)
                        item.ParentItem = this;

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Remove:
                    foreach (NavigationItemModel item in e.OldItems)
                        item.ParentItem = null;

                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Replace:
                    break;
                case System.Collections.Specialized.NotifyCollectionChangedAction.Reset:
                    break;
    }
        }
        #endregion
   }
}
