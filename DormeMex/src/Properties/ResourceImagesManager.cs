/*
 * Hands out copies of embedded images sized for the current display DPI, choosing one of nine
 * resource variants per image. Each getter reads SimplesNET.DisplaySetting.DpiX on every call and
 * casts it to DPI. It looks that key up in the image's own static dictionary, and on a miss it
 * loads the matching Resources bitmap into that dictionary. A DPI value that none of the nine
 * cases names is served from the DPI._100_ variant, which is stored only under DPI._100_. Callers
 * receive a clone, while the cached originals are never removed by this class; TriangleDown also
 * makes one colour transparent before caching.
 */
namespace DormeMex.Properties
{
    using DPI = SimplesNET.DisplaySetting.DPI;
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Holds no instance state, because every cache and every getter is static. The empty
    /// constructor therefore yields an object with nothing to set up, and all real use goes through
    /// the static members. Each dictionary field pairs with exactly one getter, and no getter reads
    /// or writes another getter's dictionary. Changing how one image is resolved cannot disturb the
    /// others.
    /// </summary>
    internal class ResourceImagesManager
    {
        // Methods
        public ResourceImagesManager()
        {
        }

        /// <summary>
        /// Cache for AnchorIconPin, keyed by the DPI value the getter resolved and holding the
        /// Resources.AnchorIconPin bitmap picked for that key. Only the nine named keys are ever
        /// written, so it holds at most nine entries whatever DpiX reports.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _anchorIconPinDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Backs AnchorUnpin alone. A display that always reports DPI._200_ leaves it with a single
        /// entry, DPI._200_ mapped to Resources.AnchorUnpin200, which every later call reuses.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _anchorUnpinDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Per-DPI store for autotrade, holding the autotrade100 to autotrade350 resources. An
        /// unmatched DpiX adds at most the DPI._100_ entry and never an entry under the unmatched
        /// value itself.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _autotradeDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Holds the autotradestop variants for the autotradestop getter. It starts empty and is
        /// only ever added to, so once a bitmap is loaded for a key it stays cached.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _autotradestopDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Backing dictionary of BackTest_live, filled lazily with one entry per named DPI key
        /// actually seen at run time.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _backTest_liveDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Backing dictionary of BackTest_stop, with the same keys and lifetime as the
        /// BackTest_live cache but independent of it. Loading one of these images never loads the
        /// other.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _backTest_stopDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for the BackTest getter, separate from BackTest_live and BackTest_stop despite the
        /// shared prefix; it stores the BackTest100 to BackTest350 resources.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _backTestDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Lazily filled map from DPI key to the datarange_tab resource for that key, used only by
        /// datarange_tab.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _datarange_tabDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for Tab_InstrumentList. Its resources carry an underscore before the number
        /// (Tab_InstrumentList_100 and onward), unlike most of the families earlier in this class.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _tab_InstrumentListDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Per-DPI copies of the Tab_Tracker resources, written only inside the Tab_Tracker getter.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _tab_TrackerDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for Tab_PortfolioRTTrading, keyed like the others, with at most nine entries, one
        /// per named DPI case.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _tab_PortfolioRTTradingDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Holds the Tab_ForwardPerformanceGraph variants once loaded. The getter writes only when
        /// a key is absent, so an entry that is already present is never replaced.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _tab_ForwardPerformanceGraphDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for Tab_FPG_GraphProperties, filled on the first request for each DPI key.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _tab_FPG_GraphPropertiesDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for Load. The originals stay here while every caller works on its own clone.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _loadDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for New, keyed by DPI. Calls made at DPI._100_ and later at DPI._300_ leave two
        /// entries here, New100 and New300.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _newDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Stores the Optimize variants. It is separate from the ViewOptimize cache further down,
        /// which holds a different resource family.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _optimizeDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for properties_tab, holding one lazily loaded bitmap per DPI key encountered.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _properties_tabDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Per-DPI cache behind Save, holding the Save100 to Save350 resources as they are first
        /// requested.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _saveDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for signal (singular); the plural signals getter keeps its own dictionary on the
        /// next line.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _signalDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for signals, holding signals100 to signals350 as they are first needed.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _signalsDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Per-DPI store for symbollist.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _symbollistDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Per-DPI store for symbolother, sharing no entries with the symbollist cache.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _symbolotherDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for ViewBackTest, kept apart from the BackTest cache even though both concern
        /// back-test images.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _viewBackTestDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for ViewOptimize, independent of the Optimize cache.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _viewOptimizeDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for TriangleDown. Unlike the others, its entries are changed in place by
        /// MakeTransparent when added, so they carry transparency the getter applied after loading.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _triangleDownDPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for PerfomanceReport_24, whose keys map to the PerfomanceReport_24_100 to
        /// PerfomanceReport_24_350 resources.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _perfomanceReport_24DPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for OptimizationReport_24, mapping DPI keys to the OptimizationReport_24_
        /// resources.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _optimizationReport_24DPICache = new Dictionary<DPI, Bitmap>();
        /// <summary>
        /// Cache for WFOReport_24, the last of the per-image dictionaries; it follows the same key
        /// rules as all the others.
        /// </summary>
        private static Dictionary<DPI, Bitmap> _wfoReport_24DPICache = new Dictionary<DPI, Bitmap>();

