using System;
using System.Collections.Generic;
using System.Linq;
using SimplesNET;
using System.Collections.ObjectModel;
using System.Windows;
using DormeMex.Strings;
using PortfolioCommon;

namespace DormeMex.ViewModel
{
	/// <summary>
	/// ViewModel для настройки внешнего вида
	/// </summary>
	public class AppearanceVM : SimplesNET.BaseViewModel
	{
        #region static readonly RegistryPath

        /// <summary>
        /// Для сохранения установок внешнего вида в регистре
        /// </summary>
        public static readonly string RegistryPath = @"AlviZo\Appearance";

        #endregion static readonly RegistryPath

        #region public ObservableCollection<BaseGroupUISettings> GridUISettings

        /// <summary>
        /// Установки грида
        /// </summary>
        public ObservableCollection<BaseGroupUISettings> GridUISettings { get; private set; }

        #endregion public ObservableCollection<BaseGroupUISettings> GridUISettings

        #region public IEnumerable<BaseGroupUISettings> FlatGridUISettings

        /// <summary>
        /// Грида в плоском формате
        /// </summary>
        public IEnumerable<BaseGroupUISettings> FlatGridUISettings
        {
            get
            {
                // ToArray takes a snapshot in depth-first order, each parent before its children.
                // The foreach loops below therefore see every group and every record once.
                return BaseGroupUISettings.GetFlatList( GridUISettings ).ToArray();
            }
        }

        #endregion public IEnumerable<BaseGroupUISettings> FlatGridUISettings

        #region CONSTRUCTOR + INIT

        /// <summary>
        /// Конструктор
        /// </summary>
        public AppearanceVM()
            : base( null )
        {
            // Two top-level grid entries come first, then the group with four children. The flat
            // order is these two, the group, then its children.
            GridUISettings = new ObservableCollection<BaseGroupUISettings>()
            {
                new RTUISettingsVM( ResourceStr.RTBackTestAppearance, GlobalSettings.Instance.RTPerfomance_Grid ),
                new RTUISettingsVM( ResourceStr.AutoTradingAppearance, GlobalSettings.Instance.RTAutoTrading_Grid ),
            };

            // The group constructor reads its expanded state from the registry at once.
            GroupUISettings settingsGroup = new GroupUISettings( ResourceStr.OPTAppearance );
            settingsGroup.AddChild( new OPTAccountsUISettingsVM() );
            settingsGroup.AddChild( new OPTPositionsUISettingsVM() );
            settingsGroup.AddChild( new OPTOrdersUISettingsVM() );
            settingsGroup.AddChild( new OPTLogsUISettingsVM() );

            GridUISettings.Add( settingsGroup );
        }

        /// <summary>
        /// Установить настройки по умолчанию
        /// </summary>
        public void InitToDefault()
        {
            // Runs on every node, groups included. GroupUISettings ignores defaults, so the
            // group's expanded state is kept.
            foreach( var v in this.FlatGridUISettings )
                v.InitToDefault( false, true );
        }

        /// <summary>
        /// Применить и сохранить
        /// </summary>
        public void ApplyAndSave()
        {
            // For groups, this writes the Expand_ value; the other records save their own
            // settings.
            foreach( var v in this.FlatGridUISettings )
                v.ApplyAndSave( true );
        }

        /// <summary>
        /// Отменить изменения
        /// </summary>
        public void Revert()
        {
            // Groups ignore Revert, so a group's expanded state is not restored here.
            foreach( var v in this.FlatGridUISettings )
                v.Revert( false, true );
        }

        #endregion CONSTRUCTOR + INIT

        #region DISPOSE

        /// <summary>
        /// Освобождает ресурсы занимаемые координатором 
        /// </summary>
        public override void Dispose()
        {
            // Only empties the collection; the records themselves are not disposed here.
            GridUISettings.Clear();
        }

        #endregion DISPOSE
	}

