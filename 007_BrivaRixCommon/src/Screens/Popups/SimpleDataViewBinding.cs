using System;
using System.Collections.Generic;
using BrivaRix.Common.Utils;
using Evtero;
using Evtero.MVC;
using Evtero.SceneV2.Scroll;
using Evtero.SceneV2.Widgets;
using Index = Evtero.MVC.Index;

namespace BrivaRix.Common.Screens.Popups
{
    /// <summary>
    /// A data view binding whose rows are scene items of one kind, each showing one data item of
    /// the model: a subclass makes the item and fills it with its data.
    /// </summary>
    public abstract class SimpleDataViewBinding<TSceneItem, TData> : DataViewBinding
        where TSceneItem : ScrollSceneItem
    {
        private Size? _itemSize;
        private readonly Dictionary<TSceneItem, TData> _map = new Dictionary<TSceneItem, TData>();

        /// <summary>
        /// The data each item shows now, as set last.
        /// </summary>
        protected IReadOnlyDictionary<TSceneItem, TData> Map
        {
            get { return _map; }
        }

        /// <summary>
        /// The model whose data was set last, for a subclass to tell of changes.
        /// </summary>
        protected AbstractTableModel Model { get; private set; }

        protected abstract TSceneItem CreateSceneItem();

        protected abstract void SetDataOverride(TSceneItem sceneItem, TData data, Index index);

        /// <summary>
        /// Makes and builds a new item for data of the type given.
        /// </summary>
        protected virtual IScrollItem CreateItemByType(Type type)
        {
            var item = CreateSceneItem();
            item.Initialize();
            return item;
        }

        protected override IScrollItem CreateItem(Index index, object data)
        {
            return CreateItemByType(data != null ? data.GetType() : typeof(TData));
        }

        public override bool SetData(Index index, IScrollItem so, object data, int role = 0)
        {
            Model = index.Model as AbstractTableModel;
            _map[(TSceneItem)so] = (TData)data;
            SetDataOverride((TSceneItem)so, (TData)data, index);
            return true;
        }

        /// <summary>
        /// A list of this binding's items in the size given, showing an empty list of data until
        /// its model's Source is set.
        /// </summary>
        public TableView CreateList(Size size)
        {
            var table = UIUtils.CreateList(this, size);
            table.DataModel = new SimpleListModel<TData>(new List<TData>());
            return table;
        }

        /// <summary>
        /// Every row is as large as an item: the first item asked for is measured, and kept for
        /// the first row shown.
        /// </summary>
        public override Size SizeHint(Index index, Type dataType)
        {
            if (!_itemSize.HasValue)
            {
                var item = CreateItemByType(dataType ?? typeof(TData));
                _itemSize = item.ItemSize;
                CacheItemContext(new ScrollItemContext(item));
            }
            return _itemSize.Value;
        }
    }
}
