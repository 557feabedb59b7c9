// Stands in for the trading engine host the portfolio back end drives: backtest, optimization,
// real-time backtest and auto-trading runs, their reports, the data feeds and symbol dictionary,
// the BT cache and the data-server mode. Runs compute nothing; they switch state and notify.
using System;
using System.Collections.Generic;
using System.Linq;

namespace TradingEngine
{
    public enum RunKind { BackTest, Optimization, RealTime, AutoTrading }

    public enum ReportKind { Performance, Optimization, WFO }

    /// <summary>Data-server modes: offline, live for backtests only, live with real-time backfill.</summary>
    public enum ServerMode { Offline, BTLive, RTLive }

    public class SymbolRecord
    {
        public string Name, DataFeed, Exchange, Session;
        public int Category;
    }

    public class ChartType
    {
        public int Id;
        public string Name, Guid;
    }

    public class Engine
    {
        public const string DefaultFeed = "Local", DefaultSession = "Regular";

        public readonly List<SymbolRecord> Symbols = new List<SymbolRecord>();
        public readonly Dictionary<ReportKind, string> Reports = new Dictionary<ReportKind, string>();
        /// <summary>No custom resolution plug-ins are installed here: only the regular chart type.</summary>
        public readonly ChartType[] ChartTypes = { new ChartType { Id = 0, Name = "Regular", Guid = "" } };
        public readonly string[] Brokers = { "Paper trader" };

        public RunKind? Running { get; private set; }
        public bool UseCache { get; set; }
        public DateTime? CacheTime { get; private set; }

        public event Action<RunKind> Started;
        public event Action<RunKind> Stopped;
        public event Action<ReportKind, string> ReportShown;
        public event Action<string> FormatSymbolRequested;

        ServerMode serverMode = ServerMode.BTLive;

        /// <summary>The mode cannot change while a real-time or auto-trading run is on.</summary>
        public ServerMode ServerMode
        {
            get { return serverMode; }
            set { if (Running == null) serverMode = value; }
        }

        public IEnumerable<string> DataFeeds { get { return new[] { DefaultFeed }.Union(Symbols.Select(s => s.DataFeed)); } }
        public IEnumerable<string> Exchanges { get { return Symbols.Select(s => s.Exchange).Where(e => !string.IsNullOrEmpty(e)).Distinct(); } }
        public IEnumerable<string> Sessions { get { return new[] { DefaultSession }.Union(Symbols.Select(s => s.Session).Where(s => !string.IsNullOrEmpty(s))); } }

        public SymbolRecord FindSymbol(string name, string feed)
        {
            return Symbols.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase)
                && (string.IsNullOrEmpty(feed) || string.Equals(s.DataFeed, feed, StringComparison.OrdinalIgnoreCase)));
        }

        public SymbolRecord AddSymbol(string name, string feed, string exchange, int category)
        {
            var record = new SymbolRecord { Name = name, DataFeed = string.IsNullOrEmpty(feed) ? DefaultFeed : feed, Exchange = exchange ?? "", Category = category, Session = DefaultSession };
            Symbols.Add(record);
            return record;
        }

        /// <summary>
        /// Backtests and optimizations start, leave their reports and stop at once; real-time and
        /// auto-trading runs stay on until Stop.
        /// </summary>
        public void Run(RunKind kind, string summary)
        {
            if (Running != null)
                throw new InvalidOperationException("A real-time run is active.");
            if (kind == RunKind.RealTime || kind == RunKind.AutoTrading)
            {
                Running = kind;
                Started?.Invoke(kind);
                return;
            }
            Started?.Invoke(kind);
            if (kind == RunKind.BackTest)
            {
                Reports[ReportKind.Performance] = summary;
                if (UseCache)
                    CacheTime = DateTime.Now;
            }
            else
            {
                Reports[ReportKind.Optimization] = summary;
                Reports[ReportKind.WFO] = summary;
            }
            Stopped?.Invoke(kind);
        }

        public void Stop()
        {
            if (Running == null)
                return;
            var kind = Running.Value;
            Running = null;
            Reports[ReportKind.Performance] = kind + " run finished";
            Stopped?.Invoke(kind);
        }

        public bool ShowReport(ReportKind kind)
        {
            string text;
            if (!Reports.TryGetValue(kind, out text))
                return false;
            ReportShown?.Invoke(kind, text);
            return true;
        }

        public void ClearCache() { CacheTime = null; }

        public void ShowFormatSymbolDialog(string symbol) { FormatSymbolRequested?.Invoke(symbol); }
    }
}
