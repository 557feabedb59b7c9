/*
 * Copies instruments and signals selected in the portfolio tree to the clipboard as tab-separated
 * text, and pastes such text back into strategy symbol grids. One command class serves six command
 * IDs, and `Do` branches on `id` to run the copy-instruments, copy-signals or paste/apply path. On
 * paste, the first clipboard line picks the data type by its column names, each later row is
 * parsed through `InstrumentHelper` or `SignalHelper`, and the valid rows are grouped by strategy
 * name. The groups are then written into a strategy's grid. Column names are compared through
 * `GetTrueName`, so matching ignores case and spaces both when rows are parsed and when values are
 * looked up. `UpdateStateEnabled` applies a lighter check of the same clipboard and selection
 * rules to decide when each command is offered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using SimplesNET;

namespace DormeMex.commands
{
    /// <summary>
    /// Behaviour depends only on the `id` given at construction, so each of the six supported
    /// command IDs needs its own instance.
    /// </summary>
    sealed class CopyPasteCSVCommand_UI : DisabledForNotAutorizedCommand
    {
        readonly UICommandsFactory commands;

        /// <summary>
        /// Accepts only the copy, paste and apply CSV IDs and throws `NotImplementedException` for
        /// any other ID. This keeps the `default` branches in `Do` and `UpdateStateEnabled` from
        /// being reached for an instance that was built.
        /// </summary>
        public CopyPasteCSVCommand_UI(UICommandID idCommand, UICommandContext _context) :
            base(idCommand, _context)
        {
            commands = _context.UICommandFactory;
            switch (idCommand)
            {
                case UICommandID.CopyCSVInstruments:
                case UICommandID.CopyCSVSignals:
                case UICommandID.PasteAllCSV:
                case UICommandID.PasteCSV:
                case UICommandID.ApplyAllCSV:
                case UICommandID.ApplyCSV:
                    break;
                default:
                    throw new NotImplementedException(string.Format("Copy/Paste CSV Command: \"{0}\" not implemented", idCommand.ToString()));
            }
        }

        /// <summary>
        /// Holds one instrument row: the seven standard columns as typed properties, any other
        /// columns in `Att`, and nested helpers for the additional instruments in the same grid
        /// row. Each nested helper is one more column of the strategy grid. The top-level helper is
        /// addressed with index -1 and nested ones with 0..9.
        /// </summary>
        class InstrumentHelper
        {
            /// <summary>
            /// Holds columns that are not among the seven standard instrument columns, keyed by the
            /// header text as it was first given. `SetValue` keeps at most one key per normalized
            /// name.
            /// </summary>
            Dictionary<string, string> Att { get; set; }

            /// <summary>
            /// Holds the additional instruments of the row in grid-column order. Entry k is written
            /// to grid column k+1 on paste and is read back with index k on copy.
            /// </summary>
            List<InstrumentHelper> InstrumentsInfo { get; set; }
            public int CountInstrumentsInfo { get { return InstrumentsInfo.Count; } }
            public InstrumentHelper this[int index] { get { return InstrumentsInfo[index]; } }

            public string DataSource { get; private set; }
            public string Instrument { get; private set; }
            public string Exchange { get; private set; }
            public PowerLanguage.ESymbolCategory Category { get; private set; }
            public string ChartType { get; private set; }
            public string ResolutionName { get; private set; }
            public uint ResolutionSize { get; private set; }

            /// <summary>
            /// Is valid only when every nested helper is valid and this level has non-blank text in
            /// the five string columns and a non-zero resolution size. `Category` and the `Att`
            /// columns are not checked. Because `SetValue` can insert empty placeholder helpers, a
            /// gap in the info indexes makes the whole row invalid.
            /// </summary>
            public bool IsValid
            {
                get
                {
                    bool res = InstrumentsInfo.Count == 0 || InstrumentsInfo.All(i => i.IsValid);
                    if (res)
                    {
                        res = !string.IsNullOrWhiteSpace(DataSource)
                            && !string.IsNullOrWhiteSpace(Instrument)
                            && !string.IsNullOrWhiteSpace(Exchange)
                            && !string.IsNullOrWhiteSpace(ChartType)
                            && !string.IsNullOrWhiteSpace(ResolutionName)
                            && ResolutionSize != 0;
                    }
                    return res;
                }
            }

            public InstrumentHelper()
            {
                Att = new Dictionary<string, string>();
                InstrumentsInfo = new List<InstrumentHelper>();
            }

            /// <summary>
            /// Returns the seven standard column names followed by the extra `Att` keys. `Union`
            /// drops an `Att` key only if it matches a standard name exactly, which `SetValue`
            /// prevents in any case.
            /// </summary>
            public string[] GetKeys()
            {
                return _colsInstrument.Union(Att.Keys).ToArray();
            }

            /// <summary>
            /// Index -1 means this level. An index past the nested list, or below -1, yields no
            /// keys, and the copy header builder uses that to stop adding column groups.
            /// </summary>
            public string[] GetKeys(int indexInfo)
            {
                if (indexInfo >= 0 && InstrumentsInfo.Count > indexInfo)
                {
                    return InstrumentsInfo[indexInfo].GetKeys();
                }
                else if (indexInfo == -1)
                {
                    return GetKeys();
                }
                else
                {
                    return new string[] { };
                }
            }

            /// <summary>
            /// Resolves `key` case- and space-insensitively, first against the standard columns and
            /// then against `Att`. A blank or unknown key gives "". A standard string property that
            /// was never set returns null.
            /// </summary>
            public string GetValue(string key)
            {
                string value = "";
                if (!string.IsNullOrWhiteSpace(key))
                {
                    string trueKey = GetTrueName(key);
                    if (trueKey.Equals(GetTrueName(_colDataSource)))
                    {
                        value = this.DataSource;
                    }
                    else if (trueKey.Equals(GetTrueName(_colInstrument)))
                    {
                        value = this.Instrument;
                    }
                    else if (trueKey.Equals(GetTrueName(_colExchange)))
                    {
                        value = this.Exchange;
                    }
                    else if (trueKey.Equals(GetTrueName(_colCategory)))
                    {
                        value = this.Category.ToString();
                    }
                    else if (trueKey.Equals(GetTrueName(_colChartType)))
                    {
                        value = this.ChartType;
                    }
                    else if (trueKey.Equals(GetTrueName(_colResolutionName)))
                    {
                        value = this.ResolutionName;
                    }
                    else if (trueKey.Equals(GetTrueName(_colResolutionSize)))
                    {
                        value = this.ResolutionSize.ToString();
                    }
                    else
                    {
                        // `SingleOrDefault` would throw on two matches, but `SetValue` never
                        // stores two `Att` keys with the same normalized name, so at most one key
                        // is found.
                        string sKey = Att.Keys.SingleOrDefault(k => GetTrueName(k).Equals(trueKey));
                        if (!string.IsNullOrWhiteSpace(sKey))
                        {
                            value = Att[sKey];
                        }
                    }
                }
                return value;
            }

            /// <summary>
            /// Uses the same index convention as `GetKeys(int)`: -1 reads this level and an
            /// out-of-range index reads "". The copy path therefore writes empty cells for
            /// instruments that have fewer nested instruments than the widest one.
            /// </summary>
            public string GetValue(string key, int indexInfo)
            {
                if (indexInfo >= 0 && InstrumentsInfo.Count > indexInfo)
                {
                    return InstrumentsInfo[indexInfo].GetValue(key);
                }
                else if (indexInfo == -1)
                {
                    return GetValue(key);
                }
                else
                {
                    return "";
                }
            }

            /// <summary>
            /// Stores `value` under the column that `key` matches and returns false on a parse
            /// failure or a duplicate extra column. A blank key or blank value is ignored and
            /// returns false, so a blank cell leaves the property unset and later fails `IsValid`.
            /// </summary>
            public bool SetValue(string key, string value)
            {
                bool res = false;
                if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                {
                    res = true;
                    string trueKey = GetTrueName(key);
                    if (trueKey.Equals(GetTrueName(_colDataSource)))
                    {
                        this.DataSource = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colInstrument)))
                    {
                        this.Instrument = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colExchange)))
                    {
                        this.Exchange = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colCategory)))
                    {
                        PowerLanguage.ESymbolCategory pl_category;
                        // Parses the category case-sensitively. The copy path writes
                        // `Category.ToString()`, so copied text parses back to the same value.
                        if (Enum.TryParse<PowerLanguage.ESymbolCategory>(value, out pl_category))
                        {
                            this.Category = pl_category;
                        }
                        else
                        {
                            res = false;
                        }
                    }
                    else if (trueKey.Equals(GetTrueName(_colChartType)))
                    {
                        this.ChartType = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colResolutionName)))
                    {
                        this.ResolutionName = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colResolutionSize)))
                    {
                        uint size = 0;
                        // Rejects zero as well as non-numeric text, matching the `ResolutionSize
                        // != 0` rule in `IsValid`. For example, "0" and "-5" both return false and
                        // leave the size unchanged.
                        if (uint.TryParse(value, out size) && size > 0)
                        {
                            this.ResolutionSize = size;
                        }
                        else
                        {
                            res = false;
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(Att.Keys.SingleOrDefault(k => GetTrueName(k).Equals(trueKey))))
                    {
                        this.Att.Add(key, value);
                    }
                    else
                    {
                        res = false;
                    }
                }
                return res;
            }
            /// <summary>
            /// Routes the value to nested helper `indexInfo`, or to this level when the index is
            /// -1. Indexes from 0 to `_maxInstrumentsInfoCount` - 1 are accepted, and any other
            /// index returns false without storing anything.
            /// </summary>
            public bool SetValue(string key, string value, int indexInfo)
            {
                if (!string.IsNullOrWhiteSpace(key) && !string.IsNullOrWhiteSpace(value))
                {
                    if (indexInfo >= 0 && indexInfo < _maxInstrumentsInfoCount)
                    {
                        // Grows the list with empty helpers until `indexInfo` exists. For example,
                        // writing index 2 into an empty list creates three helpers, and the first
                        // two stay invalid unless they are also filled.
                        while (InstrumentsInfo.Count < indexInfo + 1)
                        {
                            InstrumentsInfo.Add(new InstrumentHelper());
                        }
                        return InstrumentsInfo[indexInfo].SetValue(key, value);
                    }
                    else if (indexInfo == -1)
                    {
                        return SetValue(key, value);
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Holds one parsed signal row: its name and parallel lists of input names and values,
        /// matched by position.
        /// </summary>
        class SignalHelper
        {
            public string Name { get; set; }
            public List<string> InputsName { get; private set; }
            public List<string> InputsValue { get; private set; }

            /// <summary>
            /// Requires a name and as many values as names. Input values are appended even when
            /// blank, so a row with a blank value cell still pairs up.
            /// </summary>
            public bool IsValid { get { return !string.IsNullOrWhiteSpace(Name) && InputsName.Count == InputsValue.Count; } }

            public SignalHelper()
            {
                InputsName = new List<string>();
                InputsValue = new List<string>();
            }

            /// <summary>
            /// Returns false only for a blank key or a repeated input name. Unknown columns and a
            /// blank input name are skipped silently but still return true.
            /// </summary>
            public bool SetValue(string key, string value)
            {
                bool res = false;
                if (!string.IsNullOrWhiteSpace(key))
                {
                    res = true;
                    string trueKey = GetTrueName(key);
                    string trueValue = GetTrueName(value);
                    if (trueKey.Equals(GetTrueName(_colSignal)))
                    {
                        this.Name = value;
                    }
                    else if (trueKey.Equals(GetTrueName(_colInputName)) && !string.IsNullOrWhiteSpace(value))
                    {
                        // Compares input names after normalization, so "Length" and "length "
                        // count as the same input and the second is rejected.
                        if (!InputsName.Any(k => GetTrueName(k).Equals(trueValue)))
                        {
                            this.InputsName.Add(value);
                        }
                        else
                        {
                            res = false;
                        }
                    }
                    else if (trueKey.Equals(GetTrueName(_colInputValue)))
                    {
                        this.InputsValue.Add(value);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Optional column that assigns a row to a strategy. It is excluded from the per-row value
        /// columns and, when absent, every row gets the empty strategy name.
        /// </summary>
        static string _colStrategy = "Strategy Name";

        static string _colSignal = "Signal";
        static string _colInputName = "Input Name";
        static string _colInputValue = "Input Value";

        static string _colInstrument = "Instrument";
        static string _colExchange = "Exchange";
        static string _colCategory = "Category";
        static string _colDataSource = "Data Source";
        static string _colChartType = "Chart Type";
        static string _colResolutionName = "Resolution Name";
        static string _colResolutionSize = "Resolution Size";

        /// <summary>
        /// All seven columns must be in the first clipboard line for the paste to treat the data as
        /// instruments. Their order here is also the order `GetKeys` lists them in, and so the
        /// column order written by copy.
        /// </summary>
        static string[] _colsInstrument = new string[] {
            _colDataSource, _colInstrument,_colExchange,
            _colCategory, _colChartType,
            _colResolutionName, _colResolutionSize
        };

        /// <summary>
        /// All three must be present for the paste to treat the data as signals. Instrument
        /// detection is checked first.
        /// </summary>
        static string[] _colsSignal = new string[] { _colSignal, _colInputName, _colInputValue };

        /// <summary>
        /// Cells are split and joined on tab, the separator used by spreadsheet clipboard text.
        /// </summary>
        readonly char _separator = '\t';

        /// <summary>
        /// Caps the nested instruments per row at ten. It bounds both `SetValue(key, value,
        /// indexInfo)` on paste and the header-building loop on copy.
        /// </summary>
        static int _maxInstrumentsInfoCount = 10;

        /// <summary>
        /// Normalizes a column name for comparison by lower-casing it and removing spaces, so
        /// "Resolution Size" becomes "resolutionsize". A null key would throw, and callers check
        /// for blank keys first.
        /// </summary>
        static string GetTrueName(string key)
        {
            return key.ToLowerInvariant().Replace(" ", "");
        }

        /// <summary>
        /// Dispatches on `id`. Paste and apply parse the clipboard and fill strategy grids, the
        /// copy commands serialize the selected tree nodes to tab-separated clipboard text, and any
        /// problems are gathered in a `StringBuilder` and shown in one message box at the end.
        /// </summary>
        public override void Do()
        {
            Aga.Controls.Tree.TreeNodeAdv[] _selNodes = new Aga.Controls.Tree.TreeNodeAdv[] { };
            try
            {
                // Expands the selection with `GetFlatMap`. If reading it throws, the array stays
                // empty, so copy finds nothing and paste skips the single-selected-symbol-list
                // branch.
                _selNodes = UIEnvironment.TreeWindow.Tree.GetFlatMap(UIEnvironment.TreeWindow.Tree.SelectedNodes.ToArray()).ToArray();
            }
            catch (Exception)
            {
            }

            PMAdapterInterface.portfolio.IPortfolioStrategy strategyData = null;

            switch (id)
            {
                case UICommandID.PasteAllCSV:
                case UICommandID.PasteCSV:
                case UICommandID.ApplyAllCSV:
                case UICommandID.ApplyCSV:
                    if (SimplesNET.ClipboardUtils.ContainsText())
                    {
                        StringBuilder builder = new StringBuilder();
                        // Splits on '\n' only. Each line's trailing '\r' is trimmed later, so both
                        // LF and CRLF clipboard text parse the same way.
                        string[] clipText_lines = SimplesNET.ClipboardUtils.GetText().Split(new char[] { '\n' });
                        Dictionary<string, List<InstrumentHelper>> dInstrument = new Dictionary<string, List<InstrumentHelper>>();
                        Dictionary<string, List<SignalHelper>> dSignal = new Dictionary<string, List<SignalHelper>>();

                        // A single line holds at most a header and no data, so it is reported as
                        // invalid data instead of being parsed.
                        if (clipText_lines.Length > 1)
                        {
                            string[] col_names = null;
                            string[] col_names_true = null;
                            int index_Strategy = -1;
                            bool isInstrument = false;
                            bool isSignal = false;

                            for (int index_line = 0; index_line < clipText_lines.Length; index_line++)
                            {
                                string line = clipText_lines[index_line];

                                if (!string.IsNullOrWhiteSpace(line))
                                {
                                    // Trims '\r' and spaces from the ends of the line before
                                    // splitting on tab, so the first and last cells lose leading
                                    // or trailing spaces but inner cells keep theirs.
                                    string[] col_info = line.Trim(new char[] { '\r', ' ' }).Split(_separator);

                                    // The first line must be a header. If it matches neither
                                    // column set, a message is logged and parsing stops, which
                                    // leaves both dictionaries empty.
                                    if (index_line == 0)
                                    {
                                        if (_colsInstrument.All(v => col_info.Any(cV => GetTrueName(v).Equals(GetTrueName(cV)))))
                                        {
                                            isInstrument = true;
                                        }
                                        else if (_colsSignal.All(v => col_info.Any(cV => GetTrueName(v).Equals(GetTrueName(cV)))))
                                        {
                                            isSignal = true;
                                        }

                                        if (isInstrument | isSignal)
                                        {
                                            col_names = col_info;
                                            col_names_true = col_names.Select(v => GetTrueName(v)).ToArray();
                                            // Finds the optional strategy column by normalized
                                            // name, so "strategyname" also matches. It stays -1
                                            // when the column is absent.
                                            index_Strategy = col_names_true.IndexOf(GetTrueName(_colStrategy));
                                        }
                                        else
                                        {
                                            builder.AppendLine(string.Format("Not indificate type data \"{0}\"", line));
                                            break;
                                        }
                                    }
                                    else
                                    {
                                        string strategy_name = "";

                                        if (index_Strategy > -1)
                                        {
                                            // A row shorter than the header would index past
                                            // `col_info` here if the strategy column were beyond
                                            // its end.
                                            strategy_name = col_info[index_Strategy];
                                        }

                                        if (isInstrument)
                                        {
                                            InstrumentHelper instrument = new InstrumentHelper();
                                            List<string> colAdded = new List<string>();
                                            // `indexInfo` starts at -1 for the main instrument.
                                            // When a normalized column name repeats, a new nested
                                            // instrument begins. For example, with the header
                                            // "Strategy Name, Data Source … Resolution Size, Data
                                            // Source … Resolution Size", the first seven columns
                                            // fill the main level, and the second "Data Source"
                                            // clears `colAdded` and moves to index 0. This is the
                                            // layout the copy path writes.
                                            int indexInfo = -1;
                                            for (int index_col = 0; index_col < col_names.Length; index_col++)
                                            {
                                                if (index_col != index_Strategy && !string.IsNullOrWhiteSpace(col_names_true[index_col]))
                                                {
                                                    if (colAdded.Contains(col_names_true[index_col]))
                                                    {
                                                        colAdded.Clear();
                                                        indexInfo++;
                                                    }
                                                    colAdded.Add(col_names_true[index_col]);

                                                    // Cells missing at the end of a short row are
                                                    // skipped. They leave their fields unset, so such a
                                                    // row usually fails `IsValid`.
                                                    if (index_col < col_info.Length)
                                                    {
                                                        instrument.SetValue(col_names[index_col], col_info[index_col], indexInfo);
                                                    }
                                                }
                                            }

                                            // Only valid rows are grouped, keyed by the exact
                                            // strategy-name text. Invalid rows are reported with a
                                            // one-based row number, which is `index_line + 1`.
                                            if (instrument.IsValid)
                                            {
                                                if (!dInstrument.ContainsKey(strategy_name))
                                                {
                                                    dInstrument.Add(strategy_name, new List<InstrumentHelper>());
                                                }
                                                dInstrument[strategy_name].Add(instrument);
                                            }
                                            else
                                            {
                                                builder.AppendLine(string.Format("Row: {0}\r\nInstrument Data is not valid:\r\n{1}", index_line + 1, line));
                                            }
                                        }
                                        else if (isSignal)
                                        {
                                            SignalHelper signal = new SignalHelper();
                                            // Stops at the shorter of the row and the header, so
                                            // extra cells beyond the header are ignored.
                                            for (int index_col = 0; index_col < col_info.Length && index_col < col_names.Length; index_col++)
                                            {
                                                if (index_col != index_Strategy && !string.IsNullOrWhiteSpace(col_names_true[index_col]))
                                                {
                                                    signal.SetValue(col_names[index_col], col_info[index_col]);
                                                }
                                            }

                                            if (signal.IsValid)
                                            {
                                                if (!dSignal.ContainsKey(strategy_name))
                                                {
                                                    dSignal.Add(strategy_name, new List<SignalHelper>());
                                                }
                                                dSignal[strategy_name].Add(signal);
                                            }
                                            else
                                            {
                                                builder.AppendLine(string.Format("Row: {0}\r\nSignal Data is not valid:\r\n{1}", index_line + 1, line));
                                            }
                                        }
                                    }
                                }
                            }

                            // Instrument rows are applied only when at least one row was valid.
                            // Otherwise the logged messages are shown below.
                            if (isInstrument && dInstrument.Count > 0)
                            {
                                // Collects the selected symbol-list nodes. Exactly one of them,
                                // combined with `PasteCSV` or `ApplyCSV`, selects the
                                // single-target path. The `All` variants or any other selection
                                // count use the by-name path further down.
                                var treeNodeStrs = _selNodes.Where(n =>
                                {
                                    DormeMex.views.PortfolioNode pn = n.Tag as DormeMex.views.PortfolioNode;

                                    return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.SymbolList;
                                }).ToArray();

                                if (treeNodeStrs.Length == 1 && (id == UICommandID.PasteCSV || id == UICommandID.ApplyCSV))
                                {
                                    bool overwrite = false;

                                    // Walks up from the symbol-list node through
                                    // `GetFlatMapInverse` to the first strategy node, which owns
                                    // the grid that receives the paste.
                                    DormeMex.views.PortfolioNodeStrategy trs = Aga.Controls.Tree.TreeNodeAdv.GetFlatMapInverse(treeNodeStrs[0])
                                        .Select(n => n.Tag as DormeMex.views.PortfolioNodeStrategy)
                                        .FirstOrDefault(n => n != null && n.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.Strategy);
                                    if (trs != null)
                                    {
                                        strategyData = trs.StrategyData;

                                        if (strategyData != null)
                                        {
                                            // Names rows that carry a different, non-blank
                                            // strategy name. Rows with a blank name or the
                                            // target's own name are always inserted without
                                            // asking.
                                            string[] stNames = dInstrument.Keys.Where(k => !string.IsNullOrWhiteSpace(k) && !k.Equals(strategyData.Name)).ToArray();
                                            if (stNames.Any())
                                            {
                                                string msg_DifName = string.Format("Contains data related to other strategies: \"{0}\"\r\nDo you want to insert these instruments into a {1}", string.Join(",", stNames), strategyData.Name);
                                                string msg_title = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, DormeMex.Properties.Resources.MainFormPortfolio_Backtester);
                                                var buttons = WPFControls.CustomMessageBoxButtons.YesNoCancel;
                                                var image = WPFControls.CustomMessageBoxImage.Question;
                                                var image_default = WPFControls.CustomMessageBoxResult.Yes;
                                                double? height = 400;
                                                double? width = 500;
                                                long ownerHandle = UIEnvironment.TreeWindow.Handle.ToInt64();
                                                var defaultResult = image_default;

                                                var res_triple = WPFControls.CustomMessageBox.Show(msg_DifName, msg_title, buttons, image, defaultResult, ownerHandle, width, height, null, null, null, null, null, null, null, false);

                                                // Yes sets `overwrite`, so rows of every strategy go
                                                // into the target, and No inserts only the blank or
                                                // matching rows. Cancel returns before the grid is
                                                // touched, because row cleanup happens after this
                                                // dialog.
                                                overwrite = res_triple == WPFControls.CustomMessageBoxResult.Yes;
                                                if (res_triple == WPFControls.CustomMessageBoxResult.Cancel)
                                                {
                                                    return;
                                                }
                                            }

                                            // Apply first removes grid rows that hold no usable
                                            // instrument, and paste keeps them.
                                            if (id == UICommandID.ApplyCSV)
                                            {
                                                for (int index_row = 0; index_row < strategyData.Grid.RowCount; index_row++)
                                                {
                                                    bool isEmpty = true;
                                                    for (int index_col = 0; index_col < strategyData.Grid.ColumnCount; index_col++)
                                                    {
                                                        PMAdapterInterface.portfolio.Instrument instrument = strategyData.Grid.Symbols[index_row, index_col];
                                                        // A cell counts as used only when it is not `Empty`
                                                        // and its `ChartType` is positive. A row of only
                                                        // empty or non-positive cells is removed.
                                                        if (!instrument.Empty && instrument.ChartType > 0)
                                                        {
                                                            isEmpty = false;
                                                            break;
                                                        }
                                                    }

                                                    // After a delete, `index_row` is decremented so the
                                                    // row that moved up is checked too. If the row count
                                                    // did not change, the delete had no effect and the
                                                    // loop stops instead of retrying the same row
                                                    // forever.
                                                    if (isEmpty)
                                                    {
                                                        int rowcount = strategyData.Grid.RowCount;
                                                        strategyData.Grid.DeleteSymbolRow(index_row);
                                                        index_row--;

                                                        if (rowcount == strategyData.Grid.RowCount)
                                                        {
                                                            break;
                                                        }
                                                    }
                                                }
                                            }

                                            foreach (string st_name in dInstrument.Keys)
                                            {
                                                // Chooses which groups enter the target grid,
                                                // following the dialog answer from above.
                                                if (overwrite || string.IsNullOrWhiteSpace(st_name) || st_name.Equals(strategyData.Name))
                                                {
                                                    for (int instrument_index = 0; instrument_index < dInstrument[st_name].Count; instrument_index++)
                                                    {
                                                        var instrument_info = dInstrument[st_name][instrument_index];
                                                        // Each pasted row is written into the grid's last
                                                        // row, with the main instrument in column 0 and
                                                        // nested instrument k in column k+1. For example, a
                                                        // row with two nested instruments fills columns 0, 1
                                                        // and 2.
                                                        int instrument_row = strategyData.Grid.RowCount - 1;
                                                        for (int indexInfo = -1; indexInfo < instrument_info.CountInstrumentsInfo; indexInfo++)
                                                        {
                                                            var instrument = indexInfo < 0 ? instrument_info : instrument_info[indexInfo];
                                                            PowerLanguage.EResolution pl_res;
                                                            // Parses the resolution name case-insensitively. On
                                                            // failure that one cell is skipped and a message is
                                                            // logged, while the other cells of the row are still
                                                            // written.
                                                            if (Enum.TryParse<PowerLanguage.EResolution>(instrument.ResolutionName, true, out pl_res))
                                                            {
                                                                strategyData.Grid.Symbols[instrument_row, indexInfo + 1] = new PMAdapterInterface.portfolio.Instrument(
                                                                    instrument.Instrument, instrument.DataSource, instrument.Exchange, instrument.Category,
                                                                    new PowerLanguage.Resolution(pl_res, instrument.ResolutionSize),
                                                                    string.Empty, string.Empty, DateTime.MinValue,
                                                                    PowerLanguage.RequestTimeZone.DataProvider, PowerLanguage.RequestQuoteField.Last,
                                                                    string.Empty, double.NaN, PowerLanguage.OptionType.MLOptionTypeCall,
                                                                    PowerLanguage.BuildVolumeOn.AtClose, double.NaN, double.NaN,
                                                                    double.NaN, double.NaN, false, true, 0, string.Empty, string.Empty);
                                                            }
                                                            else
                                                            {
                                                                builder.AppendLine(string.Format("Resolution type is not valid:{0}", instrument.ResolutionName));
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // Orders non-blank strategy names first and appends "" once at
                                    // the end if any group key is blank, so unnamed rows are
                                    // handled after the named ones.
                                    var strNames = dInstrument.Keys.Where(s => !string.IsNullOrWhiteSpace(s)).ToList();
                                    if (dInstrument.Keys.Any(s => string.IsNullOrWhiteSpace(s)))
                                    {
                                        strNames.Add("");
                                    }

                                    foreach (string strName in strNames)
                                    {
                                        // A blank name creates a new strategy named "". A
                                        // non-blank name reuses the first existing strategy with
                                        // that exact name and creates one only when none matches.
                                        if (string.IsNullOrWhiteSpace(strName))
                                        {
                                            strategyData = UICmdContext.PortfolioManager.Strategies.AddStrategy("");
                                        }
                                        else
                                        {
                                            strategyData = null;

                                            for (int i = 0; i < UICmdContext.PortfolioManager.Strategies.Count; i++)
                                            {
                                                if (UICmdContext.PortfolioManager.Strategies[i].Name.Equals(strName))
                                                {
                                                    strategyData = UICmdContext.PortfolioManager.Strategies[i];
                                                    break;
                                                }
                                            }

                                            if (strategyData == null)
                                            {
                                                strategyData = UICmdContext.PortfolioManager.Strategies.AddStrategy(strName);
                                            }
                                        }

                                        // Both apply variants clean empty rows here, using the
                                        // same deletion rule as the single-target branch.
                                        if (id == UICommandID.ApplyCSV || id == UICommandID.ApplyAllCSV)
                                        {
                                            for (int index_row = 0; index_row < strategyData.Grid.RowCount; index_row++)
                                            {
                                                bool isEmpty = true;
                                                for (int index_col = 0; index_col < strategyData.Grid.ColumnCount; index_col++)
                                                {
                                                    PMAdapterInterface.portfolio.Instrument instrument = strategyData.Grid.Symbols[index_row, index_col];
                                                    if (!instrument.Empty && instrument.ChartType > 0)
                                                    {
                                                        isEmpty = false;
                                                        break;
                                                    }
                                                }

                                                if (isEmpty)
                                                {
                                                    int rowcount = strategyData.Grid.RowCount;
                                                    strategyData.Grid.DeleteSymbolRow(index_row);
                                                    index_row--;

                                                    if (rowcount == strategyData.Grid.RowCount)
                                                    {
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                        // Writes each group member into the chosen strategy's grid
                                        // using the same last-row and column-offset rule as the
                                        // single-target branch.
                                        for (int instrument_index = 0; instrument_index < dInstrument[strName].Count; instrument_index++)
                                        {
                                            var instrument_info = dInstrument[strName][instrument_index];
                                            int instrument_row = strategyData.Grid.RowCount - 1;
                                            for (int indexInfo = -1; indexInfo < instrument_info.CountInstrumentsInfo; indexInfo++)
                                            {
                                                var instrument = indexInfo < 0 ? instrument_info : instrument_info[indexInfo];
                                                PowerLanguage.EResolution pl_res;
                                                if (Enum.TryParse<PowerLanguage.EResolution>(instrument.ResolutionName, true, out pl_res))
                                                {
                                                    strategyData.Grid.Symbols[instrument_row, indexInfo + 1] = new PMAdapterInterface.portfolio.Instrument(
                                                        instrument.Instrument, instrument.DataSource, instrument.Exchange, instrument.Category,
                                                        new PowerLanguage.Resolution(pl_res, instrument.ResolutionSize),
                                                        string.Empty, string.Empty, DateTime.MinValue,
                                                        PowerLanguage.RequestTimeZone.DataProvider, PowerLanguage.RequestQuoteField.Last,
                                                        string.Empty, double.NaN, PowerLanguage.OptionType.MLOptionTypeCall,
                                                        PowerLanguage.BuildVolumeOn.AtClose, double.NaN, double.NaN,
                                                        double.NaN, double.NaN, false, true, 0, string.Empty, string.Empty);
                                                }
                                                else
                                                {
                                                    builder.AppendLine(string.Format("Resolution type is not valid:{0}", instrument.ResolutionName));
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            else if (isSignal && dSignal.Count > 0)
                            {
                                string msg_warning = "Not implemented yet";
                                string msg_title = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, DormeMex.Properties.Resources.MainFormPortfolio_Backtester);
                                var buttons = WPFControls.CustomMessageBoxButtons.OK;
                                var image = WPFControls.CustomMessageBoxImage.Warning;
                                var image_default = WPFControls.CustomMessageBoxResult.OK;
                                double? height = 400;
                                double? width = 500;
                                long ownerHandle = UIEnvironment.TreeWindow.Handle.ToInt64();
                                var defaultResult = image_default;

                                var res_triple = WPFControls.CustomMessageBox.Show(msg_warning, msg_title, buttons, image, defaultResult, ownerHandle, width, height, null, null, null, null, null, null, null, false);

                                return;
                            }
                        }
                        else
                        {
                            // Reports the whole clipboard text when it has fewer than two lines.
                            builder.AppendLine(string.Format("Data is not valid:\r\n{0}", SimplesNET.ClipboardUtils.GetText()));
                        }

                        // Any logged parse or resolution problem is shown in one error box. Rows
                        // that passed validation have already been written to the grid at this
                        // point.
                        if (builder.Length > 0)
                        {
                            string msg_error = builder.ToString();
                            string msg_title = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, DormeMex.Properties.Resources.MainFormPortfolio_Backtester);
                            var buttons = WPFControls.CustomMessageBoxButtons.OK;
                            var image = WPFControls.CustomMessageBoxImage.Error;
                            var image_default = WPFControls.CustomMessageBoxResult.OK;
                            double? height = 400;
                            double? width = 500;
                            long ownerHandle = UIEnvironment.TreeWindow.Handle.ToInt64();
                            var defaultResult = image_default;
                            var res_triple = WPFControls.CustomMessageBox.Show(msg_error, msg_title, buttons, image, defaultResult, ownerHandle, width, height, null, null, null, null, null, null, null, false);

                            return;
                        }
                    }
                    break;

                // Serializes selected tradeable-symbol nodes, each with its nested info
                // instruments, into the same header layout that paste reads, grouped by the owning
                // strategy's name.
                case UICommandID.CopyCSVInstruments:
                    var builderLog = new StringBuilder();
                    Dictionary<string, List<InstrumentHelper>> dICopyInfo = new Dictionary<string, List<InstrumentHelper>>();
                    foreach (Aga.Controls.Tree.TreeNodeAdv _snItem in _selNodes.Where(n =>
                       {
                           DormeMex.views.PortfolioNodeTradeableSymbol pn = n.Tag as DormeMex.views.PortfolioNodeTradeableSymbol;

                           return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.TrSymbol;
                       }))
                    {
                        // Finds the owning strategy by walking up from the symbol node. Nodes
                        // without a strategy ancestor are skipped without a log entry.
                        DormeMex.views.PortfolioNodeStrategy trs = Aga.Controls.Tree.TreeNodeAdv.GetFlatMapInverse(_snItem)
                            .Select(n => n.Tag as DormeMex.views.PortfolioNodeStrategy)
                            .FirstOrDefault(n => n != null && n.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.Strategy);
                        if (trs != null)
                        {
                            strategyData = trs.StrategyData;
                            DormeMex.views.PortfolioNodeTradeableSymbol trades = _snItem.Tag as DormeMex.views.PortfolioNodeTradeableSymbol;
                            if (trades != null & strategyData != null)
                            {
                                InstrumentHelper instrument = null;
                                // Only instruments with `ChartType` at or below zero are copied.
                                // Others are logged as not supported and left out of the clipboard
                                // text.
                                if (trades.InstrumentData.ChartType <= 0)
                                {
                                    instrument = new InstrumentHelper();
                                    instrument.SetValue(_colDataSource, trades.InstrumentData.DataFeed, -1);
                                    instrument.SetValue(_colInstrument, trades.InstrumentData.Name, -1);
                                    instrument.SetValue(_colExchange, trades.InstrumentData.Exchange, -1);
                                    instrument.SetValue(_colCategory, trades.InstrumentData.Category.ToString(), -1);
                                    instrument.SetValue(_colChartType, trades.InstrumentData.PluginName(), -1);
                                    instrument.SetValue(_colResolutionName, trades.InstrumentData.Resolution.Type.ToString(), -1);
                                    instrument.SetValue(_colResolutionSize, trades.InstrumentData.Resolution.Size.ToString(), -1);

                                    // Each child becomes nested instrument `indexInfo`. A child
                                    // that is not an info-symbol node, or whose chart type is
                                    // positive, drops the whole instrument, so a partial row is
                                    // never copied.
                                    if (_snItem.Children.Count > 0)
                                    {
                                        for (int indexInfo = 0; indexInfo < _snItem.Children.Count; indexInfo++)
                                        {
                                            var childNode = _snItem.Children[indexInfo];
                                            DormeMex.views.PortfolioNodeInfoSymbol trades_info = childNode.Tag as DormeMex.views.PortfolioNodeInfoSymbol;

                                            if (trades_info != null)
                                            {
                                                if (trades_info.InstrumentData.ChartType <= 0)
                                                {
                                                    instrument.SetValue(_colDataSource, trades_info.InstrumentData.DataFeed, indexInfo);
                                                    instrument.SetValue(_colInstrument, trades_info.InstrumentData.Name, indexInfo);
                                                    instrument.SetValue(_colExchange, trades_info.InstrumentData.Exchange, indexInfo);
                                                    instrument.SetValue(_colCategory, trades_info.InstrumentData.Category.ToString(), indexInfo);
                                                    instrument.SetValue(_colChartType, trades_info.InstrumentData.PluginName(), indexInfo);
                                                    instrument.SetValue(_colResolutionName, trades_info.InstrumentData.Resolution.Type.ToString(), indexInfo);
                                                    instrument.SetValue(_colResolutionSize, trades_info.InstrumentData.Resolution.Size.ToString(), indexInfo);
                                                }
                                                else
                                                {
                                                    builderLog.AppendLine(string.Format("\r\nInstrument \"{0}\" from Strategy \"{1}\", main instrument \"{2}\" not supported for editing.", childNode.ToString(), strategyData.Name, _snItem.ToString()));
                                                    instrument = null;
                                                    break;
                                                }
                                            }
                                            else
                                            {
                                                builderLog.AppendLine(string.Format("\r\nInstrument \"{0}\" from Strategy \"{1}\", main instrument \"{2}\" not supported for editing.", childNode.ToString(), strategyData.Name, _snItem.ToString()));
                                                instrument = null;
                                                break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    builderLog.AppendLine(string.Format("\r\nInstrument \"{0}\" from Strategy \"{1}\" not supported for editing.", _snItem.ToString(), strategyData.Name));
                                }

                                // Groups by strategy name. Two strategies with the same name
                                // therefore share one group.
                                if (instrument != null)
                                {
                                    if (!dICopyInfo.ContainsKey(strategyData.Name))
                                    {
                                        dICopyInfo.Add(strategyData.Name, new List<InstrumentHelper>());
                                    }
                                    dICopyInfo[strategyData.Name].Add(instrument);
                                }
                            }
                        }
                    }

                    // Builds the header level by level, from -1 up to the cap. Each level adds the
                    // distinct keys of every copied instrument at that index, and the loop stops
                    // at the first level that has none. For example, if the widest instrument has
                    // two nested instruments, levels -1, 0 and 1 are emitted, so the seven
                    // standard names appear three times.
                    if (dICopyInfo.Count > 0)
                    {
                        StringBuilder builder = new StringBuilder();
                        List<string> colsName = new List<string>() { _colStrategy };
                        Dictionary<int, string[]> dColInfo = new Dictionary<int, string[]>();
                        {
                            int indexInfo = -1;
                            while (indexInfo < _maxInstrumentsInfoCount)
                            {
                                var cols = dICopyInfo.Values.SelectMany(
                                    v => v.SelectMany(
                                        instrument => instrument.GetKeys(indexInfo))).Distinct().ToArray();
                                if (cols.Length == 0)
                                {
                                    break;
                                }

                                dColInfo.Add(indexInfo, cols);
                                colsName.AddRange(cols);

                                indexInfo++; 
                            }
                        }
                        // The header starts with "Strategy Name", so paste can regroup rows by
                        // strategy.
                        builder.Append(string.Join(_separator.ToString(), colsName));

                        foreach (string stName in dICopyInfo.Keys)
                        {
                            foreach (var instrument in dICopyInfo[stName])
                            {
                                builder.Append("\r\n");
                                builder.Append(stName);
                                // Values are written in the same level and key order as the
                                // header. Instruments without a given nested level produce empty
                                // cells there, which keeps the columns aligned.
                                foreach (var indexInfo in dColInfo.Keys)
                                {
                                    foreach (var colName in dColInfo[indexInfo])
                                    {
                                        builder.Append(_separator);
                                        builder.Append(instrument.GetValue(colName, indexInfo));
                                    }
                                }
                            }
                        }

                        // `Trim` removes surrounding whitespace from the whole text. The clipboard
                        // is written only when at least one instrument was collected.
                        SimplesNET.ClipboardUtils.SetTextToClipboard(builder.ToString().Trim());
                    }

                    // The summary appears only when something was skipped, and it reports how many
                    // instruments were copied alongside the reasons.
                    if (builderLog.Length > 0)
                    {
                        string msg_error = string.Format("Added {0} instruments.\r\n{1}", dICopyInfo.Values.Sum(v => v.Count), builderLog.ToString());
                        string msg_title = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, DormeMex.Properties.Resources.MainFormPortfolio_Backtester);
                        var buttons = WPFControls.CustomMessageBoxButtons.OK;
                        var image = WPFControls.CustomMessageBoxImage.Asterisk;
                        var image_default = WPFControls.CustomMessageBoxResult.OK;
                        double? height = 400;
                        double? width = 500;
                        long ownerHandle = UIEnvironment.TreeWindow.Handle.ToInt64();
                        var defaultResult = image_default;
                        var res_triple = WPFControls.CustomMessageBox.Show(msg_error, msg_title, buttons, image, defaultResult, ownerHandle, width, height, null, null, null, null, null, null, null, false);
                    }
                    break;

                // Writes one row per selected signal: strategy name, signal name, then name and
                // value pairs for each input. A header sized to the largest input count is
                // prepended afterwards.
                case UICommandID.CopyCSVSignals:
                    StringBuilder builder_signal = new StringBuilder();
                    var _snSignalItems = _selNodes.Where(n =>
                    {
                        DormeMex.views.PortfolioNodeSignal pn = n.Tag as DormeMex.views.PortfolioNodeSignal;

                        return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.Signal;
                    });
                    // Tracks the largest input count, so the header gets one name/value column
                    // pair per input of the widest signal.
                    uint inputs_countMax = 0;
                    foreach (Aga.Controls.Tree.TreeNodeAdv _snItem in _snSignalItems)
                    {
                        DormeMex.views.PortfolioNodeStrategy trs = Aga.Controls.Tree.TreeNodeAdv.GetFlatMapInverse(_snItem)
                            .Select(n => n.Tag as DormeMex.views.PortfolioNodeStrategy)
                            .FirstOrDefault(n => n != null && n.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.Strategy);
                        if (trs != null)
                        {
                            strategyData = trs.StrategyData;
                            DormeMex.views.PortfolioNodeSignal signal_node = _snItem.Tag as DormeMex.views.PortfolioNodeSignal;
                            if (signal_node != null & strategyData != null)
                            {
                                // Each row is prefixed with "\r\n", so inserting the header at
                                // position 0 later leaves the header on its own first line.
                                builder_signal.Append("\r\n");
                                builder_signal.Append(strategyData.Name); builder_signal.Append(_separator);
                                builder_signal.Append(signal_node.SignalData.Name);

                                uint count = signal_node.SignalData.InputsCount;
                                if (inputs_countMax < count)
                                {
                                    inputs_countMax = count;
                                }

                                for (int index_input = 0; index_input < count; index_input++)
                                {
                                    builder_signal.Append(_separator);
                                    builder_signal.Append(signal_node.SignalData.InputName((uint)index_input));
                                    builder_signal.Append(_separator);
                                    builder_signal.Append(signal_node.SignalData.InputValue((uint)index_input));
                                }
                            }
                        }
                    }

                    // Repeated inserts at 0 build the input pairs from the right, and the strategy
                    // and signal columns are placed in front last. With a maximum of two inputs
                    // the header becomes "Strategy Name, Signal, Input Name, Input Value, Input
                    // Name, Input Value". When no signal has inputs, no header is added.
                    if (inputs_countMax > 0)
                    {
                        for (uint index_cols = 0; index_cols < inputs_countMax; index_cols++)
                        {
                            builder_signal.Insert(0, string.Format("{0}{1}{0}{2}", _separator, _colInputName, _colInputValue));
                        }
                        builder_signal.Insert(0, string.Format("{0}{1}{2}", _colStrategy, _separator, _colSignal));
                    }

                    if (builder_signal.Length > 0)
                    {
                        // `Trim` drops the leading "\r\n" that is left when no header was
                        // inserted.
                        SimplesNET.ClipboardUtils.SetTextToClipboard(builder_signal.ToString().Trim());
                    }

                    break;

                default:
                    return;
            }
        }
        /// <summary>
        /// The overloads ignore `cmdID` and `_data` and run the same `Do()`.
        /// </summary>
        public override void DoCmdID(int cmdID) { Do(); }
        public override void Do(object _data) { Do(); }
        public override void DoCmdID(int cmdID, object _data) { Do(_data); }

        /// <summary>
        /// Starts from the base authorization check. For paste and apply, it also requires
        /// clipboard text and that the current mode is not the one tested by `IsCurrentModeATorRT`,
        /// and then it checks the clipboard layout against the tree selection.
        /// </summary>
        protected override bool UpdateStateEnabled()
        {
            bool res = base.UpdateStateEnabled();
            if (res)
            {
                switch (id)
                {
                    case UICommandID.PasteAllCSV:
                    case UICommandID.PasteCSV:
                    case UICommandID.ApplyAllCSV:
                    case UICommandID.ApplyCSV:
                        res = !m_environment.IsCurrentModeATorRT && SimplesNET.ClipboardUtils.ContainsText();
                        break;
                    default:
                        break;
                }
            }

            // Reads the selection the same way `Do` does. A failure leaves it empty, which
            // disables all six commands.
            if (res)
            {
                Aga.Controls.Tree.TreeNodeAdv[] _selNodes = new Aga.Controls.Tree.TreeNodeAdv[] { };
                try
                {
                    _selNodes = UIEnvironment.TreeWindow.Tree.GetFlatMap(UIEnvironment.TreeWindow.Tree.SelectedNodes.ToArray()).ToArray();
                }
                catch (Exception)
                {
                }

                switch (id)
                {
                    case UICommandID.PasteAllCSV:
                    case UICommandID.PasteCSV:
                    case UICommandID.ApplyAllCSV:
                    case UICommandID.ApplyCSV:
                        // This is a lighter test than the one in `Do`. It needs at least two
                        // lines, more than one tab-separated header cell, and only the Instrument
                        // or Signal column, not the full column set.
                        var clipbText = SimplesNET.ClipboardUtils.GetText().Split('\n');
                        res = clipbText.Length > 1;
                        if (res)
                        {
                            var firstLine = clipbText[0].Trim(new char[] { '\r', ' ' }).Split(_separator);

                            res = firstLine.Length > 1;

                            if (res)
                            {
                                // Instrument text needs a selected symbol-list node, and signal
                                // text is tried only when that fails and needs a selected
                                // signal-list node. A header with both columns but only a signal
                                // list selected is therefore offered as signals.
                                bool isInsrument = firstLine.Any(col => GetTrueName(col).Equals(GetTrueName(_colInstrument)))
                                    && _selNodes.Any(n => {
                                        DormeMex.views.PortfolioNode pn = n.Tag as DormeMex.views.PortfolioNode;

                                        return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.SymbolList;
                                    });

                                if (!isInsrument)
                                {
                                    var isSignal = firstLine.Any(col => GetTrueName(col).Equals(GetTrueName(_colSignal)));
                                    if (isSignal)
                                    {
                                        isSignal = _selNodes.Any(n =>
                                        {
                                            DormeMex.views.PortfolioNode pn = n.Tag as DormeMex.views.PortfolioNode;

                                            return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.SignalList;
                                        });
                                    }
                                    else
                                    {
                                        isSignal = false;
                                    }
                                    res = isSignal;
                                }
                                else
                                {
                                    res = isInsrument;
                                }
                            }
                        }
                        break;

                    // The copy commands are enabled when at least one node of the matching type is
                    // selected. `Do` then filters further by node class, owning strategy and chart
                    // type.
                    case UICommandID.CopyCSVInstruments:
                        res = _selNodes.Any(n =>
                        {
                            DormeMex.views.PortfolioNode pn = n.Tag as DormeMex.views.PortfolioNode;

                            return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.TrSymbol;
                        });
                        break;

                    case UICommandID.CopyCSVSignals:
                        res = _selNodes.Any(n =>
                        {
                            DormeMex.views.PortfolioNode pn = n.Tag as DormeMex.views.PortfolioNode;

                            return pn != null && pn.ModelNodeType == DormeMex.views.PortfolioNode.ModelType.Signal;
                        });
                        break;

                    default:
                        break;
                }
            }

            return res;
        }
    }
}
