/*
 * Backs the appearance section for one data grid. It exposes the header and data font family,
 * boldness and size stored in a GridSettingsRegistry, plus whether the section is expanded, which
 * it keeps in its own registry value. The font properties read and write the registry object
 * directly. Changes raised by that object come back as this view model's own notifications through
 * Settings_PropertyChanged, but only while IsOnFireChange is set. Load, default, apply, save and
 * revert calls are mostly passed on to the registry object, and subclasses supply the per-column
 * color entries.
 */
using SimplesNET;
using SimplesNET.GridUISettings;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace DormeMex.ViewModel
{
    public abstract class BaseGridUISettings : BaseGroupUISettings
    {
        protected GridSettingsRegistry Settings { get; private set; }
        bool _isExpanded = true;
        /// <summary>
        /// Raises a change on every set, even when the value is unchanged.
        /// </summary>
        public override bool IsExpanded { get { return _isExpanded; } set { _isExpanded = value; OnPropertyChanged(() => IsExpanded); } }

        string _name = "None";
        public override string Name { get { return _name; } }

        /// <summary>
        /// Read-only bounds of 1 and 20 exposed for binding; nothing in this class applies them to
        /// FontSizeHeader or FontSizeData.
        /// </summary>
        int _minimumFontSize = 1;
        public int MinimumFontSize { get { return _minimumFontSize; } }

        int _maximumFontSize = 20;
        public int MaximumFontSize { get { return _maximumFontSize; } }

        public abstract ObservableCollection<ColumnUISettings> ColumnsUI { get; protected set; }
        
        public FontFamily SelectedFontFalmilyHeader
        {
            // Returns the first family in Fonts.SystemFontFamilies order that has a name
            // containing the stored name as a case-sensitive substring, or null if none matches. A
            // stored "Arial" can therefore select a longer name that contains it, if that family
            // comes first.
            get { return Fonts.SystemFontFamilies.FirstOrDefault(f => f.FamilyNames.Any(fn => fn.Value.Contains(Settings.FontNameHeader))); }
            set { Settings.FontNameHeader = value.FamilyNames.First().Value; OnPropertyChanged(() => SelectedFontFalmilyData); }
        }
        public FontFamily SelectedFontFalmilyData
        {
            get { return Fonts.SystemFontFamilies.FirstOrDefault(f => f.FamilyNames.Any(fn => fn.Value.Contains(Settings.FontNameData))); }
            set { Settings.FontNameData = value.FamilyNames.First().Value; OnPropertyChanged(() => SelectedFontFalmilyData); }
        }
        public bool IsBoldHeader { get { return Settings.FontBoldHeader; } set { Settings.FontBoldHeader = value; OnPropertyChanged(() => IsBoldHeader); } }
        public bool IsBoldData { get { return Settings.FontBoldData; } set { Settings.FontBoldData = value; OnPropertyChanged(() => IsBoldData); } }
        public int FontSizeHeader { get { return Settings.FontSizeHeader; } set { Settings.FontSizeHeader = value; OnPropertyChanged(() => FontSizeHeader); } }
        public int FontSizeData { get { return Settings.FontSizeData; } set { Settings.FontSizeData = value; OnPropertyChanged(() => FontSizeData); } }

        /// <summary>
        /// The base constructor runs before the derived one, so ColumnsUI is still unassigned here.
        /// InitToRegistry(false, false) loads only the expand state, then publishes every property.
        /// </summary>
        public BaseGridUISettings(string name, GridSettingsRegistry settings)
        {
            _name = name;
            Settings = settings;
            if (Settings != null)
            {
                Settings.PropertyChanged += Settings_PropertyChanged;
            }
            InitToRegistry(false, false);
        }

        protected void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A null event or a blank property name becomes null, which every check below treats
            // as a change to all six properties.
            var name = e == null || string.IsNullOrWhiteSpace(e.PropertyName) ? null : e.PropertyName;
            if (IsOnFireChange)
            {
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontNameHeader))
                {
                    OnPropertyChanged(() => SelectedFontFalmilyHeader);
                }
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontNameData))
                {
                    OnPropertyChanged(() => SelectedFontFalmilyData);
                }
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontBoldHeader))
                {
                    OnPropertyChanged(() => IsBoldHeader);
                }
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontBoldData))
                {
                    OnPropertyChanged(() => IsBoldData);
                }
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontSizeHeader))
                {
                    OnPropertyChanged(() => FontSizeHeader);
                }
                if (string.IsNullOrWhiteSpace(name) || name == Notify.GetPropertyName(() => Settings.FontSizeData))
                {
                    OnPropertyChanged(() => FontSizeData);
                }
            }
        }

        public override void InitToDefault(bool isOnFireChange, bool isAll)
        {
            Settings.InitToDefault(isOnFireChange, true);
        }
        public override void InitToRegistry(bool isOnFireChange, bool isAll)
        {
            IsOnFireChange = isOnFireChange;


            var isExpanded = 1;
            // The value name is "Expand_" plus Name with spaces removed, so "Orders Appearance"
            // gives "Expand_OrdersAppearance", and the default is 1. IsExpanded is updated only
            // when the read returns true.
            if (RegHelpers.ReadRegistryDWORD(DormeMex.ViewModel.AppearanceVM.RegistryPath, string.Format("Expand_{0}", Name.Replace(" ", "")), ref isExpanded, isExpanded))
            {
                IsExpanded = isExpanded > 0;
            }
            if (isAll)
            {
                Settings.InitToRegistry(isOnFireChange, isAll);
            }

            // When the load ran with forwarding off, this turns forwarding on and raises changes
            // for all six font properties plus an empty-name change, so bindings show the loaded
            // values at once.
            if (!IsOnFireChange)
            {
                IsOnFireChange = true;
                Settings_PropertyChanged(null, null);
                OnPropertyChangedEmpty();
            }
        }
        public override void Apply(bool isAll)
        {
            Settings.Apply(true);
        }
        public override void ApplyAndSave(bool isAll)
        {
            // The expand state is saved on every call; the grid's own values are saved only when
            // isAll is true.
            RegHelpers.SaveRegistryDWORD(DormeMex.ViewModel.AppearanceVM.RegistryPath, string.Format("Expand_{0}", Name.Replace(" ", "")), IsExpanded ? 1 : 0);
            
            if (isAll)
            {
                Settings.ApplyAndSave(true);
            }
        }
        public override void Revert(bool isOnFireChange, bool isAll)
        {
            Settings.Revert(isOnFireChange, true);
        }
    }
}