        // Properties
        internal static Bitmap AnchorIconPin
        {
            // AnchorIconPin getter: resolves the current DPI, makes sure a bitmap for it is
            // cached, and returns a copy. It is the pattern every other getter repeats, so the
            // notes inside it apply to them as well.
            get
            {
                // DpiX is read on every call rather than once. If the reported setting changes
                // while the program runs, the next call selects the variant for the new key and
                // caches it if needed; entries for earlier keys are kept.
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                // On a hit the switch is skipped and the getter goes straight to the clone. On a
                // miss exactly one branch below writes to the cache. For example, the first call
                // with DPI._125_ stores AnchorIconPin125, and the second finds it and only clones.
                if (!_anchorIconPinDPICache.ContainsKey(dPIX))
                {
                    // The nine named cases map one-to-one to the nine AnchorIconPin resources.
                    // Each case label and its resource suffix must agree, because nothing later
                    // checks that a stored bitmap belongs to its key.
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin100;
                            break;

                        case DPI._125_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin125;
                            break;

                        case DPI._150_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin150;
                            break;

                        case DPI._175_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin175;
                            break;

                        case DPI._200_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin200;
                            break;

                        case DPI._225_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin225;
                            break;

                        case DPI._250_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin250;
                            break;

                        case DPI._300_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin300;
                            break;

                        case DPI._350_:
                            _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin350;
                            break;

                        // Reached for any value the nine cases do not name, which can occur
                        // because the cast from DpiX does not restrict the result to those nine.
                        default:
                            // Reassigning dPIX keeps the store and the final read on the same key.
                            // Without it, the indexer in the return statement would receive a key
                            // that was never stored and would throw KeyNotFoundException.
                            dPIX = DPI._100_;
                            // This guard keeps an existing DPI._100_ entry instead of reloading
                            // it. Because the unmatched key itself is never stored, every call
                            // with such a value runs the outer check, the switch and this check
                            // again before cloning the DPI._100_ bitmap.
                            if (!_anchorIconPinDPICache.ContainsKey(dPIX))
                            {
                                _anchorIconPinDPICache[dPIX] = Resources.AnchorIconPin100;
                            }
                            break;
                    }
                }
                // Image.Clone returns object, hence the cast. The caller gets its own bitmap to
                // draw on or dispose without affecting the cached original. Even a cache hit
                // allocates a new bitmap each time.
                return (Bitmap) _anchorIconPinDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a fresh copy of the AnchorUnpin bitmap for the current DPI. Trace with DpiX
        /// resolving to DPI._175_ and an empty cache: the key is missing, the _175_ case stores
        /// Resources.AnchorUnpin175, and a clone of that entry is returned. A second call finds the
        /// key and clones without touching Resources.
        /// </summary>
        internal static Bitmap AnchorUnpin
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_anchorUnpinDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin100;
                            break;

                        case DPI._125_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin125;
                            break;

                        case DPI._150_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin150;
                            break;

                        case DPI._175_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin175;
                            break;

                        case DPI._200_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin200;
                            break;

                        case DPI._225_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin225;
                            break;

                        case DPI._250_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin250;
                            break;

                        case DPI._300_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin300;
                            break;

                        case DPI._350_:
                            _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin350;
                            break;

                        default:
                            // A value outside the nine cases is served from the DPI._100_ entry.
                            // Moving dPIX to that key here is what lets the clone below find
                            // something to copy.
                            dPIX = DPI._100_;
                            if (!_anchorUnpinDPICache.ContainsKey(dPIX))
                            {
                                _anchorUnpinDPICache[dPIX] = Resources.AnchorUnpin100;
                            }
                            break;
                    }
                }
                // Hands back a copy, never the cached AnchorUnpin instance itself.
                return (Bitmap) _anchorUnpinDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Gives callers a DPI-matched autotrade image. Because lookup uses the freshly read DpiX,
        /// a setting that moves from DPI._100_ to DPI._150_ ends with two cached entries, and the
        /// getter returns clones of the 150 variant from then on.
        /// </summary>
        internal static Bitmap autotrade
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_autotradeDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _autotradeDPICache[dPIX] = Resources.autotrade100;
                            break;

                        case DPI._125_:
                            _autotradeDPICache[dPIX] = Resources.autotrade125;
                            break;

                        case DPI._150_:
                            _autotradeDPICache[dPIX] = Resources.autotrade150;
                            break;

                        case DPI._175_:
                            _autotradeDPICache[dPIX] = Resources.autotrade175;
                            break;

                        case DPI._200_:
                            _autotradeDPICache[dPIX] = Resources.autotrade200;
                            break;

                        case DPI._225_:
                            _autotradeDPICache[dPIX] = Resources.autotrade225;
                            break;

                        case DPI._250_:
                            _autotradeDPICache[dPIX] = Resources.autotrade250;
                            break;

                        case DPI._300_:
                            _autotradeDPICache[dPIX] = Resources.autotrade300;
                            break;

                        case DPI._350_:
                            _autotradeDPICache[dPIX] = Resources.autotrade350;
                            break;