    /// <summary>
    /// Группа записей в настройках внешнего вида
    /// </summary>
    public class GroupUISettings : BaseGroupUISettings
    {
        #region PROPERTIES

        #region public bool IsExpanded

        /// <summary>
        /// Раскрыта ли группа
        /// </summary>
        public override bool IsExpanded
        {
            get
            {
                return _isExpanded;
            }
            set
            {
                _isExpanded = value;
                OnPropertyChanged( () => this.IsExpanded );
            }
        }
        /// <summary>
        /// Groups start expanded until the registry says otherwise.
        /// </summary>
        private bool _isExpanded = true;

        #endregion public bool IsExpanded

        #region public override string Name

        /// <summary>
        /// Название закладки
        /// </summary>
        public override string Name
        {
            get { return _name; }
        }
        private string _name;

        #endregion public override string Name
        
        #endregion PROPERTIES

        #region CONSTRUCTOR + INIT

        public GroupUISettings( string name )
        {
            _name = name;
            // Reads the expanded state as soon as the group is created. Passing false makes the
            // reader raise one empty property change at the end.
            this.InitToRegistry( false, false );
        }

        #endregion CONSTRUCTOR + INIT

        #region BaseUISettings OVERRIDE METHODS

        /// <summary>
        /// Установить настройки по умолчанию
        /// </summary>
        /// <param name="isOnFireChange">установить IsOnFireChange = true и FireChange</param>
        public override void InitToDefault( bool isOnFireChange, bool isAll )
        {
        }

        /// <summary>
        /// Инициализировать все поля из регистра
        /// </summary>
        /// <param name="isOnFireChange">установить IsOnFireChange = true и FireChange</param>
        public override void InitToRegistry( bool isOnFireChange, bool isAll )
        {
            this.IsOnFireChange = isOnFireChange;

            // 1 is the default. IsExpanded is only changed when the read succeeds, so a failed
            // read leaves the group expanded.
            int number  = 1;
            // The value name is "Expand_" plus the name with spaces removed, so "Grid Settings"
            // gives "Expand_GridSettings". Names that differ only by spaces share one value.
            if( RegHelpers.ReadRegistryDWORD( AppearanceVM.RegistryPath, "Expand_" + Name.Replace( " ", "" ), ref number, 1 ) )
            {
                // Any positive value means expanded; 0 or a negative value means collapsed.
                IsExpanded = number > 0;
            }

            // When the caller asked for no notification, the flag is switched on and a single
            // empty change is raised, so bindings refresh once.
            if( !IsOnFireChange )
            {
                IsOnFireChange = true;
                OnPropertyChangedEmpty();
            }
        }

        /// <summary>
        /// Применить (для картинок к объектам)
        /// </summary>
        public override void Apply( bool isAll )
        {
        }

        /// <summary>
        /// Применить и сохранить в регистре
        /// </summary>
        public override void ApplyAndSave( bool isAll )
        {
            // Writes 1 or 0 under the same value name that InitToRegistry reads.
            RegHelpers.SaveRegistryDWORD( AppearanceVM.RegistryPath, "Expand_" + Name.Replace( " ", "" ), IsExpanded ? 1 : 0 );
        }

        /// <summary>
        /// Отменить изменения внесенные в эту настройку
        /// </summary>
        public override void Revert( bool isOnFireChange, bool isAll )
        {
        }

        #endregion BaseUISettings OVERRIDE METHODS
    }

    /// <summary>
    /// Базовая запись настройки внешнего вида
    /// </summary>
    public abstract class BaseGroupUISettings : SimplesNET.Notify
    {
        #region ABSTRACT

        #region public abstract string Name         - Название вкладки

        /// <summary>
        /// Название вкладки
        /// </summary>
        public abstract string Name
        {
            get;
        }

        #endregion public abstract string Name         - Название вкладки

        #region public abstract bool IsExpanded       - Раскрыта ли группа

        /// <summary>
        /// Раскрыта ли группа
        /// </summary>
        public abstract bool IsExpanded
        {
            get;
            set;
        }

