/*
 * A tree node describing one setting: its kind, category, name, value, registry value type and an
 * estimated weight, with children kept in an observable collection. Enum-typed fields are
 * serialized through string properties that parse case-insensitively. Parent links are not
 * serialized. Adding a child through ChildrenInfo sets its ParentInfo via the collection-changed
 * handler, and after deserialization SetChildsParent reattaches that handler and rebuilds the
 * links. GetAllList flattens a subtree, and GetWeight measures its JSON size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.IO;

using SimplesNET;



namespace UDBR
{
    /// <summary>
    /// Хранит информацию о настройках
    /// </summary>
    [DataContract]
    [KnownType(typeof(string[]))]
    public class SettingsInfoCollect
    {
        /// <summary>
        /// Тип данных которые указывают на тип настройки
        /// </summary>
        public TypeData TypeData { get; set; }
        /// <summary>
        /// Тип данных в формате строки
        /// </summary>
        [DataMember]
        public string NameTypeData
        {
            // The enum itself is not a data member; this string form is what goes into JSON.
            get { return TypeData.ToString(); }
            set
            {
                // Parsing ignores letter case; on an unrecognised string TryParse sets the out
                // value to the enum's zero value, replacing the None assigned here.
                TypeData typeData = UDBR.TypeData.None;
                Enum.TryParse<TypeData>(value, true, out typeData);
                TypeData = typeData;
            }
        }
        /// <summary>
        /// Тип настроек
        /// </summary>
        public TypeSettings TypeSettings { get; set; }
        /// <summary>
        /// Тип настройки в формате строки
        /// </summary>
        [DataMember]
        public string NameTypeSettings
        {
            get { return TypeSettings.ToString(); }
            set
            {
                // Same parsing as NameTypeData; the same holds for NameTypeCategory below.
                TypeSettings typeSettings = UDBR.TypeSettings.None;
                Enum.TryParse<TypeSettings>(value, true, out typeSettings);
                TypeSettings = typeSettings;
            }
        }
        /// <summary>
        /// Тип категории
        /// </summary>
        public TypeCategory TypeCategory { get; set; }
        /// <summary>
        /// Тип категории в формате строки
        /// </summary>
        [DataMember]
        public string NameTypeCategory
        {
            get { return TypeCategory.ToString(); }
            set
            {
                TypeCategory typeCategory = UDBR.TypeCategory.None;
                Enum.TryParse<TypeCategory>(value, true, out typeCategory);
                TypeCategory = typeCategory;
            }
        }

        /// <summary>
        /// Наименование
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Значение 
        /// </summary>
        [DataMember]
        public object Value { get; set; }
        /// <summary>
        /// Вес данных (Используется в основном для расчета времени на копирование и архивацию настроек)
        /// </summary>
        [DataMember]
        public double Weight { get; set; }

        /// <summary>
        /// Родитель
        /// </summary>
        public SettingsInfoCollect ParentInfo { get; private set; }

        /// <summary>
        /// ТИп значения (используется только для настроек реестра)
        /// </summary>
        [DataMember]
        public RegistryValueKind RegistryKeySubType { get; set; }

        /// <summary>
        /// Дочерние объекты
        /// </summary>
        [DataMember]
        public ObservableCollection<SettingsInfoCollect> ChildrenInfo { get; private set; }

        /// <summary>
        /// True once init has run in a constructor; deserialized objects skip constructors, so it
        /// stays false and SetChildsParent knows the change handler was never attached.
        /// </summary>
        private bool _isInit { get; set; }

        public SettingsInfoCollect()
        {
            init();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parentInfo">Родитель</param>
        public SettingsInfoCollect(SettingsInfoCollect parentInfo)
        {
            init();

            if (parentInfo != null)
            {
                // The parent's collection handler then sets this object's ParentInfo to
                // parentInfo.
                parentInfo.ChildrenInfo.Add(this);
            }
        }

        public SettingsInfoCollect(IEnumerable<SettingsInfoCollect> childrenInfo)
        {
            init();
            //если список детей определен
            if (childrenInfo != null)
            {
                foreach (var item in childrenInfo)
                {
                    // Each Add raises CollectionChanged, which points the item's ParentInfo at
                    // this node.
                    ChildrenInfo.Add(item);
                }
            }
        }

        private void init()
        {
            ChildrenInfo = new ObservableCollection<SettingsInfoCollect>();
            ChildrenInfo.CollectionChanged += ChildrenInfo_CollectionChanged;
            _isInit = true;
        }

        /// <summary>
        /// Only added items are handled; items removed from ChildrenInfo keep their old ParentInfo.
        /// </summary>
        private void ChildrenInfo_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (var item in e.NewItems)
                {
                    (item as SettingsInfoCollect).ParentInfo = this;
                }
            }
        }

        public void SetChildsParent()
        {
            //если создали по методу десериализации
            if (ChildrenInfo == null)
            {
                // With no constructor run, ChildrenInfo is null when the JSON had no children
                // member; init creates an empty collection with the handler.
                init();
            }
            else
            {
                if (!_isInit)
                {
                    // The deserializer created this collection itself, so the handler is attached
                    // here for later additions.
                    ChildrenInfo.CollectionChanged += ChildrenInfo_CollectionChanged;
                }
            }

            // Sets links for direct children explicitly, since they were added before any handler
            // existed, then recurses so every level of the subtree is linked.
            foreach (var item in ChildrenInfo)
            {
                item.ParentInfo = this;
                item.SetChildsParent();
            }
        }

        public List<SettingsInfoCollect> GetAllList()
        {
            List<SettingsInfoCollect> arr = new List<SettingsInfoCollect>();
            //себя вставляем
            arr.Add(this);
            //если имеются дочерние указатели
            if (ChildrenInfo != null && ChildrenInfo.Any())
            {
                // Pre-order, depth-first: a root with children A (which has A1) and B yields root,
                // A, A1, B.
                arr.AddRange(ChildrenInfo.SelectMany(i => i.GetAllList()));
            }
            return arr;
        }

        public double GetWeight()
        {
            var serializer = new System.Runtime.Serialization.Json.DataContractJsonSerializer(typeof(SettingsInfoCollect));
            using (MemoryStream stream = new MemoryStream())
            {
                // The whole subtree is serialized, so the size includes all descendants; the
                // Weight property is not updated.
                serializer.WriteObject(stream, this);
                // Converts bytes to mebibytes: 524288 bytes give 0.5.
                return ((double)stream.Length / 1024 / 1024);
            }
        }

    }
}
