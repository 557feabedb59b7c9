/*
 * Keeps a grid's header and data fonts and each column's colours as change-notifying properties,
 * and moves them to and from registry values through RegHelpers. GridSettingsRegistry owns the
 * column list and drives every bulk step: it handles its own values, then, when isAll is set, has
 * each column reset, read or save itself under the same registry path. Resets and reads go through
 * Change, which can silence the per-property notifications and then raise one empty change per
 * object, so bound grids refresh once. Apply and ApplyAndSave only signal and write; they never
 * change values.
 */
using System.Collections.Generic;
using System.Linq;

namespace SimplesNET.GridUISettings
{
    /// <summary>
    /// Text and background colour (ARGB) of one grid column, stored as "Name_Foreground" and
    /// "Name_Background" under the grid's registry path.
    /// </summary>
    public class GridColumnSettingsRegistry : Notify
    {
        /// <summary>
        /// The defaults are kept so that InitToDefault can restore them and Read can fall back to
        /// them.
        /// </summary>
        private readonly int _defaultForeground;
        private readonly int _defaultBackground;
        private int _foreground;
        private int _background;

        public string Name { get; private set; }

        public int Foreground { get { return _foreground; } set { _foreground = value; OnPropertyChanged(() => Foreground); } }

        public int Background { get { return _background; } set { _background = value; OnPropertyChanged(() => Background); } }

        /// <summary>
        /// Black on white unless other colours are given.
        /// </summary>
        public GridColumnSettingsRegistry(string name, int defaultForeground = unchecked((int)0xFF000000), int defaultBackground = unchecked((int)0xFFFFFFFF))
        {
            Name = name;
            // Assigning the fields directly sets the starting colours without raising
            // PropertyChanged.
            _foreground = _defaultForeground = defaultForeground;
            _background = _defaultBackground = defaultBackground;
        }

        internal void InitToDefault()
        {
            Foreground = _defaultForeground;
            Background = _defaultBackground;
        }

        internal void Read(string registryPath)
        {
            // The default is loaded first because ReadRegistryDWORD, called without a
            // defaultValue, leaves value untouched when the entry is missing or not numeric.
            int value = _defaultForeground;
            RegHelpers.ReadRegistryDWORD(registryPath, Name + "_Foreground", ref value);
            // Each setter raises its own change unless the column's IsOnFireChange was turned off
            // by the grid's Change.
            Foreground = value;
            value = _defaultBackground;
            RegHelpers.ReadRegistryDWORD(registryPath, Name + "_Background", ref value);
            Background = value;
        }

        internal void Save(string registryPath)
        {
            RegHelpers.SaveRegistryDWORD(registryPath, Name + "_Foreground", Foreground);
            RegHelpers.SaveRegistryDWORD(registryPath, Name + "_Background", Background);
        }
    }

    /// <summary>
    /// Fonts of a grid's header and data cells and the colours of its columns, kept under a
    /// registry path (see RegHelpers). The values are read from the registry on creation; Revert
    /// reads them again, ApplyAndSave writes them.
    /// </summary>
    public class GridSettingsRegistry : Notify
    {
        private const string DefaultFontName = "Segoe UI";
        private const int DefaultFontSize = 9;

        private readonly string _registryPath;
        /// <summary>
        /// Columns keep their creation order, and columns first asked for through the indexer are
        /// appended, so isAll operations cover them too.
        /// </summary>
        private readonly List<GridColumnSettingsRegistry> _columns;
        private string _fontNameHeader;
        private string _fontNameData;
        private bool _fontBoldHeader;
        private bool _fontBoldData;
        private int _fontSizeHeader;
        private int _fontSizeData;

        public string FontNameHeader { get { return _fontNameHeader; } set { _fontNameHeader = value; OnPropertyChanged(() => FontNameHeader); } }
        public string FontNameData { get { return _fontNameData; } set { _fontNameData = value; OnPropertyChanged(() => FontNameData); } }
        public bool FontBoldHeader { get { return _fontBoldHeader; } set { _fontBoldHeader = value; OnPropertyChanged(() => FontBoldHeader); } }
        public bool FontBoldData { get { return _fontBoldData; } set { _fontBoldData = value; OnPropertyChanged(() => FontBoldData); } }
        public int FontSizeHeader { get { return _fontSizeHeader; } set { _fontSizeHeader = value; OnPropertyChanged(() => FontSizeHeader); } }
        public int FontSizeData { get { return _fontSizeData; } set { _fontSizeData = value; OnPropertyChanged(() => FontSizeData); } }

        public GridSettingsRegistry(string registryPath, params GridColumnSettingsRegistry[] columns)
        {
            _registryPath = registryPath;
            _columns = columns.ToList();
            // Nothing is raised here in practice, because no handler can be subscribed while the
            // constructor runs.
            InitToRegistry(true, true);
        }

        /// <summary>
        /// The column of that name; a column not given on creation is added, black on white, with
        /// its stored colours.
        /// </summary>
        public GridColumnSettingsRegistry this[string name]
        {
            get
            {
                // The lookup is a linear, case-sensitive match on Name, so "Price" and "price" are
                // different columns.
                GridColumnSettingsRegistry column = _columns.FirstOrDefault(c => c.Name == name);
                if (column == null)
                {
                    column = new GridColumnSettingsRegistry(name);
                    column.Read(_registryPath);
                    // Added to the list so that later ApplyAndSave, Revert or InitToDefault calls
                    // with isAll include this column.
                    _columns.Add(column);
                }
                return column;
            }
        }