        #endregion public abstract bool IsExpanded       - Раскрыта ли группа

        #region public abstract void InitToDefault( bool isOnFireChange, bool isAll ) - Установить настройки по умолчанию (только этом объекте)

        /// <summary>
        /// Установить настройки по умолчанию (только этом объекте)
        /// </summary>
        /// <param name="isOnFireChange">установить IsOnFireChange = true и FireChange</param>
        public abstract void InitToDefault( bool isOnFireChange, bool isAll );

        #endregion public abstract void InitToDefault( bool isOnFireChange ) - Установить настройки по умолчанию (только этом объекте)

        #region public virtual void InitToRegistry( bool isOnFireChange, bool isAll ) - Инициализировать все поля из регистра (только этом объекте)

        /// <summary>
        /// Инициализировать все поля из регистра (только этом объекте)
        /// </summary>
        /// <param name="isOnFireChange">установить IsOnFireChange = true и FireChange</param>
        public abstract void InitToRegistry( bool isOnFireChange, bool isAll );

        #endregion public virtual void InitToRegistry( bool isOnFireChange, bool isAll ) - Инициализировать все поля из регистра (только этом объекте)

        #region public abstract void Apply( bool isAll )          - Применить (для картинок к объектам)  (только этом объекте)

        /// <summary>
        /// Применить (для картинок к объектам)  (только этом объекте)
        /// </summary>
        public abstract void Apply( bool isAll );

        #endregion public abstract void Apply( bool isAll )          - Применить (для картинок к объектам)  (только этом объекте)

        #region public abstract void Revert( bool isOnFireChange, bool isAll ) - Отменить изменения внесенные в эту настройку (только этом объекте)

        /// <summary>
        /// Отменить изменения внесенные в эту настройку (только этом объекте)
        /// </summary>
        /// <param name="isOnFireChange">установить IsOnFireChange = true и FireChange</param>
        public abstract void Revert( bool isOnFireChange, bool isAll );

        #endregion public abstract void Revert( bool isOnFireChange, bool isAll ) - Отменить изменения внесенные в эту настройку (только этом объекте)

        #region public abstract void ApplyAndSave( bool isAll ) - Применить и сохранить в регистре

        /// <summary>
        /// Применить и сохранить в регистре
        /// </summary>
        public abstract void ApplyAndSave( bool isAll );

        #endregion public abstract void ApplyAndSave( bool isAll ) - Применить и сохранить в регистре

        #endregion ABSTRACT

        #region Parent-Children operations

        #region public BaseGroupUISettings Parent - Родительская запись

        /// <summary>
        /// Родительская запись
        /// </summary>
        public BaseGroupUISettings Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        private BaseGroupUISettings _parent = null;

        #endregion public BaseGroupUISettings Parent - Родительская запись

        #region public ObservableCollection<BaseGroupUISettings> Children - Дочерние записи

        /// <summary>
        /// Дочерние записи
        /// </summary>
        public ObservableCollection<BaseGroupUISettings> Children { get; private set; }

        #endregion public ObservableCollection<BaseGroupUISettings> Children - Дочерние записи

        #region public virtual void AddChild(BaseGroupUISettings rData, bool toEnd = true) - Добавить дочернюю запись

        /// <summary>
        /// Добавить дочернюю запись
        /// </summary>
        /// <param name="rData">запись</param>
        /// <param name="toEnd">true - добавить запись в конец списка, false - добавить запись в начало</param>
        public virtual void AddChild(BaseGroupUISettings rData, bool toEnd = true)
        {
            if (rData == null)
                return;

            // A record can belong to one parent only. Adding it again to the same parent passes
            // this check and puts it into Children a second time.
            if (rData.Parent != null && rData.Parent != this)
                throw new Exception("Record Item have parent");
            
            rData.Parent = this;

            // Children is created on the first add, so it stays null for records without children.
            // Readers must allow for null.
            if (Children == null) Children = new ObservableCollection<BaseGroupUISettings>() ;

            // With toEnd false each record goes to the front, so AddChildren of [a, b] with false
            // gives the order b, a.
            if (toEnd)
                Children.Add(rData);
            else
                Children.Insert(0, rData);
        }

