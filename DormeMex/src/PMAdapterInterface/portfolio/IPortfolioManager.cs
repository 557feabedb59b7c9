using System;
using System.Collections.Generic;
using PMAdapterInterface.commands;

namespace PMAdapterInterface.portfolio
{
    public interface IPortfolioManager
    {
        /// <summary>Never empty: the portfolio keeps at least one strategy.</summary>
        IPortfolioStrategies Strategies { get; }
        IPortfolioProperties PortfolioProperties { get; }
        /// <summary>The data range settings every symbol is loaded with.</summary>
        ISymbolsProperties SymbolsCommonSettings { get; }
        IDefaultSymbolInfo DefaultSymbolInfo { get; }
        IPortfolioCommands Commands { get; }
        IResolutionPlugins ResolutionPlugins { get; }
        /// <summary>The real-time or auto-trading run, null outside one.</summary>
        IPortfolioAT ATRT { get; }
        DataServerMode ServerMode { get; set; }
        bool IsAutorized { get; }
        IEnumerable<string> DataFeeds { get; }
        IEnumerable<string> Exchanges { get; }
        IEnumerable<string> Sessions { get; }
        /// <summary>The symbol dictionary.</summary>
        IEnumerable<Instrument> Symbols { get; }

        /// <summary>Starts a new portfolio: one empty strategy, default settings.</summary>
        void Reset();
        void Deserialize(byte[] data);
        void UpdateDefaultSymbolInfo(Instrument symbol);
        /// <summary>Completes symbol from the dictionary entry with its name and data feed.</summary>
        bool FindAnyPartialSymbol(ESymbolAttributeType attribute, ref Instrument symbol);
        /// <summary>
        /// Completes symbol from the dictionary entry named name ("name" or "name;exchange;category")
        /// on dataFeed, adding the entry when there is none. False for an empty name.
        /// </summary>
        bool GetOrAddSymbol(string name, string dataFeed, ref Instrument symbol);
        void Check_session_type(ref Instrument symbol);
        void Show_format_symbol_dialog(Instrument symbol, ESelectSymbolStartPage page);
        bool BTCacheExist(ref DateTime time);
        void ClearBTCache();
    }

    public interface IPortfolioStrategies : IEnumerable<IPortfolioStrategy>
    {
        int Count { get; }
        IPortfolioStrategy this[int index] { get; }
        /// <summary>An empty or taken name is replaced by a free "Strategy N".</summary>
        IPortfolioStrategy AddStrategy(string name);
        IPortfolioStrategy InsertStrategy(int index, string name);
        /// <summary>Inserts a copy of strategy index right after it.</summary>
        IPortfolioStrategy Clone(int index);
        /// <summary>Removes the strategies at the given indexes (as they are before the call); the last one is kept.</summary>
        void Remove(int[] indexes);
        void Move(int from, int to);
    }

    public interface IPortfolioStrategyData
    {
        ISymbolsGrid Grid { get; }
    }

    public interface IPortfolioStrategy : IPortfolioStrategyData
    {
        string Name { get; set; }
        bool Enabled { get; set; }
        IStrategyProperties Properties { get; }
        ISignals Signals { get; }
    }

    public interface IStrategyProperties
    {
        string Broker { get; set; }
        string[] Brokers { get; }
    }

    public interface IGridCells<T>
    {
        T this[GridRC rc] { get; }
        T this[int row, int column] { get; }
    }

    public interface ISymbolsGridStrings : IGridCells<string>
    {
    }

    public interface ISymbolsGridSymbols : IGridCells<Instrument>
    {
        /// <summary>Setting a cell past the last row adds rows up to it.</summary>
        new Instrument this[GridRC rc] { get; set; }
        new Instrument this[int row, int column] { get; set; }
    }

    /// <summary>
    /// Rows of instruments: column 0 the tradeable one, columns 1.. informational. The last row is
    /// always empty, ready for a new instrument.
    /// </summary>
    public interface ISymbolsGrid
    {
        int RowCount { get; }
        int ColumnCount { get; }
        ISymbolsGridStrings Strings { get; }
        ISymbolsGridSymbols Symbols { get; }
        IGridCells<SymbolAttributes> Attributes { get; }
        void InsertSymbolRow(int row);
        /// <summary>The last (empty) row cannot be deleted.</summary>
        void DeleteSymbolRow(int row);
        void MoveSymbolRow(int from, int to);
        void ClearSymbolRows();
    }

    public struct SymbolAttributes
    {
        /// <summary>Empty, or found in the symbol dictionary.</summary>
        public bool Valid { get; private set; }
        /// <summary>The symbol cannot be loaded with the current data range settings.</summary>
        public bool IncompatibleDataRange { get; private set; }
        public bool Error { get; private set; }

        public SymbolAttributes(bool valid, bool incompatibleDataRange, bool error) : this()
        {
            Valid = valid;
            IncompatibleDataRange = incompatibleDataRange;
            Error = error;
        }
    }

    public interface ISignals : IEnumerable<ISignal>
    {
        int Count { get; }
        ISignal this[int index] { get; }
        ISignal Add(string name, IEnumerable<KeyValuePair<string, string>> inputs);
        void Remove(int index);
        void Move(int from, int to);
    }

    public interface ISignal
    {
        string Name { get; }
        /// <summary>Refused with InvalidOperationException during a real-time or auto-trading run.</summary>
        bool Enabled { get; set; }
        uint InputsCount { get; }
        string InputName(uint index);
        string InputValue(uint index);
        void SetInputValue(uint index, string value);
    }

    public interface IDefaultSymbolInfo
    {
        /// <summary>The instrument new symbols start from: data feed, resolution and the rest.</summary>
        Instrument Defaults { get; }
    }

    public struct ChartTypeInfo
    {
        public int Id;
        public string Name;
        public string Guid;
        public string PluginInfo;

        public bool IsEmpty { get { return Name == null; } }
    }

    public interface IResolutionPlugins
    {
        ChartTypeInfo[] ChartTypes { get; }
        string GetNativeFormatParameters(object parameters);
    }

    public enum ESymbolAttributeType { SymbolActiveID }

    public enum ESelectSymbolStartPage { FormatSymbolsTab }

    public enum DataServerMode { Place_Holder, BT_Live, RT_Live }

    public delegate void StrategiesATChanged(IStrategyAT[] items, int[] indexes);

    public interface IStrategiesAT : IEnumerable<IStrategyAT>
    {
        event StrategiesATChanged Changed;
    }

    /// <summary>A strategy of a real-time run, or one of its instances (one per tradeable symbol).</summary>
    public interface IStrategyAT
    {
        string Name { get; }
        double NetProfit { get; }
        double OpenPL { get; }
        IStrategiesAT Strategies { get; }
    }

    public interface IPortfolioAT : IEnumerable<IStrategyAT>
    {
        double InitialCapital { get; }
    }
}
