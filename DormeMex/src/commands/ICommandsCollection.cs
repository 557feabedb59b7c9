/*
 * Defines the numbered UI command set, the element kinds a command can be bound to, and a
 * collection handing out commands. GetCommand returns a command for an id. CreateDynamicCommand
 * returns an IDynamicCommand for an id plus a current context. Refresh takes no arguments.
 */
using PMAdapterInterface.commands;
using PMAdapterInterface.environment;
using DormeMex.Interfaces;

namespace DormeMex.commands
{
    /// <summary>
    /// Values are set by hand and don't follow listing order: FormatSymbolsWithoutAdding is 1
    /// though listed after 2, and MoveTradeableSymbolUp is 16 while its Down partner is 15.
    /// Conversions from int depend on the numbers, not the order. No member has 0 or 71, so
    /// default(UICommandID) or a cast 71 yields an unnamed value; check with Enum.IsDefined first.
    /// </summary>
    public enum UICommandID
    {
FormatInstrumentsWithAdding = 2, 
FormatSymbolsWithoutAdding  = 1, 
ManualEditSymbol            = 3, 
InsertTradeableSymbol       = 4, 
FormatTradeableInstrument   = 5, 
InsertInformationalSymbol   = 6, 
DeleteRow                   = 7, 
AddStrategy                 = 8, 
RemoveStrategy              = 9, 
MoveStrategyDown            = 10, 
MoveStrategyUp              = 11, 
ShowStrategyProperties      = 12, 
ShowStrategySignals         = 13, 
CloneStrategy               = 14, 
MoveTradeableSymbolUp       = 16, 
MoveTradeableSymbolDown     = 15, 
MoveInformationSymbolUp     = 17, 
MoveInformationSymbolDown   = 18, 
RemoveTradeableInstrument   = 19, 
ClearInstrument             = 20, 
BackTest = 21, 
RTBackTest = 22, 
AutoTrade = 23, 
Optimize = 24, 
FinishRT = 25, 
CopyGridSymbolsToClipboard  = 26, 
PasteGridSymbolsFromClipboard = 27, 
ShowPerformanceReport = 28, 
ShowOptimizationReport = 29,
ShowClassicOptimizationReport = 30,
ShowWFOOptimizationReport = 31,
ShowRTProgress = 32,
ShowATProgress = 33,
StopRTCalc = 34, 
ImportInstrumentList  = 35, 
ExportInstrumentList = 36, 
AddSignals = 37, 
SelectPMMSignals = 38, 
FormatPMMSignal = 39, 
RemovePMMSignal = 42,
RemoveSignal = 40, 
FormatSignal = 41, 
OpenSignal = 45, 
MoveSignalUp = 43, 
MoveSignalDown = 44, 
CopySignal = 46, 
PasteToSignalList = 47, 
CopySignalList = 48,
CopySymbolList = 49,
PasteToStrategy = 50,
CopySymbolsRow = 51,
PasteToSymbolList = 52,
PasteToTradeableSymbol = 53, 
DragDropStrategy = 54, 
DragDropSignalList = 55, 
DragDropSymbolList = 56, 
DragDropSignal = 57, 
DragDropTradeableSymbol = 58, 
DragDropInformationSymbol = 59, 
CheckAllStrategies = 60,  
UncheckAllStrategies = 61, 
Check = 62, 
UnCheck = 63, 
CheckInverse = 64, 
CopyCSVInstruments = 65, 
CopyCSVSignals = 66, 
PasteAllCSV = 67,
PasteCSV = 68,
ApplyAllCSV = 69,
ApplyCSV = 70,
CopyStrategy = 72, 
PasteStrategy = 73, 
NewPortfolio = 74, 
EditPortfolio = 75,
SavePortfolio = 76,
SavePortfolioAs = 77,
LoadPortfolio = 78,
Preferences = 79,
RestartWithDefault = 80,
ExitApp = 81,
ViewDataRange = 82,
ViewStrategyTree = 83,
ViewSymbolList = 84,
ViewPortfolioSettings = 85,
ViewRTProgress = 86,
ViewATOPT = 87,
ViewPortfolioGraph = 88,
ViewPortfolioGraphSettings = 89,
ViewStrategyDetails = 90,
BeginRenameStrategy = 91,
EndRenameStrategy = 92,
TreeExpandAll = 93,
TreeCollapseAll = 94,
HelpAbout = 95,
Empty = 96,
GridSelectAllStrategySymbols = 97,
GoToFirstStrategyRow = 98,
GoToEndStrategyRow =99,
CopyByHotkey = 100,
PasteByHotkey = 101,
DeleteByHotkey = 102   

    }

    /// <summary>
    /// Members take implicit values 0, 1 and 2 in listed order.
    /// </summary>
    public enum EUIElementType
    {
        eUIHotKey,
        eUIMenu,
        eUIToolBar
    }

    public interface ICommandsCollection
    {
        ICommand GetCommand(UICommandID id);
        IDynamicCommand CreateDynamicCommand(UICommandID id,ICurrentContext _context);

        void Refresh();
    }
}

namespace SimplesNET.SimplesWPF
{
    /// <summary>
    /// Separate namespace; this parameterless delegate passes no data to its targets.
    /// </summary>
    public delegate void SetDefaultSettings();
}