        #endregion public virtual void AddChild(BaseGroupUISettings rData, bool toEnd = true) - Добавить дочернюю запись

        #region public void AddChildren(IEnumerable<BaseGroupUISettings> listRData, bool toEnd = true) - Добавить записи

        /// <summary>
        /// Добавить записи
        /// </summary>
        /// <param name="listRData">записи</param>
        /// <param name="toEnd">true - добавить записи в конец списка, false - добавить записи в начало</param>
        public void AddChildren(IEnumerable<BaseGroupUISettings> listRData, bool toEnd = true)
        {
            // A null list adds nothing; an empty list does the same.
            if (listRData == null)
                return;

            foreach (var dr in listRData)
                AddChild(dr, toEnd);
        }

        #endregion public void AddChildren(IEnumerable<BaseGroupUISettings> listRData, bool toEnd = true) - Добавить записи

        #region public static IEnumerable<BaseGroupUISettings> GetFlatList(IEnumerable<BaseGroupUISettings> listRData) - Получить дерево записей в одноуровневом виде

        /// <summary>
        /// Получить дерево записей в одноуровневом виде
        /// </summary>
        /// <param name="listRData">дерево записей</param>
        public static IEnumerable<BaseGroupUISettings> GetFlatList(IEnumerable<BaseGroupUISettings> listRData)
        {
            // Always returns a new list, empty for a null or empty input.
            var res = new List<BaseGroupUISettings>();

            if ( listRData != null && listRData.Any() )
                foreach ( var ir in listRData )
                    res.AddRange( GetFlatList( ir ) );

            return res;
        }

        #endregion public static IEnumerable<BaseGroupUISettings> GetFlatList(IEnumerable<BaseGroupUISettings> listRData) - Получить дерево записей в одноуровневом виде

        #region public static IEnumerable<BaseGroupUISettings> GetFlatList(BaseGroupUISettings rData) - Получить дерево записей в одноуровневом виде

        /// <summary>
        /// Получить дерево записей в одноуровневом виде
        /// </summary>
        /// <param name="rData">запись</param>
        public static IEnumerable<BaseGroupUISettings> GetFlatList(BaseGroupUISettings rData)
        {
            var res = new List<BaseGroupUISettings>();

            if ( rData != null )
            {
                // The record is added before its children, which gives depth-first order.
                res.Add( rData );

                if ( rData.Children != null && rData.Children.Any() )
                    foreach ( var ir in rData.Children )
                        res.AddRange( GetFlatList( ir ) );
            }

            return res;
        }

        #endregion public static IEnumerable<BaseGroupUISettings> GetFlatList(BaseGroupUISettings rData) - Получить дерево записей в одноуровневом виде

        #region public virtual bool RemoveChild(BaseGroupUISettings rData) - Удалить запись

        /// <summary>
        /// Удалить запись
        /// </summary>
        /// <param name="rData">запись</param>
        /// <returns>true - запись удалена, false - запись не удалена</returns>
        public virtual bool RemoveChild(BaseGroupUISettings rData)
        {
            // Only direct children can be removed; otherwise, or for null, false is returned and
            // nothing changes.
            if (rData == null || !Children.Contains(rData))
                return false;

            Children.Remove(rData);
            // Clearing Parent lets the record be added under another parent later without the
            // exception in AddChild.
            rData.Parent = null;

            if (rData.Children != null)
                foreach (var cr in rData.Children.ToArray())
                    rData.RemoveChild(cr);

            return true;
        }

        #endregion public virtual bool RemoveChild(BaseGroupUISettings rData) - Удалить запись

        #endregion Parent-Children operations
    }
}