                        default:
                            // If DPI._100_ is already cached, an unmatched value adds nothing, and
                            // repeated calls simply clone the existing autotrade100 entry.
                            dPIX = DPI._100_;
                            if (!_autotradeDPICache.ContainsKey(dPIX))
                            {
                                _autotradeDPICache[dPIX] = Resources.autotrade100;
                            }
                            break;
                    }
                }
                // Each call returns a separate autotrade bitmap owned by the caller.
                return (Bitmap) _autotradeDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Resolves like autotrade but over the autotradestop resources and its own cache, so
        /// asking for one image never loads the other at any DPI.
        /// </summary>
        internal static Bitmap autotradestop
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_autotradestopDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop100;
                            break;

                        case DPI._125_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop125;
                            break;

                        case DPI._150_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop150;
                            break;

                        case DPI._175_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop175;
                            break;

                        case DPI._200_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop200;
                            break;

                        case DPI._225_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop225;
                            break;

                        case DPI._250_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop250;
                            break;

                        case DPI._300_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop300;
                            break;

                        case DPI._350_:
                            _autotradestopDPICache[dPIX] = Resources.autotradestop350;
                            break;

                        default:
                            // The fallback falls through to the DPI._100_ key so that the
                            // unmatched value never becomes a dictionary key, which keeps this
                            // cache at nine entries or fewer.
                            dPIX = DPI._100_;
                            if (!_autotradestopDPICache.ContainsKey(dPIX))
                            {
                                _autotradestopDPICache[dPIX] = Resources.autotradestop100;
                            }
                            break;
                    }
                }
                // The clone is taken from whichever key dPIX ended on: the resolved DPI, or
                // DPI._100_ after the fallback.
                return (Bitmap) _autotradestopDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a copy of the BackTest_live variant for the current DPI, loading it into its
        /// cache on the first request per key. Example: at DPI._250_ the first call stores
        /// BackTest_live250, and every later call at that setting only clones it.
        /// </summary>
        internal static Bitmap BackTest_live
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_backTest_liveDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live100;
                            break;

                        case DPI._125_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live125;
                            break;

                        case DPI._150_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live150;
                            break;

                        case DPI._175_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live175;
                            break;

                        case DPI._200_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live200;
                            break;

                        case DPI._225_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live225;
                            break;

                        case DPI._250_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live250;
                            break;

                        case DPI._300_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live300;
                            break;

                        case DPI._350_:
                            _backTest_liveDPICache[dPIX] = Resources.BackTest_live350;
                            break;

                        default:
                            // Unmatched values reuse the DPI._100_ BackTest_live entry, loading
                            // BackTest_live100 first if no call has cached it yet.
                            dPIX = DPI._100_;
                            if (!_backTest_liveDPICache.ContainsKey(dPIX))
                            {
                                _backTest_liveDPICache[dPIX] = Resources.BackTest_live100;
                            }
                            break;
                    }
                }
                // Returns a new bitmap on every call, so callers can change it without affecting
                // other users of BackTest_live.
                return (Bitmap) _backTest_liveDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Same per-DPI resolution as BackTest_live, but over the BackTest_stop resources and its
        /// own dictionary. Asking for both at DPI._300_ leaves one entry in each cache.
        /// </summary>
        internal static Bitmap BackTest_stop
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_backTest_stopDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop100;
                            break;

                        case DPI._125_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop125;
                            break;

                        case DPI._150_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop150;
                            break;

                        case DPI._175_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop175;
                            break;

                        case DPI._200_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop200;
                            break;

                        case DPI._225_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop225;
                            break;

                        case DPI._250_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop250;
                            break;

                        case DPI._300_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop300;
                            break;

                        case DPI._350_:
                            _backTest_stopDPICache[dPIX] = Resources.BackTest_stop350;
                            break;

                        default:
                            // Switching to DPI._100_ here before the guarded store means an
                            // existing BackTest_stop100 entry is reused rather than overwritten.
                            dPIX = DPI._100_;
                            if (!_backTest_stopDPICache.ContainsKey(dPIX))
                            {
                                _backTest_stopDPICache[dPIX] = Resources.BackTest_stop100;
                            }
                            break;
                    }
                }
                // The caller owns the returned copy; the cached BackTest_stop bitmap stays in the
                // dictionary.
                return (Bitmap) _backTest_stopDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves the BackTest image for the current DPI. Its nine cases run from BackTest100 to
        /// BackTest350, and on a miss the case matching the resolved key is stored before cloning.
        /// </summary>
        internal static Bitmap BackTest
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_backTestDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _backTestDPICache[dPIX] = Resources.BackTest100;
                            break;

                        case DPI._125_:
                            _backTestDPICache[dPIX] = Resources.BackTest125;
                            break;

                        case DPI._150_:
                            _backTestDPICache[dPIX] = Resources.BackTest150;
                            break;

                        case DPI._175_:
                            _backTestDPICache[dPIX] = Resources.BackTest175;
                            break;

                        case DPI._200_:
                            _backTestDPICache[dPIX] = Resources.BackTest200;
                            break;

                        case DPI._225_:
                            _backTestDPICache[dPIX] = Resources.BackTest225;
                            break;

                        case DPI._250_:
                            _backTestDPICache[dPIX] = Resources.BackTest250;
                            break;

                        case DPI._300_:
                            _backTestDPICache[dPIX] = Resources.BackTest300;
                            break;

                        case DPI._350_:
                            _backTestDPICache[dPIX] = Resources.BackTest350;
                            break;

                        default:
                            // A DpiX value outside the named set is treated as DPI._100_ for both
                            // the store and the clone.
                            dPIX = DPI._100_;
                            if (!_backTestDPICache.ContainsKey(dPIX))
                            {
                                _backTestDPICache[dPIX] = Resources.BackTest100;
                            }
                            break;
                    }
                }
                return (Bitmap) _backTestDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a DPI-specific copy of the datarange_tab image. A first call at DPI._225_ adds
        /// datarange_tab225 under DPI._225_; from then on the getter only checks the key and
        /// clones.
        /// </summary>
        internal static Bitmap datarange_tab
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_datarange_tabDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab100;
                            break;

                        case DPI._125_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab125;
                            break;

                        case DPI._150_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab150;
                            break;

                        case DPI._175_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab175;
                            break;

                        case DPI._200_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab200;
                            break;

                        case DPI._225_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab225;
                            break;

                        case DPI._250_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab250;
                            break;

                        case DPI._300_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab300;
                            break;

                        case DPI._350_:
                            _datarange_tabDPICache[dPIX] = Resources.datarange_tab350;
                            break;

                        default:
                            // Fallback for unnamed values: only the DPI._100_ entry is touched,
                            // and only if it is missing.
                            dPIX = DPI._100_;
                            if (!_datarange_tabDPICache.ContainsKey(dPIX))
                            {
                                _datarange_tabDPICache[dPIX] = Resources.datarange_tab100;
                            }
                            break;
                    }
                }
                return (Bitmap) _datarange_tabDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a copy of the Tab_InstrumentList image for the current DPI. The stored resources
        /// are the Tab_InstrumentList_ series, selected by the same nine cases as every other
        /// getter.
        /// </summary>
        internal static Bitmap Tab_InstrumentList
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_tab_InstrumentListDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_100;
                            break;

                        case DPI._125_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_125;
                            break;

                        case DPI._150_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_150;
                            break;

                        case DPI._175_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_175;
                            break;

                        case DPI._200_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_200;
                            break;

                        case DPI._225_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_225;
                            break;

                        case DPI._250_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_250;
                            break;

                        case DPI._300_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_300;
                            break;

                        case DPI._350_:
                            _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_350;
                            break;

                        default:
                            // An unnamed DPI is served Tab_InstrumentList_100, cached under
                            // DPI._100_ once and then reused by any later call at DPI._100_ as
                            // well.
                            dPIX = DPI._100_;
                            if (!_tab_InstrumentListDPICache.ContainsKey(dPIX))
                            {
                                _tab_InstrumentListDPICache[dPIX] = Resources.Tab_InstrumentList_100;
                            }
                            break;
                    }
                }
                // Each call allocates and returns an independent clone of the cached
                // Tab_InstrumentList bitmap.
                return (Bitmap) _tab_InstrumentListDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves Tab_Tracker copies per DPI. With DpiX resolving to DPI._350_, the first call
        /// loads Tab_Tracker_350 and later calls reuse it, while other keys stay absent until
        /// requested.
        /// </summary>
        internal static Bitmap Tab_Tracker
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_tab_TrackerDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_100;
                            break;

                        case DPI._125_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_125;
                            break;

                        case DPI._150_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_150;
                            break;

                        case DPI._175_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_175;
                            break;

                        case DPI._200_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_200;
                            break;

                        case DPI._225_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_225;
                            break;

                        case DPI._250_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_250;
                            break;

                        case DPI._300_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_300;
                            break;

                        case DPI._350_:
                            _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_350;
                            break;

                        default:
                            // This branch never stores under the original unmatched value, so such
                            // values keep running through the switch on each call.
                            dPIX = DPI._100_;
                            if (!_tab_TrackerDPICache.ContainsKey(dPIX))
                            {
                                _tab_TrackerDPICache[dPIX] = Resources.Tab_Tracker_100;
                            }
                            break;
                    }
                }
                return (Bitmap) _tab_TrackerDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a per-DPI copy of the Tab_PortfolioRTTrading image, lazily caching the
        /// Tab_PortfolioRTTrading_ resource for each key it sees.
        /// </summary>
        internal static Bitmap Tab_PortfolioRTTrading
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_tab_PortfolioRTTradingDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_100;
                            break;

                        case DPI._125_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_125;
                            break;

                        case DPI._150_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_150;
                            break;

                        case DPI._175_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_175;
                            break;

                        case DPI._200_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_200;
                            break;

                        case DPI._225_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_225;
                            break;

                        case DPI._250_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_250;
                            break;

                        case DPI._300_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_300;
                            break;

                        case DPI._350_:
                            _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_350;
                            break;

                        default:
                            // Falls back to DPI._100_ and loads Tab_PortfolioRTTrading_100 only if
                            // that key is still missing.
                            dPIX = DPI._100_;
                            if (!_tab_PortfolioRTTradingDPICache.ContainsKey(dPIX))
                            {
                                _tab_PortfolioRTTradingDPICache[dPIX] = Resources.Tab_PortfolioRTTrading_100;
                            }
                            break;
                    }
                }
                // The returned clone is separate from the cached bitmap, so disposing it leaves
                // the cache usable.
                return (Bitmap) _tab_PortfolioRTTradingDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves the Tab_ForwardPerformanceGraph image scaled for the current DPI, loading each
        /// variant at most once into its dictionary through the named cases.
        /// </summary>
        internal static Bitmap Tab_ForwardPerformanceGraph
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_tab_ForwardPerformanceGraphDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_100;
                            break;

                        case DPI._125_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_125;
                            break;

                        case DPI._150_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_150;
                            break;

                        case DPI._175_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_175;
                            break;

                        case DPI._200_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_200;
                            break;

                        case DPI._225_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_225;
                            break;

                        case DPI._250_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_250;
                            break;

                        case DPI._300_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_300;
                            break;

                        case DPI._350_:
                            _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_350;
                            break;

                        default:
                            // An unmatched value shares the DPI._100_ entry with genuine DPI._100_
                            // callers; both get clones of the same cached bitmap.
                            dPIX = DPI._100_;
                            if (!_tab_ForwardPerformanceGraphDPICache.ContainsKey(dPIX))
                            {
                                _tab_ForwardPerformanceGraphDPICache[dPIX] = Resources.Tab_ForwardPerformanceGraph_100;
                            }
                            break;
                    }
                }
                return (Bitmap) _tab_ForwardPerformanceGraphDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a copy of Tab_FPG_GraphProperties for the current DPI. Example: a first call at
        /// DPI._150_ stores Tab_FPG_GraphProperties_150, and a later call at DPI._200_ adds a
        /// second entry rather than replacing the first.
        /// </summary>
        internal static Bitmap Tab_FPG_GraphProperties
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_tab_FPG_GraphPropertiesDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_100;
                            break;

                        case DPI._125_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_125;
                            break;

                        case DPI._150_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_150;
                            break;

                        case DPI._175_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_175;
                            break;

                        case DPI._200_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_200;
                            break;

                        case DPI._225_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_225;
                            break;

                        case DPI._250_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_250;
                            break;

                        case DPI._300_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_300;
                            break;

                        case DPI._350_:
                            _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_350;
                            break;

                        default:
                            // For an unnamed DPI the lookup key becomes DPI._100_, so the return
                            // statement below reads an entry that is guaranteed to exist.
                            dPIX = DPI._100_;
                            if (!_tab_FPG_GraphPropertiesDPICache.ContainsKey(dPIX))
                            {
                                _tab_FPG_GraphPropertiesDPICache[dPIX] = Resources.Tab_FPG_GraphProperties_100;
                            }
                            break;
                    }
                }
                return (Bitmap) _tab_FPG_GraphPropertiesDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves the Load image for the current DPI through its own cache. A run that only ever
        /// reports DPI._125_ loads Load125 once and never reads the other eight Load resources.
        /// </summary>
        internal static Bitmap Load
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_loadDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _loadDPICache[dPIX] = Resources.Load100;
                            break;

                        case DPI._125_:
                            _loadDPICache[dPIX] = Resources.Load125;
                            break;

                        case DPI._150_:
                            _loadDPICache[dPIX] = Resources.Load150;
                            break;

                        case DPI._175_:
                            _loadDPICache[dPIX] = Resources.Load175;
                            break;

                        case DPI._200_:
                            _loadDPICache[dPIX] = Resources.Load200;
                            break;

                        case DPI._225_:
                            _loadDPICache[dPIX] = Resources.Load225;
                            break;

                        case DPI._250_:
                            _loadDPICache[dPIX] = Resources.Load250;
                            break;

                        case DPI._300_:
                            _loadDPICache[dPIX] = Resources.Load300;
                            break;

                        case DPI._350_:
                            _loadDPICache[dPIX] = Resources.Load350;
                            break;

                        default:
                            // Unmatched values resolve to Load100 under DPI._100_.
                            dPIX = DPI._100_;
                            if (!_loadDPICache.ContainsKey(dPIX))
                            {
                                _loadDPICache[dPIX] = Resources.Load100;
                            }
                            break;
                    }
                }
                // Returns a caller-owned copy of the cached Load bitmap.
                return (Bitmap) _loadDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns a DPI-matched copy of the New image, caching New100 to New350 as their keys are
        /// first requested.
        /// </summary>
        internal static Bitmap New
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_newDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _newDPICache[dPIX] = Resources.New100;
                            break;

                        case DPI._125_:
                            _newDPICache[dPIX] = Resources.New125;
                            break;

                        case DPI._150_:
                            _newDPICache[dPIX] = Resources.New150;
                            break;

                        case DPI._175_:
                            _newDPICache[dPIX] = Resources.New175;
                            break;

                        case DPI._200_:
                            _newDPICache[dPIX] = Resources.New200;
                            break;

                        case DPI._225_:
                            _newDPICache[dPIX] = Resources.New225;
                            break;

                        case DPI._250_:
                            _newDPICache[dPIX] = Resources.New250;
                            break;

                        case DPI._300_:
                            _newDPICache[dPIX] = Resources.New300;
                            break;

                        case DPI._350_:
                            _newDPICache[dPIX] = Resources.New350;
                            break;

                        default:
                            // For an unmatched value, an existing DPI._100_ entry is kept as it is
                            // rather than reloaded.
                            dPIX = DPI._100_;
                            if (!_newDPICache.ContainsKey(dPIX))
                            {
                                _newDPICache[dPIX] = Resources.New100;
                            }
                            break;
                    }
                }
                return (Bitmap) _newDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves Optimize copies per DPI. This family and ViewOptimize are resolved independently,
        /// so each keeps its own set of loaded keys.
        /// </summary>
        internal static Bitmap Optimize
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_optimizeDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _optimizeDPICache[dPIX] = Resources.Optimize100;
                            break;

                        case DPI._125_:
                            _optimizeDPICache[dPIX] = Resources.Optimize125;
                            break;

                        case DPI._150_:
                            _optimizeDPICache[dPIX] = Resources.Optimize150;
                            break;

                        case DPI._175_:
                            _optimizeDPICache[dPIX] = Resources.Optimize175;
                            break;

                        case DPI._200_:
                            _optimizeDPICache[dPIX] = Resources.Optimize200;
                            break;

                        case DPI._225_:
                            _optimizeDPICache[dPIX] = Resources.Optimize225;
                            break;

                        case DPI._250_:
                            _optimizeDPICache[dPIX] = Resources.Optimize250;
                            break;

                        case DPI._300_:
                            _optimizeDPICache[dPIX] = Resources.Optimize300;
                            break;

                        case DPI._350_:
                            _optimizeDPICache[dPIX] = Resources.Optimize350;
                            break;

                        default:
                            // An unnamed DPI gets Optimize100, stored under DPI._100_ only when
                            // absent.
                            dPIX = DPI._100_;
                            if (!_optimizeDPICache.ContainsKey(dPIX))
                            {
                                _optimizeDPICache[dPIX] = Resources.Optimize100;
                            }
                            break;
                    }
                }
                // A new bitmap is allocated on each call, including cache hits.
                return (Bitmap) _optimizeDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the properties_tab image for the current DPI. On a miss at DPI._175_,
        /// properties_tab175 is stored and cloned; on a hit only the clone happens.
        /// </summary>
        internal static Bitmap properties_tab
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_properties_tabDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab100;
                            break;

                        case DPI._125_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab125;
                            break;

                        case DPI._150_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab150;
                            break;

                        case DPI._175_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab175;
                            break;

                        case DPI._200_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab200;
                            break;

                        case DPI._225_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab225;
                            break;

                        case DPI._250_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab250;
                            break;

                        case DPI._300_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab300;
                            break;

                        case DPI._350_:
                            _properties_tabDPICache[dPIX] = Resources.properties_tab350;
                            break;

                        default:
                            // Unmatched DPI values read and, if needed, populate the DPI._100_
                            // entry.
                            dPIX = DPI._100_;
                            if (!_properties_tabDPICache.ContainsKey(dPIX))
                            {
                                _properties_tabDPICache[dPIX] = Resources.properties_tab100;
                            }
                            break;
                    }
                }
                return (Bitmap) _properties_tabDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves a DPI-specific copy of Save, loading each of Save100 to Save350 into the cache
        /// the first time its key comes up.
        /// </summary>
        internal static Bitmap Save
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_saveDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _saveDPICache[dPIX] = Resources.Save100;
                            break;

                        case DPI._125_:
                            _saveDPICache[dPIX] = Resources.Save125;
                            break;

                        case DPI._150_:
                            _saveDPICache[dPIX] = Resources.Save150;
                            break;

                        case DPI._175_:
                            _saveDPICache[dPIX] = Resources.Save175;
                            break;

                        case DPI._200_:
                            _saveDPICache[dPIX] = Resources.Save200;
                            break;

                        case DPI._225_:
                            _saveDPICache[dPIX] = Resources.Save225;
                            break;

                        case DPI._250_:
                            _saveDPICache[dPIX] = Resources.Save250;
                            break;

                        case DPI._300_:
                            _saveDPICache[dPIX] = Resources.Save300;
                            break;

                        case DPI._350_:
                            _saveDPICache[dPIX] = Resources.Save350;
                            break;

                        default:
                            // The fallback store is guarded, so concurrent misses for DPI._100_
                            // and an unmatched value end with one Save100 entry, not two.
                            dPIX = DPI._100_;
                            if (!_saveDPICache.ContainsKey(dPIX))
                            {
                                _saveDPICache[dPIX] = Resources.Save100;
                            }
                            break;
                    }
                }
                // Returns a clone; the cached Save bitmap itself is never handed out.
                return (Bitmap) _saveDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the signal image for the current DPI, using the signal100 to signal350
        /// resources; it is separate from the plural signals getter that follows.
        /// </summary>
        internal static Bitmap signal
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_signalDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _signalDPICache[dPIX] = Resources.signal100;
                            break;

                        case DPI._125_:
                            _signalDPICache[dPIX] = Resources.signal125;
                            break;

                        case DPI._150_:
                            _signalDPICache[dPIX] = Resources.signal150;
                            break;

                        case DPI._175_:
                            _signalDPICache[dPIX] = Resources.signal175;
                            break;

                        case DPI._200_:
                            _signalDPICache[dPIX] = Resources.signal200;
                            break;

                        case DPI._225_:
                            _signalDPICache[dPIX] = Resources.signal225;
                            break;

                        case DPI._250_:
                            _signalDPICache[dPIX] = Resources.signal250;
                            break;

                        case DPI._300_:
                            _signalDPICache[dPIX] = Resources.signal300;
                            break;

                        case DPI._350_:
                            _signalDPICache[dPIX] = Resources.signal350;
                            break;

                        default:
                            // Unmatched values are served signal100 through the DPI._100_ key.
                            dPIX = DPI._100_;
                            if (!_signalDPICache.ContainsKey(dPIX))
                            {
                                _signalDPICache[dPIX] = Resources.signal100;
                            }
                            break;
                    }
                }
                return (Bitmap) _signalDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the signals image for the current DPI from its own cache. At DPI._200_ the first
        /// call stores signals200, and every later call at that setting reuses it.
        /// </summary>
        internal static Bitmap signals
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_signalsDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _signalsDPICache[dPIX] = Resources.signals100;
                            break;

                        case DPI._125_:
                            _signalsDPICache[dPIX] = Resources.signals125;
                            break;

                        case DPI._150_:
                            _signalsDPICache[dPIX] = Resources.signals150;
                            break;

                        case DPI._175_:
                            _signalsDPICache[dPIX] = Resources.signals175;
                            break;

                        case DPI._200_:
                            _signalsDPICache[dPIX] = Resources.signals200;
                            break;

                        case DPI._225_:
                            _signalsDPICache[dPIX] = Resources.signals225;
                            break;

                        case DPI._250_:
                            _signalsDPICache[dPIX] = Resources.signals250;
                            break;

                        case DPI._300_:
                            _signalsDPICache[dPIX] = Resources.signals300;
                            break;

                        case DPI._350_:
                            _signalsDPICache[dPIX] = Resources.signals350;
                            break;

                        default:
                            // Like the other fallbacks, this never records the unmatched value as
                            // a key.
                            dPIX = DPI._100_;
                            if (!_signalsDPICache.ContainsKey(dPIX))
                            {
                                _signalsDPICache[dPIX] = Resources.signals100;
                            }
                            break;
                    }
                }
                return (Bitmap) _signalsDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves the symbollist image scaled for the current DPI, loading each symbollist variant
        /// into its cache once per key.
        /// </summary>
        internal static Bitmap symbollist
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_symbollistDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _symbollistDPICache[dPIX] = Resources.symbollist100;
                            break;

                        case DPI._125_:
                            _symbollistDPICache[dPIX] = Resources.symbollist125;
                            break;

                        case DPI._150_:
                            _symbollistDPICache[dPIX] = Resources.symbollist150;
                            break;

                        case DPI._175_:
                            _symbollistDPICache[dPIX] = Resources.symbollist175;
                            break;

                        case DPI._200_:
                            _symbollistDPICache[dPIX] = Resources.symbollist200;
                            break;

                        case DPI._225_:
                            _symbollistDPICache[dPIX] = Resources.symbollist225;
                            break;

                        case DPI._250_:
                            _symbollistDPICache[dPIX] = Resources.symbollist250;
                            break;

                        case DPI._300_:
                            _symbollistDPICache[dPIX] = Resources.symbollist300;
                            break;

                        case DPI._350_:
                            _symbollistDPICache[dPIX] = Resources.symbollist350;
                            break;

                        default:
                            // Unnamed values resolve to symbollist100, cached under DPI._100_.
                            dPIX = DPI._100_;
                            if (!_symbollistDPICache.ContainsKey(dPIX))
                            {
                                _symbollistDPICache[dPIX] = Resources.symbollist100;
                            }
                            break;
                    }
                }
                // Each caller receives its own symbollist copy.
                return (Bitmap) _symbollistDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the symbolother image for the current DPI. It resolves independently of
        /// symbollist, so the two caches can hold different sets of keys.
        /// </summary>
        internal static Bitmap symbolother
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_symbolotherDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother100;
                            break;

                        case DPI._125_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother125;
                            break;

                        case DPI._150_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother150;
                            break;

                        case DPI._175_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother175;
                            break;

                        case DPI._200_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother200;
                            break;

                        case DPI._225_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother225;
                            break;

                        case DPI._250_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother250;
                            break;

                        case DPI._300_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother300;
                            break;

                        case DPI._350_:
                            _symbolotherDPICache[dPIX] = Resources.symbolother350;
                            break;

                        default:
                            // The fallback reuses or creates only the DPI._100_ symbolother entry.
                            dPIX = DPI._100_;
                            if (!_symbolotherDPICache.ContainsKey(dPIX))
                            {
                                _symbolotherDPICache[dPIX] = Resources.symbolother100;
                            }
                            break;
                    }
                }
                return (Bitmap) _symbolotherDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves ViewBackTest per DPI. For example, DPI._300_ loads ViewBackTest300 on the first
        /// call, and the variant is reused afterwards through cloning.
        /// </summary>
        internal static Bitmap ViewBackTest
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_viewBackTestDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest100;
                            break;

                        case DPI._125_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest125;
                            break;

                        case DPI._150_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest150;
                            break;

                        case DPI._175_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest175;
                            break;

                        case DPI._200_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest200;
                            break;

                        case DPI._225_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest225;
                            break;

                        case DPI._250_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest250;
                            break;

                        case DPI._300_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest300;
                            break;

                        case DPI._350_:
                            _viewBackTestDPICache[dPIX] = Resources.ViewBackTest350;
                            break;

                        default:
                            // Unmatched DPI values are answered from the DPI._100_ ViewBackTest
                            // entry.
                            dPIX = DPI._100_;
                            if (!_viewBackTestDPICache.ContainsKey(dPIX))
                            {
                                _viewBackTestDPICache[dPIX] = Resources.ViewBackTest100;
                            }
                            break;
                    }
                }
                return (Bitmap) _viewBackTestDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the ViewOptimize image for the current DPI from its own cache, loading
        /// ViewOptimize100 to ViewOptimize350 on demand.
        /// </summary>
        internal static Bitmap ViewOptimize
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_viewOptimizeDPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize100;
                            break;

                        case DPI._125_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize125;
                            break;

                        case DPI._150_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize150;
                            break;

                        case DPI._175_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize175;
                            break;

                        case DPI._200_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize200;
                            break;

                        case DPI._225_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize225;
                            break;

                        case DPI._250_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize250;
                            break;

                        case DPI._300_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize300;
                            break;

                        case DPI._350_:
                            _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize350;
                            break;

                        default:
                            // Unnamed values fall back to ViewOptimize100 under the DPI._100_ key.
                            dPIX = DPI._100_;
                            if (!_viewOptimizeDPICache.ContainsKey(dPIX))
                            {
                                _viewOptimizeDPICache[dPIX] = Resources.ViewOptimize100;
                            }
                            break;
                    }
                }
                // Cloning keeps the cached ViewOptimize bitmap out of callers' hands.
                return (Bitmap) _viewOptimizeDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Resolves and caches like the other getters, but one colour of the cached bitmap is made
        /// transparent before any copy is handed out, so every clone inherits the transparent
        /// pixels. The colour comes from the DPI._100_ resource, not from the variant actually
        /// stored.
        /// </summary>
        internal static Bitmap TriangleDown
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_triangleDownDPICache.ContainsKey(dPIX))
                {
                    // Read before the switch so that one transparency colour is used for all nine
                    // variants: whichever resource is stored, the colour at pixel (1, 1) of
                    // triangle_down100 is the one removed. GetPixel(1, 1) requires that image to
                    // be at least two pixels wide and tall, or it throws
                    // ArgumentOutOfRangeException.
                    Bitmap bitmap = Resources.triangle_down100;
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down100;
                            break;

                        case DPI._125_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down125;
                            break;

                        case DPI._150_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down150;
                            break;

                        case DPI._175_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down175;
                            break;

                        case DPI._200_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down200;
                            break;

                        case DPI._225_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down225;
                            break;

                        case DPI._250_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down250;
                            break;

                        case DPI._300_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down300;
                            break;

                        case DPI._350_:
                            _triangleDownDPICache[dPIX] = Resources.triangle_down350;
                            break;

                        default:
                            // Moving to DPI._100_ also means the MakeTransparent call after the
                            // switch works on the DPI._100_ entry, which is the one this call will
                            // clone.
                            dPIX = DPI._100_;
                            if (!_triangleDownDPICache.ContainsKey(dPIX))
                            {
                                _triangleDownDPICache[dPIX] = Resources.triangle_down100;
                            }
                            break;
                    }
                    // Runs only on the miss path, once an entry for dPIX is known to exist.
                    // MakeTransparent alters the stored bitmap in place, and only pixels exactly
                    // equal to the sampled colour change. For an unmatched DpiX whose DPI._100_
                    // entry is already cached, it is applied again to that entry with the same
                    // colour.
                    _triangleDownDPICache[dPIX].MakeTransparent(bitmap.GetPixel(1, 1));
                }
                // The clone is taken after the transparency step, which is how the change reaches
                // callers; the copy is independent of the cache.
                return (Bitmap) _triangleDownDPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the PerfomanceReport_24 image for the current DPI, storing the
        /// PerfomanceReport_24_ variant for each key the first time it is requested.
        /// </summary>
        internal static Bitmap PerfomanceReport_24
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_perfomanceReport_24DPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_100;
                            break;

                        case DPI._125_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_125;
                            break;

                        case DPI._150_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_150;
                            break;

                        case DPI._175_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_175;
                            break;

                        case DPI._200_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_200;
                            break;

                        case DPI._225_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_225;
                            break;

                        case DPI._250_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_250;
                            break;

                        case DPI._300_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_300;
                            break;

                        case DPI._350_:
                            _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_350;
                            break;

                        default:
                            // Unmatched values resolve to PerfomanceReport_24_100, cached under
                            // DPI._100_.
                            dPIX = DPI._100_;
                            if (!_perfomanceReport_24DPICache.ContainsKey(dPIX))
                            {
                                _perfomanceReport_24DPICache[dPIX] = Resources.PerfomanceReport_24_100;
                            }
                            break;
                    }
                }
                // A fresh copy is returned on every call.
                return (Bitmap) _perfomanceReport_24DPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Serves OptimizationReport_24 per DPI. A first request at DPI._250_ stores
        /// OptimizationReport_24_250, and later requests at that setting clone it.
        /// </summary>
        internal static Bitmap OptimizationReport_24
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_optimizationReport_24DPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_100;
                            break;

                        case DPI._125_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_125;
                            break;

                        case DPI._150_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_150;
                            break;

                        case DPI._175_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_175;
                            break;

                        case DPI._200_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_200;
                            break;

                        case DPI._225_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_225;
                            break;

                        case DPI._250_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_250;
                            break;

                        case DPI._300_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_300;
                            break;

                        case DPI._350_:
                            _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_350;
                            break;

                        default:
                            // The fallback touches only the DPI._100_ OptimizationReport_24 entry,
                            // loading it if absent.
                            dPIX = DPI._100_;
                            if (!_optimizationReport_24DPICache.ContainsKey(dPIX))
                            {
                                _optimizationReport_24DPICache[dPIX] = Resources.OptimizationReport_24_100;
                            }
                            break;
                    }
                }
                return (Bitmap) _optimizationReport_24DPICache[dPIX].Clone();
            }
        }

        /// <summary>
        /// Returns the WFOReport_24 image for the current DPI through the same load-once,
        /// clone-always steps as every other getter here.
        /// </summary>
        internal static Bitmap WFOReport_24
        {
            get
            {
                DPI dPIX = (DPI) SimplesNET.DisplaySetting.DpiX;
                if (!_wfoReport_24DPICache.ContainsKey(dPIX))
                {
                    switch (dPIX)
                    {
                        case DPI._100_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_100;
                            break;

                        case DPI._125_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_125;
                            break;

                        case DPI._150_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_150;
                            break;

                        case DPI._175_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_175;
                            break;

                        case DPI._200_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_200;
                            break;

                        case DPI._225_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_225;
                            break;

                        case DPI._250_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_250;
                            break;

                        case DPI._300_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_300;
                            break;

                        case DPI._350_:
                            _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_350;
                            break;

                        default:
                            // An unnamed DPI gets WFOReport_24_100 via the DPI._100_ key, which is
                            // never overwritten once present.
                            dPIX = DPI._100_;
                            if (!_wfoReport_24DPICache.ContainsKey(dPIX))
                            {
                                _wfoReport_24DPICache[dPIX] = Resources.WFOReport_24_100;
                            }
                            break;
                    }
                }
                // Hands the caller its own WFOReport_24 bitmap, leaving the cached one in place.
                return (Bitmap) _wfoReport_24DPICache[dPIX].Clone();
            }
        }
    }
}
