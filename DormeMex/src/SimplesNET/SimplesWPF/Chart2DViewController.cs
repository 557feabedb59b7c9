using OxyPlot;
using System.Linq;
using System;

namespace SimplesNET.SimplesWPF {
  /// <summary>
  /// PlotController in which one mouse button runs several commands: series selection first, then
  /// tracking or panning.
  /// </summary>
  public class Chart2DViewController : PlotController {
    /// <summary>
    /// Selects the series nearest the pressed point, so its SelectionChanged fires.
    /// </summary>
    private static readonly IViewCommand<OxyMouseDownEventArgs> SeriesSelect = new DelegatePlotCommand<OxyMouseDownEventArgs>((view, controller, args) => {
      var model = view.ActualModel as OxyPlotExtensions.Model.ExtPlotModel;
      model?.GetSeriesFromPoint(args.Position)?.Select();
    });

    public Chart2DViewController() {
      this.UnbindMouseDown(OxyMouseButton.Right);
      this.UnbindMouseDown(OxyMouseButton.Left);

      // Both bindings stay because BindCore below adds without removing earlier ones, and commands
      // run in the order they were bound.
      this.BindMouseDown(OxyMouseButton.Right, SeriesSelect);
      this.BindMouseDown(OxyMouseButton.Right, PlotCommands.SnapTrack);

      this.BindMouseDown(OxyMouseButton.Left, SeriesSelect);
      this.BindMouseDown(OxyMouseButton.Left, PlotCommands.PanAt);

      this.UnbindKeyDown(OxyKey.C, OxyModifierKeys.Control | OxyModifierKeys.Alt);
    }

    /// <summary>
    /// Binds the specified InputGesture to the specified command.
    /// </summary>
    /// <param name="gesture">The gesture.</param>
    /// <param name="command">The command.</param>
    public override void Bind(OxyMouseDownGesture gesture, IViewCommand<OxyMouseDownEventArgs> command) {
      //Bind specific gesture and command
      if (command != null) {
        // A null command adds nothing, and an existing binding for the gesture is kept.
        this.InputCommandBindings.Add(new InputCommandBinding(gesture, command));
      }
    }

    /// <summary>
    /// Gets the commands that are bound to the specified gesture.
    /// </summary>
    /// <param name="gesture">The input gesture.</param>
    /// <returns>One ore more commands.</returns>
    private InputCommandBinding[] GetCommands(OxyInputGesture gesture) {
      //Get command according specify gesture
      InputCommandBinding[] res = this.InputCommandBindings.Where(icb => icb.Gesture.Equals(gesture)).ToArray();
      return res;
    }

    /// <summary>
    /// Handles the specified input gesture.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <param name="gesture">The input gesture.</param>
    /// <param name="args">The input event arg</param>
    /// <returns>
    /// True if the gesture was handled.
    /// </returns>
    public sealed override bool HandleGesture(IView view, OxyInputGesture gesture, OxyInputEventArgs args) {
      //Get list of command that attached source of gesture
      InputCommandBinding[] commandBondings = this.GetCommands(gesture);
      // Every bound command runs even after one fails. A gesture with no bindings still reports
      // handled.
      bool res = true;
      foreach (var ic in commandBondings) {
        if (!this.HandleCommand(ic.Command, view, args)) {
          res = false;
        }
      }

      return res;
    }

    /// <summary>
    /// Handles mouse down events.
    /// </summary>
    /// <param name="view">The view.</param>
    /// <param name="args">The <see cref="OxyMouseDownEventArgs"/> instance containing the event data.</param>
    public override bool HandleMouseDown(IView view, OxyMouseDownEventArgs args) {
      lock (this.GetSyncRoot(view)) {
        // Send the event to the Actual model
        if (view.ActualModel != null) {
          // The model gets the click first. If it marks it handled, no bound command runs.
          view.ActualModel.HandleMouseDown(this, args);
          if (args.Handled) {
            return true;
          }
        }

        return HandleGesture(view, new OxyMouseDownGesture(args.ChangedButton, args.ModifierKeys, args.ClickCount), args);
      }
    }
  }
}
