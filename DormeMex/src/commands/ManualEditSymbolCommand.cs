/*
 * Writes an instrument, parsed from a string, into the single selected symbol cell of a strategy
 * grid. The string passed to Do(object) is parsed starting from the cell's current instrument, or
 * from the default symbol info when the cell is empty. An unknown instrument may be added to the
 * portfolio manager according to the saved addition setting, which the user can be asked about. An
 * empty string, or a parse that yields no name, clears the cell. If the resolution could not be
 * parsed or fails check_resolutuion, the format dialog opens.
 */
using System;
using System.Diagnostics;

using PMAdapterInterface.portfolio;
using DormeMex.EnumsType;
using DormeMex.Model;
using DormeMex.Properties;

using ProductPathInfo;
using WPFControls;

using PortfolioManagerAdapter;

namespace DormeMex.commands {
  internal sealed class ManualEditSymbolCommand : DisabledForATRTModeCommand {
    private readonly UICommandContext context;

    public ManualEditSymbolCommand(UICommandContext _context)
      : base(UICommandID.ManualEditSymbol, _context) {
      // Registers paste_custom_figures with the base class as a change category of this command.
      AddChangeCategory(PMAdapterInterface.environment.ChangesCategory.paste_custom_figures);
      context = _context;
    }

    /// <summary>
    /// Counts the selection first, so the base class is consulted only when at least one symbol
    /// cell is selected.
    /// </summary>
    protected override bool UpdateStateEnabled() {
      bool result = context.Environment.CurrentSymbols.Count > 0;
      if (result) {
        result = base.UpdateStateEnabled();
      }

      return result;
    }

    /// <summary>
    /// This overload has no data, so it reaches Do(), which always throws; only the data overloads
    /// do any work.
    /// </summary>
    public override void DoCmdID(int cmdID) {
      Do();
    }

    public override void Do() {
      Debug.Assert(false, "Method not implemented! Call Do(object data)");
      throw new NotImplementedException("Method not implemented! Call Do(object data)");
    }