        /// <summary>
        /// With isOnFireChange false the changes are raised once at the end, as one empty change.
        /// </summary>
        private void Change(bool isOnFireChange, bool isAll, System.Action changeGrid, System.Action<GridColumnSettingsRegistry> changeColumn)
        {
            // Worked example: with isOnFireChange false, isAll true and 3 columns, InitToDefault
            // raises 3 column empty changes and then 1 grid empty change, instead of 6 grid events
            // plus 2 per column.
            IsOnFireChange = isOnFireChange;
            changeGrid();
            if (isAll)
            {
                foreach (GridColumnSettingsRegistry column in _columns)
                {
                    column.IsOnFireChange = isOnFireChange;
                    changeColumn(column);
                    // The flag is turned back on before the empty change is raised, so every
                    // column ends with notifications enabled.
                    if (!column.IsOnFireChange)
                    {
                        column.IsOnFireChange = true;
                        column.OnPropertyChangedEmpty();
                    }
                }
            }
            // The grid's own flag is restored last, after all column changes, so handlers see the
            // whole set already applied.
            if (!IsOnFireChange)
            {
                IsOnFireChange = true;
                OnPropertyChangedEmpty();
            }
        }

        public void InitToDefault(bool isOnFireChange, bool isAll)
        {
            Change(isOnFireChange, isAll, () =>
            {
                FontNameHeader = DefaultFontName;
                FontNameData = DefaultFontName;
                // By default the header is bold and the data is not, matching the fallbacks used
                // in InitToRegistry.
                FontBoldHeader = true;
                FontBoldData = false;
                FontSizeHeader = DefaultFontSize;
                FontSizeData = DefaultFontSize;
            }, c => c.InitToDefault());
        }

        public void InitToRegistry(bool isOnFireChange, bool isAll)
        {
            Change(isOnFireChange, isAll, () =>
            {
                // The default name is reloaded before each read because a missing registry value
                // leaves the ref argument as it was.
                string name = DefaultFontName;
                RegHelpers.ReadRegistryString(_registryPath, "FontNameHeader", ref name);
                FontNameHeader = name;
                name = DefaultFontName;
                RegHelpers.ReadRegistryString(_registryPath, "FontNameData", ref name);
                FontNameData = name;
                // The header falls back to bold (1). A stored 0 means not bold and any nonzero
                // number means bold, e.g. 5 reads as true.
                int value = 1;
                RegHelpers.ReadRegistryDWORD(_registryPath, "FontBoldHeader", ref value);
                FontBoldHeader = value != 0;
                value = 0;
                RegHelpers.ReadRegistryDWORD(_registryPath, "FontBoldData", ref value);
                FontBoldData = value != 0;
                value = DefaultFontSize;
                RegHelpers.ReadRegistryDWORD(_registryPath, "FontSizeHeader", ref value);
                FontSizeHeader = value;
                value = DefaultFontSize;
                RegHelpers.ReadRegistryDWORD(_registryPath, "FontSizeData", ref value);
                FontSizeData = value;
            }, c => c.Read(_registryPath));
        }

        /// <summary>
        /// Tells the grids that show these settings to take them up (one empty change).
        /// </summary>
        public void Apply(bool isAll)
        {
            // Only signals the current values. It relies on IsOnFireChange being on, so calling it
            // while notifications are silenced raises nothing.
            OnPropertyChangedEmpty();
            if (isAll)
                foreach (GridColumnSettingsRegistry column in _columns)
                    column.OnPropertyChangedEmpty();
        }

        public void ApplyAndSave(bool isAll)
        {
            // Bindings are refreshed before the registry writes, so the grids update even if
            // saving later throws.
            Apply(isAll);
            RegHelpers.SaveRegistryString(_registryPath, "FontNameHeader", FontNameHeader);
            RegHelpers.SaveRegistryString(_registryPath, "FontNameData", FontNameData);
            // Bools are stored as 1 or 0, which the nonzero test in InitToRegistry reads back
            // unchanged.
            RegHelpers.SaveRegistryDWORD(_registryPath, "FontBoldHeader", FontBoldHeader ? 1 : 0);
            RegHelpers.SaveRegistryDWORD(_registryPath, "FontBoldData", FontBoldData ? 1 : 0);
            RegHelpers.SaveRegistryDWORD(_registryPath, "FontSizeHeader", FontSizeHeader);
            RegHelpers.SaveRegistryDWORD(_registryPath, "FontSizeData", FontSizeData);
            // With isAll false, only the fonts are written and the stored column colours stay as
            // they were.
            if (isAll)
                foreach (GridColumnSettingsRegistry column in _columns)
                    column.Save(_registryPath);
        }

        /// <summary>
        /// Drops the unsaved changes: the stored values are read again.
        /// </summary>
        public void Revert(bool isOnFireChange, bool isAll)
        {
            // With isAll false, the columns keep their unsaved colours, because only the fonts are
            // read again.
            InitToRegistry(isOnFireChange, isAll);
        }
    }
}
