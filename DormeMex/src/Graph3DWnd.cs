/*
 * Builds a docked tab that shows a 3D chart for one portfolio. The constructor keeps the portfolio
 * data, sets the tab title and icon from resources, and asks Graph3DPresenter for a WPF Grid. The
 * grid's camera position and two axis labels come from the portfolio's forward-test settings and
 * its variable names.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using DormeMex.Properties;
using DormeMex.windows;

namespace DormeMex
{
    public partial class Graph3DWnd : DockContentSpec
    {
        private Grid grid;
        private readonly String currFparams;
        private PortfolioCommon.PortfolioData portfolioData;

        public Graph3DWnd(MainForm _mainForm, PortfolioCommon.PortfolioData _portfolioData)
        {
            Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            // This must be assigned before InitGrid runs below, because InitGrid reads the
            // forward-test request and the variable names from it.
            portfolioData = _portfolioData;

            InitializeComponent();

            currFparams = "";

            Text = TabText = Resources.Graph3DWnd_Graph3DWnd_3D_VaR_Analysis;

            grid = InitGrid();

            Icon = System.Drawing.Icon.FromHandle(ResourceImagesManager.Tab_Graph3D.GetHicon());
        }

        private Grid InitGrid()
        {
            // The camera X position comes from the first confidence level, Y is fixed at 10, and Z
            // comes from the evaluation period length, which is read as an int.
            var cameraXPos = portfolioData.BasePortfolio.PortfolioForwardTestRequest.GetDouble(ForwardTestRequest.ConfidenceLevel1);
            var cameraYPos = 10.0;
            var cameraZPos = portfolioData.BasePortfolio.PortfolioForwardTestRequest.GetInt(ForwardTestRequest.EvaluationPeriodLength);

            // Each label falls back to an empty string when there are too few variable names. With
            // one name the second label is empty, and with none both labels are empty.
            var variableNamesLabelContent1 = portfolioData.VariableNames.Count > 0 ? portfolioData.VariableNames[0] : "";
            var variableNamesLabelContent2 = portfolioData.VariableNames.Count > 1 ? portfolioData.VariableNames[1] : "";

            var newGrid = Graph3DPresenter.InitGrid(
                cameraXPos,
                cameraYPos,
                cameraZPos,
                variableNamesLabelContent1,
                variableNamesLabelContent2);

            return newGrid;
        }
    }
}