    /// <summary>
    /// Both helper methods read CurrentSymbols[0], so the checks below must pass before either is
    /// called.
    /// </summary>
    public override void Do(object _data) {
      #region Check 
      if (!GetIsEnabled()) {
        throw new InvalidOperationException("Command not enabled!");
      }

      // Exactly one selected range that is a single cell is required. Anything else asserts and
      // returns without changing the grid.
      if (context.Environment.CurrentSymbols.Count != 1 || !context.Environment.CurrentSymbols[0].Range.IsSingleCell) {
        Trace.Assert(false, "Unexpected environment state");
        return;
      }
      #endregion

      // Data that is not a string becomes null and clears the cell, the same as an empty string.
      string symbol = _data as string;

      #region Symbol string is empty
      if (string.IsNullOrEmpty(symbol)) {
        apply_symbol_info(new Instrument(""));
        return;
      }
      #endregion

      #region Define the default datafeed value

      bool isGefSymbolInfo;
      Instrument lastSelectedSymbol = get_symbol_info(out isGefSymbolInfo);

      // When the cell already held a real symbol, it becomes the new default before parsing. When
      // the value came from the defaults themselves, there is nothing to store.
      if (!lastSelectedSymbol.Empty && !isGefSymbolInfo) {
        context.PortfolioManager.UpdateDefaultSymbolInfo(lastSelectedSymbol);
      }

      #endregion

      bool isErrorResolution = false;
      CSymbolInfoParser symbolInfoParser = new CSymbolInfoParser(context.PortfolioManager, true);
      try {
        // Parse updates lastSelectedSymbol by ref. An UnparsedResolutionException is recorded for
        // later. Any other exception is dropped, and processing goes on with lastSelectedSymbol as
        // it stands.
        symbolInfoParser.Parse(symbol, ref lastSelectedSymbol);
      }
      catch (UnparsedResolutionException) {
        isErrorResolution = true;
      }
      catch (Exception) { }

      // Empty Symbol
      if (string.IsNullOrEmpty(lastSelectedSymbol.Name)) {
        apply_symbol_info(new Instrument(""));
        return;
      }

      #region Add symbol
      // Symbols already known to the portfolio manager skip the addition branch below. That branch
      // always returns, so the steps after it run only for known symbols.
      if (!context.PortfolioManager.FindAnyPartialSymbol(ESymbolAttributeType.SymbolActiveID, ref lastSelectedSymbol)) {
        bool isToAdd = true;
        // Add needs no case: isToAdd stays true. Query asks the user.
        switch (GlobalSettings.Instance.SymbolAdditionType) {
        case ESymbolAdditionType.NotAdd:
          isToAdd = false;
          break;
        case ESymbolAdditionType.Query:
          CustomMessageBoxResult r = CustomMessageBox.Show(
            new CustomMessageBoxParameters() {
              MessageBoxText = string.Format(Resources.AdditionMissingInstrumentQuestion, lastSelectedSymbol.Name, lastSelectedSymbol.DataFeed),
              Caption = string.Format("{0} {1}", ProductPathInfo.ProductPathInfo.ProductName, Resources.MainFormPortfolio_Backtester),
              Buttons = (CustomMessageBoxButtons.OkCancel | CustomMessageBoxButtons.Yes | CustomMessageBoxButtons.YesAlways | CustomMessageBoxButtons.No | CustomMessageBoxButtons.NoAlways | CustomMessageBoxButtons.Cancel),
              DefaultResult = CustomMessageBoxResult.No,
              Icon = CustomMessageBoxImage.Question,
              OwnerHwnd = context.Environment.MainHwnd.ToInt64()
            }
            );
          // Cancel, No and NoAlways skip adding. NoAlways and YesAlways also store the choice, so
          // later edits follow it without asking.
          if (r == CustomMessageBoxResult.Cancel || r == CustomMessageBoxResult.No || r == CustomMessageBoxResult.NoAlways) {
            if (r == CustomMessageBoxResult.NoAlways) {
              GlobalSettings.Instance.SymbolAdditionType = ESymbolAdditionType.NotAdd;
            }
            isToAdd = false;
          } else if (r == CustomMessageBoxResult.YesAlways) {
            GlobalSettings.Instance.SymbolAdditionType = ESymbolAdditionType.Add;
          }
          break;
        }

        if (isToAdd) {
          if (context.PortfolioManager.GetOrAddSymbol(lastSelectedSymbol.Name, lastSelectedSymbol.DataFeed, ref lastSelectedSymbol)) {
            // A newly added symbol whose resolution check fails opens the format dialog. It is
            // still stored as the default and written to the cell.
            if (!lastSelectedSymbol.check_resolutuion()) {
              context.PortfolioManager.Show_format_symbol_dialog(lastSelectedSymbol, ESelectSymbolStartPage.FormatSymbolsTab);
            }
            context.PortfolioManager.UpdateDefaultSymbolInfo(lastSelectedSymbol);
            apply_symbol_info(lastSelectedSymbol);
          } else {
            // When GetOrAddSymbol fails, or adding is declined, the cell is cleared.
            apply_symbol_info(new Instrument(""));
          }
        } else {
          apply_symbol_info(new Instrument(""));
        }
        return;
      }
      #endregion

      // Get or add symbol if not set in updered symbol
      if (context.PortfolioManager.GetOrAddSymbol(lastSelectedSymbol.Name, lastSelectedSymbol.DataFeed, ref lastSelectedSymbol)) {
        context.PortfolioManager.UpdateDefaultSymbolInfo(lastSelectedSymbol);
      }

      // Returns before apply_symbol_info, so the cell keeps its old value and only the format
      // dialog opens. The same holds when check_resolutuion fails below.
      if (isErrorResolution) {
        context.PortfolioManager.Show_format_symbol_dialog(lastSelectedSymbol, ESelectSymbolStartPage.FormatSymbolsTab);
        return;
      }

      if (!lastSelectedSymbol.check_resolutuion()) {
        context.PortfolioManager.Show_format_symbol_dialog(lastSelectedSymbol, ESelectSymbolStartPage.FormatSymbolsTab);
        return;
      }
      // Session type is checked by ref only after the resolution passes, right before the cell is
      // written.
      context.PortfolioManager.Check_session_type(ref lastSelectedSymbol);

      apply_symbol_info(lastSelectedSymbol);
    }

    public override void DoCmdID(int cmdID, object _data) {
      Do(_data);
    }

    #region Private methods

    /// <summary>
    /// Returns last selected in grid symbol or (if none selected) symbol from grid of default symbols
    /// </summary>
    /// <param name="isGefSymbolInfo">IsGefSymbolInfo = true if symbol from default symbol</param>
    private Instrument get_symbol_info(out bool isGefSymbolInfo) {
      // ID selects the strategy and Range.From the row of the selected cell. apply_symbol_info
      // writes to the same place.
      PMAdapterInterface.GridRangeOwned currentCell = context.Environment.CurrentSymbols[0];
      IPortfolioStrategyData portfolio = context.PortfolioManager.Strategies[currentCell.ID];
      Instrument result = portfolio.Grid.Symbols[currentCell.Range.From];

      // An empty cell sets the out flag and falls back to the defaults, so the caller can tell a
      // cell value from a default one.
      isGefSymbolInfo = result.Empty;
      return isGefSymbolInfo ? context.PortfolioManager.DefaultSymbolInfo.Defaults : result;
    }

    private void apply_symbol_info(Instrument _symbol) {
      context.PortfolioManager.Strategies[context.Environment.CurrentSymbols[0].ID].Grid.Symbols[context.Environment.CurrentSymbols[0].Range.From] = _symbol;
    }
    #endregion
  }
}
