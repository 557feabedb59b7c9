/*
 * Builds and serves a grid editor of instrument rows for a portfolio's strategies. The constructor
 * reads the portfolio manager reached through the passed editor's UIEnviroment. It copies the
 * option lists from there and turns each strategy's symbol grid into rows of InstrumentInfo, one
 * per grid row and holding one InstrumentHelperInfo per grid column. The Get* lookup methods
 * supply combo-box suggestions: they narrow the known symbols by the fields a row already has, and
 * fall back to the plain option lists when nothing matches. GetColumns describes the grid's
 * columns as indexed binding paths into each row. The GetActual* helpers let a cell inherit a
 * value from the row above. Rows receive a back-reference to this editor through the
 * collection-changed handler. Dispose unhooks every handler and nulls the shared state, so no
 * other member may be used after it.
 */
using DormeMex.Interfaces;
using PMAdapterInterface.portfolio;
using SimplesNET;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace DormeMex.ViewModel.InstrumentsEditor
{
   /// <summary>
   /// Editor over InstrumentInfo rows; Items and Instruments expose the same collection, so a
   /// change through either one reaches the same rows and the same collection-changed handler.
   /// </summary>
   public class InstrumentsEditorVM : Notify, IEditor<InstrumentInfo>
   {
      #region Public Properties  

      /// <summary>
      /// Assigned only at the end of the constructor and cleared in Dispose, so anything that reads
      /// StrategiesContext before or after those points sees null.
      /// </summary>
      public PortfolioEditorVM PEditor { get; private set; }

      /// <summary>
      /// Yields null whenever PEditor is null instead of throwing.
      /// </summary>
      public StrategiesEditor.StrategiesEditorVM StrategiesContext => PEditor != null ? PEditor.StrategiesEditor : null;

      public ObservableCollection<InstrumentInfo> Instruments { get; private set; }

      public ObservableCollection<InstrumentInfo> Items { get => Instruments; }

      /// <summary>
      /// Recomputed on every read from the live strategies collection, with an empty array when
      /// there is no context; Strategies_CollectionChanged raises the change notification so bound
      /// combo boxes re-read it.
      /// </summary>
      public IEnumerable<string> Strategies => StrategiesContext == null ? new string[0] : StrategiesContext.Strategies.Select(s => s.Name);

      public string[] DataSources
      {
         get { return _dataSources; }
         // The setters notify bindings, but the constructor writes the backing fields directly, so
         // loading the lists there raises no property-changed events.
         set { _dataSources = value; OnPropertyChanged(() => DataSources); }
      }

      public string[] Exchanges
      {
         get { return _exchanges; }
         set { _exchanges = value; OnPropertyChanged(() => Exchanges); }
      }

      public string[] Sessions
      {
         get { return _sessions; }
         set { _sessions = value; OnPropertyChanged(() => Sessions); }
      }

      public string[] Categories
      {
         get { return _categories; }
         set { _categories = value; OnPropertyChanged(() => Categories); }
      }

      public string[] Resolutions
      {
         get { return _resolutions; }
         set { _resolutions = value; OnPropertyChanged(() => Resolutions); }
      }

      public string[] ChartTypes
      {
         get { return _chartTypes; }
         set { _chartTypes = value; OnPropertyChanged(() => ChartTypes); }
      }

      /// <summary>
      /// The constructor fills this sorted by Name; GetInstruments, GetDataSources, GetExchanges
      /// and GetCategories filter it to build their suggestions.
      /// </summary>
      public Instrument[] AllSymbols
      {
         get { return _allSymbols; }
         set { _allSymbols = value; OnPropertyChanged(() => AllSymbols); }
      }

      public string[] QuoteFields
      {
         get { return _quoteFields; }
         set { _quoteFields = value; OnPropertyChanged(() => QuoteFields); }
      }

      public string[] BuildVolumes
      {
         get { return _buildVolumes; }
         set { _buildVolumes = value; OnPropertyChanged(() => BuildVolumes); }
      }

      /// <summary>
      /// Raised by CheckChangeCountActiveInstruments so that a listener can rebuild the grid's
      /// columns from GetColumns.
      /// </summary>
      public event Helper.GridColumnInfoEventHandler GridColumnInfoEvent;

      #endregion
      #region Private Vars  

      /// <summary>
      /// This initial list is replaced in the constructor by the portfolio manager's data feeds,
      /// sorted.
      /// </summary>
      private string[] _dataSources = new string[] { "LMAX", "CQG", "Poloniex" };
      private string[] _exchanges = new string[0];
      private string[] _sessions = new string[0];
      /// <summary>
      /// Categories are sorted by resource name, while resolutions, quote fields and build volumes
      /// below keep the order the resource utilities give.
      /// </summary>
      private string[] _categories = PowerLanguage.ResourceUtils.ActualCategories.Select(c => c.ToResourceName()).OrderBy(o => o).ToArray();
      private string[] _resolutions = PowerLanguage.ResourceUtils.ActualResolutions.Select(c => c.ToResourceName()).ToArray();
      private string[] _chartTypes = new string[0];
      private Instrument[] _allSymbols = new Instrument[0];
      private string[] _quoteFields = PowerLanguage.ResourceUtils.AllRequestQuoteFields.Select(c => c.ToResourceName()).ToArray();
      private string[] _buildVolumes = PowerLanguage.ResourceUtils.AllBuildVolumeOns.Select(c => c.ToResourceName()).ToArray();
      /// <summary>
      /// Loaded in the constructor, exposed through CRManager and dropped in Dispose.
      /// </summary>
      private CustomResolutionsManager.Manager _crManager;
      /// <summary>
      /// Chart type plugins from the portfolio manager; ChartTypes holds their names and
      /// GetChartTypeInfo looks entries up in this array.
      /// </summary>
      private ChartTypeInfo[] _plugins;

      #endregion
      #region Constructors    

      /// <summary>
      /// pEditor must not be null, and its UIEnviroment.PortfolioManager and StrategiesEditor are
      /// dereferenced here. Any missing link throws before the editor is usable.
      /// </summary>
      public InstrumentsEditorVM(PortfolioEditorVM pEditor)
      {
         _crManager = new CustomResolutionsManager.Manager();
         _crManager.LoadAll();
         Instruments = new ObservableCollection<InstrumentInfo>();
         _dataSources = pEditor.UIEnviroment.PortfolioManager.DataFeeds.OrderBy(o => o).ToArray();
         _exchanges = pEditor.UIEnviroment.PortfolioManager.Exchanges.OrderBy(o => o).ToArray();
         _sessions = pEditor.UIEnviroment.PortfolioManager.Sessions.OrderBy(o => o).ToArray();
         _allSymbols = pEditor.UIEnviroment.PortfolioManager.Symbols.OrderBy(o => o.Name).ToArray();
         _plugins = pEditor.UIEnviroment.PortfolioManager.ResolutionPlugins.ChartTypes;
         _chartTypes = _plugins.Select(s => s.Name).ToArray();
         // Produces rows in strategy order, then grid-row order. For example, a strategy with
         // RowCount 3 and ColumnCount 2 adds three rows with the same StrategyName, each holding
         // two slots.
         for (int i = 0; i < pEditor.UIEnviroment.PortfolioManager.Strategies.Count; i++)
         {
            var strategy = pEditor.UIEnviroment.PortfolioManager.Strategies[i];
            for (int row = 0; row < strategy.Grid.RowCount; row++)
            {
               List<InstrumentHelperInfo> list = new List<InstrumentHelperInfo>();
               // Every row gets exactly ColumnCount slots, so a slot's index stays equal to its
               // grid column. For example, cells [A, empty, B] give [info, null, info].
               for (int col = 0; col < strategy.Grid.ColumnCount; col++)
               {
                  InstrumentHelperInfo iInfo = null;
                  var instrument = strategy.Grid.Symbols[row, col];
                  // Empty cells get no helper; their text values are converted to resource names
                  // where an enum has one, and otherwise to the value itself.
                  if (!instrument.Empty)
                  {
                     iInfo = new InstrumentHelperInfo()
                     {
                        Instrument = instrument.Name,
                        Category = instrument.Category.ToResourceNameOrValue(),
                        ChartType = instrument.PluginName(),
                        ResolutionParams = instrument.PluginParams,
                        DataSource = instrument.DataFeed,
                        Exchange = instrument.Exchange,
                        ResolutionType = instrument.Resolution.Type.ToResourceNameOrValue(),
                        ResolutionSize = instrument.Resolution.Size.ToString(),
                        QuoteField = instrument.QuoteField.ToResourceNameOrValue(),
                        Session = instrument.SessionName,
                        BuildVolume = instrument.BVO.ToResourceNameOrValue()
                     };
                  }
                  // A null is added for an empty cell as well, which keeps the later slots at
                  // their positions.
                  list.Add(iInfo);
               }
               // The slot array goes to the row's constructor; the strategy name is set afterwards
               // through the initializer.
               Instruments.Add(new InstrumentInfo(list.ToArray())
               {
                  StrategyName = strategy.Name,
               });
            }
         }
         // Rows added by the loop above happened before this subscription. The next line therefore
         // replays all of them as one Add, so each row still gets its editor back-reference and
         // property handler.
         Instruments.CollectionChanged += Instruments_CollectionChanged;
         Instruments_CollectionChanged(Instruments, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, Instruments));
         // PEditor must be set before subscribing below, because StrategiesContext reads it; that
         // context and its Strategies collection must exist at this point.
         PEditor = pEditor;
         StrategiesContext.Strategies.CollectionChanged += Strategies_CollectionChanged;
      }

      #endregion
      #region Public Methods  

      /// <summary>
      /// Matches names ignoring case and returns null when none match; SingleOrDefault throws if
      /// two plugins share a name under that comparison.
      /// </summary>
      public ChartTypeInfo GetChartTypeInfo(string name)
      {
         return _plugins.SingleOrDefault(p => string.Equals(p.Name, name, StringComparison.InvariantCultureIgnoreCase));
      }

      public CustomResolutionsManager.Manager CRManager
      {
         get { return _crManager; }
      }

      /// <summary>
      /// Searches the current strategy names only; every option-list search here goes through the
      /// same WhereContains call with isOrder set to true.
      /// </summary>
      public IEnumerable<string> GetStrategies(string findValue,
         StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return Strategies.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      /// <summary>
      /// Filters are exact matches under filtersStringComparison, and a blank filter is skipped.
      /// The search text is matched with Contains under findStringComparison and findContainsType.
      /// For example, feed "X" plus search "ES" yields the names on feed X that contain "ES". The
      /// result is a lazy query and is capped at takeCount, 50 by default.
      /// </summary>
      public IEnumerable<string> GetInstruments(string findInstrument, string filterDataFeed, string filterExchange,
         string filterCategory, int takeCount = 50,
         StringComparison findStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringComparison filtersStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType findContainsType = StringUtils.EStringContainsType.None,
         bool isFindAnySymbols = true)
      {
         if (AllSymbols != null)
         {
            // Each filter runs only while ret is still true, so one failed test skips the
            // remaining comparisons for that symbol.
            var list = AllSymbols.Where(s =>
            {
               bool ret = true;
               if (!string.IsNullOrWhiteSpace(filterDataFeed))
               {
                  ret = string.Equals(s.DataFeed, filterDataFeed, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterExchange))
               {
                  ret = string.Equals(s.Exchange, filterExchange, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterCategory))
               {
                  ret = string.Equals(s.Category.ToResourceNameOrValue(), filterCategory, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(findInstrument))
               {
                  ret = s.Name.Contains(findInstrument, findStringComparison, findContainsType);
               }
               return ret;
            }).Select(s => s.Name);
            // When the filters rule everything out, this retries using the search text alone and
            // ignores the feed, exchange and category filters; a blank search text gets no retry.
            if (isFindAnySymbols && !list.Any() && !string.IsNullOrWhiteSpace(findInstrument))
            {
               list = AllSymbols.Where(s =>
               {
                  return s.Name.Contains(findInstrument, findStringComparison, findContainsType);
               }).Select(s => s.Name);
            }
            // Names are de-duplicated only in this mode; otherwise a symbol listed under several
            // feeds or exchanges can appear more than once.
            if (isFindAnySymbols)
            {
               return list.Distinct().Take(takeCount);
            }
            else
            {
               return list.Take(takeCount);
            }
         }
         else return new string[0];
      }

      /// <summary>
      /// Suggests data feeds for a row, narrowed by the instrument, exchange and category it
      /// already has. Unlike GetInstruments, the result has no count cap. When isFindRealSymbols is
      /// false, the symbol list is skipped and the full DataSources list is searched instead.
      /// </summary>
      public IEnumerable<string> GetDataSources(string findDataSource, string filterInstrument, string filterExchange,
         string filterCategory, 
         StringComparison findStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringComparison filtersStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType findContainsType = StringUtils.EStringContainsType.None,
         bool isFindRealSymbols = true)
      {
         if (AllSymbols != null && isFindRealSymbols)
         {
            var list = AllSymbols.Where(s =>
            {
               bool ret = true;
               if (!string.IsNullOrWhiteSpace(filterInstrument))
               {
                  ret = string.Equals(s.Name, filterInstrument, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterExchange))
               {
                  ret = string.Equals(s.Exchange, filterExchange, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterCategory))
               {
                  ret = string.Equals(s.Category.ToResourceNameOrValue(), filterCategory, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(findDataSource))
               {
                  ret = s.DataFeed.Contains(findDataSource, findStringComparison, findContainsType);
               }
               return ret;
            }).Select(s => s.DataFeed).Distinct();
            // Any enumerates the query once here, and the caller enumerates the returned query
            // again.
            if (!list.Any())
            {
               // Falls back to the whole data-source list when no real symbol matches the given
               // combination.
               list = DataSources.WhereContains(findDataSource, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
            }
            return list;
         }
         else
         {
            return DataSources.WhereContains(findDataSource, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
         }
      }

      /// <summary>
      /// Same filtering scheme as GetDataSources, applied to exchanges. takeCount caps only the
      /// list derived from symbols; the fallback list from Exchanges is returned without a cap.
      /// </summary>
      public IEnumerable<string> GetExchanges(string findExchange, string filterInstrument, string filterDataSource,
         string filterCategory, int takeCount = 50,
         StringComparison findStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringComparison filtersStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType findContainsType = StringUtils.EStringContainsType.None,
         bool isFindRealSymbols = true)
      {
         if (_allSymbols != null && isFindRealSymbols)
         {
            var list = _allSymbols.Where(s =>
            {
               bool ret = true;
               if (!string.IsNullOrWhiteSpace(filterInstrument))
               {
                  ret = string.Equals(s.Name, filterInstrument, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterDataSource))
               {
                  ret = string.Equals(s.DataFeed, filterDataSource, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterCategory))
               {
                  ret = string.Equals(s.Category.ToResourceNameOrValue(), filterCategory, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(findExchange))
               {
                  ret = s.Exchange.Contains(findExchange, findStringComparison, findContainsType);
               }
               return ret;
            }).Select(s => s.Exchange).Distinct().Take(takeCount);
            if (!list.Any())
            {
               list = Exchanges.WhereContains(findExchange, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
            }
            return list;
         }
         else
         {
            return Exchanges.WhereContains(findExchange, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
         }
      }

      /// <summary>
      /// The symbol's category is compared by resource name, so filter and search values must be in
      /// the same resource-name form that Categories holds.
      /// </summary>
      public IEnumerable<string> GetCategories(string findCategory, string filterInstrument, string filterExchange,
         string filterDataSource,
         StringComparison findStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringComparison filtersStringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType findContainsType = StringUtils.EStringContainsType.None,
         bool isFindRealSymbols = true)
      {
         if (_allSymbols != null && isFindRealSymbols)
         {
            var list = _allSymbols.Where(s =>
            {
               bool ret = true;
               if (!string.IsNullOrWhiteSpace(filterInstrument))
               {
                  ret = string.Equals(s.Name, filterInstrument, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterDataSource))
               {
                  ret = string.Equals(s.DataFeed, filterDataSource, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(filterExchange))
               {
                  ret = string.Equals(s.Exchange, filterExchange, filtersStringComparison);
               }
               if (ret && !string.IsNullOrWhiteSpace(findCategory))
               {
                  ret = s.Category.ToResourceNameOrValue().Contains(findCategory, findStringComparison, findContainsType);
               }
               return ret;
            }).Select(s =>
            {
               return s.Category.ToResourceNameOrValue();
            }).Distinct();
            if (!list.Any())
            {
               list = Categories.WhereContains(findCategory, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
            }
            return list;
         }
         else
         {
            return Categories.WhereContains(findCategory, isOrder: true, stringComparison: findStringComparison, containsType: findContainsType);
         }
      }

      /// <summary>
      /// Searches the fixed resolution-type names; like the chart type, quote field, session and
      /// build volume searches below, it does not consult the symbol list.
      /// </summary>
      public IEnumerable<string> GetResolutions(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return Resolutions.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      public IEnumerable<string> GetChartTypes(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return ChartTypes.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      public IEnumerable<string> GetQuoteFields(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return QuoteFields.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      public IEnumerable<string> GetSessions(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return Sessions.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      public IEnumerable<string> GetBuildVolumes(string findValue, StringComparison stringComparison = StringComparison.InvariantCultureIgnoreCase,
         StringUtils.EStringContainsType containsType = StringUtils.EStringContainsType.None)
      {
         return BuildVolumes.WhereContains(findValue, isOrder: true, stringComparison: stringComparison, containsType: containsType);
      }

      /// <summary>
      /// Does nothing when no listener is attached.
      /// </summary>
      public void CheckChangeCountActiveInstruments()
      {
         GridColumnInfoEvent?.Invoke();
      }

      /// <summary>
      /// Column 0 edits the strategy name, and each instrument slot then adds eleven columns. The
      /// slot count is the largest CountActiveInstruments over all rows, plus one spare slot unless
      /// it already equals MaxInstruments. For example, a maximum of 2 active slots gives 3 slots
      /// and 34 columns numbered 0 to 33; with no rows, one slot gives 12 columns.
      /// </summary>
      public Helper.GridColumnInfo<InstrumentInfo>[] GetColumns()
      {
         List<Helper.GridColumnInfo<InstrumentInfo>> list = new List<Helper.GridColumnInfo<InstrumentInfo>>();
         list.Add(new Helper.GridColumnInfo<InstrumentInfo>(0, Strings.ResourceStr.StrategyName, nameof(InstrumentInfo.StrategyName), nameof(Strategies), 
            Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
         int actualCount = Instruments.Any() ? Instruments.Max(m => m.CountActiveInstruments) : 0;
         // The spare slot gives the user an empty instrument to fill in; it is not added once
         // MaxInstruments slots are in use.
         if (actualCount < InstrumentInfo.MaxInstruments)
         {
            actualCount++;
         }
         int count = 0;
         for (int i = 0; i < actualCount; i++)
         {
            // Headers after the first slot get the slot number, such as "Instrument 2".
            // "[i].Instrument" binds the value at slot i, and "[i].Instruments" names the per-slot
            // options source. Only the instrument column is marked with Warning importance; the
            // others use Error.
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.Instrument} {i+1}" : Strings.ResourceStr.Instrument,
               string.Format("[{0}].Instrument", i), string.Format("[{0}].Instruments", i), 
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Warning, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.DataSource} {i+1}" : Strings.ResourceStr.DataSource,
               string.Format("[{0}].DataSource", i), string.Format("[{0}].DataSources", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.Exchange} {i+1}" : Strings.ResourceStr.Exchange,
               string.Format("[{0}].Exchange", i), string.Format("[{0}].Exchanges", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.Category} {i+1}" : Strings.ResourceStr.Category,
               string.Format("[{0}].Category", i), string.Format("[{0}].Categories", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.ChartType} {i+1}" : Strings.ResourceStr.ChartType,
               string.Format("[{0}].ChartType", i), string.Format("[{0}].ChartTypes", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.ResolutionType} {i+1}" : Strings.ResourceStr.ResolutionType,
               string.Format("[{0}].ResolutionType", i), string.Format("[{0}].Resolutions", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            // Resolution size has no options path and is edited as an integer.
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.ResolutionSize} {i+1}" : Strings.ResourceStr.ResolutionSize,
               string.Format("[{0}].ResolutionSize", i), string.Empty,
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.Integer, Instruments));
            // The options path here is the slot itself, "[i]", which the custom-resolution editor
            // receives.
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.ResolutionParams} {i+1}" : Strings.ResourceStr.ResolutionParams,
               string.Format("[{0}].ResolutionParams", i), string.Format("[{0}]", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.CustomResolution, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.QuoteField} {i+1}" : Strings.ResourceStr.QuoteField,
               string.Format("[{0}].QuoteField", i), string.Format("[{0}].QuoteFields", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.Sessions} {i+1}" : Strings.ResourceStr.Sessions,
               string.Format("[{0}].Session", i), string.Format("[{0}].Sessions", i),
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
            list.Add(new Helper.GridColumnInfo<InstrumentInfo>(++count, i > 0 ? $"{Strings.ResourceStr.BuildVolume} {i+1}" : Strings.ResourceStr.BuildVolume,
               string.Format("[{0}].BuildVolume", i), string.Format("[{0}].BuildVolumes", i), 
               Helper.ETypeView.TextBlock, Helper.ETypeValidationImportance.Error, Helper.ETypeEdit.ComboBox, Instruments));
         }
         return list.ToArray();
      }

      /// <summary>
      /// Out-of-range rows are ignored; col is passed unchanged to the row's ChekAutoFill.
      /// </summary>
      public void EndEditValue(int row, int col)
      {
         if (Instruments.Count > row && row >= 0)
         {
            Instruments[row].ChekAutoFill(col);
         }
      }

      /// <summary>
      /// Uses the same bounds guard as EndEditValue, so a stale row index is ignored.
      /// </summary>
      public void OnHandleChanged(int row)
      {
         if (Instruments.Count > row && row >= 0)
         {
            Instruments[row].OnHandleChanged();
         }
      }

      /// <summary>
      /// An empty editor reports no errors; otherwise it reports an error as soon as any row
      /// reports one, with isCheckApply passed through.
      /// </summary>
      public bool GetHasErrors(bool isCheckApply)
      {
         return Instruments.Any(s => s.GetHasErrors(isCheckApply));
      }

      /// <summary>
      /// Names are compared with the default ordinal string.Equals. Rows named oldName are renamed
      /// when newName is not blank; otherwise they stay as they are and are only re-notified.
      /// Afterwards, every row named newName is re-notified, including the rows just renamed. For
      /// example, renaming "A" to "B" moves the A rows to B and then refreshes all B rows.
      /// </summary>
      public void ChangeStrategyName(string oldName, string newName)
      {
         if (!string.IsNullOrWhiteSpace(oldName))
         {
            // Copied to an array first, so renaming rows does not disturb the query being
            // enumerated.
            var list = Instruments.Where(i => string.Equals(i.StrategyName, oldName)).ToArray();
            if (list.Any())
            {
               if (!string.IsNullOrWhiteSpace(newName))
               {
                  list.ForEach(i => { i.StrategyName = newName; });
               }
               else
               {
                  list.ForEach(i => { i.OnHandleChanged(false); });
               }
            }
         }
         if (!string.IsNullOrWhiteSpace(newName))
         {
            Instruments.Where(i => string.Equals(i.StrategyName, newName)).ToArray().
               ForEach(i => { i.OnHandleChanged(false); });
         }
      }


      /// <summary>
      /// The id &gt; 0 test covers both a row that is missing (IndexOf gives -1) and the first row;
      /// both return an empty string.
      /// </summary>
      public string GetPreviousStrategyName(InstrumentInfo iInfo)
      {
         if (iInfo != null)
         {
            int id = Instruments.IndexOf(iInfo);
            if (id > 0)
            {
               return Instruments[id - 1].StrategyName;
            }
         }
         return string.Empty;
      }

      /// <summary>
      /// Reads the same slot (iInfoHelper.Index) of the row above. A blank value, the first row or
      /// an unknown row all yield the default quote field's resource name.
      /// </summary>
      public string GetActualQuoteField(InstrumentHelperInfo iInfoHelper)
      {
         string ret = "";
         if (iInfoHelper != null)
         {
            var id = Instruments.IndexOf(iInfoHelper.IInfo);
            if (id > 0)
            {
               ret = Instruments[id - 1][iInfoHelper.Index].QuoteField;
            }
         }
         if (string.IsNullOrWhiteSpace(ret))
         {
            ret = PowerLanguage.RequestQuoteField.Default.ToResourceNameOrValue();
         }
         return ret;
      }

      /// <summary>
      /// Unlike the quote field and build volume versions, this has no default and returns an empty
      /// string when there is nothing to inherit.
      /// </summary>
      public string GetActualSession(InstrumentHelperInfo iInfoHelper)
      {
         string ret = "";
         if (iInfoHelper != null)
         {
            var id = Instruments.IndexOf(iInfoHelper.IInfo);
            if (id > 0)
            {
               ret = Instruments[id - 1][iInfoHelper.Index].Session;
            }
         }
         return ret;
      }

      /// <summary>
      /// Inherits from the same slot of the row above and falls back to the default build-volume
      /// resource name.
      /// </summary>
      public string GetActualBuildVolume(InstrumentHelperInfo iInfoHelper)
      {
         string ret = "";
         if (iInfoHelper != null)
         {
            var id = Instruments.IndexOf(iInfoHelper.IInfo);
            if (id > 0)
            {
               ret = Instruments[id - 1][iInfoHelper.Index].BuildVolume;
            }
         }
         if (string.IsNullOrWhiteSpace(ret))
         {
            ret = PowerLanguage.BuildVolumeOn.DefaultBVO.ToResourceNameOrValue();
         }
         return ret;
      }

      #endregion
      #region Private Methods  

      /// <summary>
      /// Reacts only to Add and Remove; Replace, Move and Reset events pass through untouched. This
      /// is why Dispose unsubscribes and disposes the rows itself before clearing the collection.
      /// </summary>
      private void Instruments_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         if (e.Action == NotifyCollectionChangedAction.Remove || e.Action == NotifyCollectionChangedAction.Add)
         {
            if (e.OldItems != null && e.OldItems.Count > 0)
            {
               // Removed rows are owned by this editor: they are unhooked and then disposed.
               foreach (InstrumentInfo item in e.OldItems)
               {
                  item.PropertyChanged -= Instrument_PropertyChanged;
                  item.Dispose();
               }
            }
            if (e.NewItems != null && e.NewItems.Count > 0)
            {
               foreach (InstrumentInfo item in e.NewItems)
               {
                  // The back-reference is set before subscribing, so the row can reach the
                  // editor's lookups as soon as its events are observed.
                  item.SetInstrumentsEditor(this);
                  item.PropertyChanged += Instrument_PropertyChanged;
               }
            }
         }
      }

      private void Instrument_PropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         
      }

      private void Strategies_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Strategies is computed rather than stored, so a change to the underlying collection is
         // forwarded as a change of this property.
         OnPropertyChanged(() => Strategies);
      }

      #endregion
      #region Dispose  

      public void Dispose()
      {
         if (_crManager != null)
         {
            _crManager = null;
         }
         // Must run before PEditor is cleared below, because StrategiesContext reads PEditor.
         StrategiesContext.Strategies.CollectionChanged -= Strategies_CollectionChanged;
         // Unsubscribed first so that Clear does not reach the handler; each row is unhooked and
         // disposed explicitly in the loop.
         Instruments.CollectionChanged -= Instruments_CollectionChanged;
         foreach (var item in Instruments)
         {
            item.PropertyChanged -= Instrument_PropertyChanged;
            item.Dispose();
         }
         Instruments.Clear();
         // After this point Instruments is null, so the Get* methods, GetColumns and the row
         // helpers throw if called.
         Instruments = null;
         _dataSources = null;
         _exchanges = null;
         _sessions = null;
         _allSymbols = null;
         PEditor = null;
      }
      #endregion
   }
}
