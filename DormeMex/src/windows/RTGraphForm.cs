/*
 * Dockable form that fills itself with a chart host. It forwards real-time start, stop and
 * line-style changes to the chart's Context when one exists.
 */
using PortfolioCommon.dialogs.controls;
using PMAdapterInterface.portfolio;
using System.Drawing;

namespace DormeMex.windows
{
    public class RTGraphForm : DockContentSpec
    {
        MainForm m_mainForm;
        // A Chart2DWinFormsProxyControl, or its empty place under Mono (see WpfHost); late-bound so
        // that this form loads there.
        dynamic _grafControl;

        public RTGraphForm( MainForm _mainForm )
        {
            m_mainForm = _mainForm;
            System.Threading.Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;

            InitializeComponent();
            // The tab icon is built from the handle of the resource bitmap.
            Icon = System.Drawing.Icon.FromHandle( Properties.ResourceImagesManager.Tab_ForwardPerformanceGraph.GetHicon() );
        }

        public void StartRT( IPortfolioManager manager, PerformanceLines performanceLineStyles, string sign )
        {
            // Each forwarding method checks Context first, so a call made while the chart has no
            // context does nothing.
            if( _grafControl.Context != null )
                _grafControl.Context.StartRT( manager, performanceLineStyles, sign );
        }

        public void StopRT()
        {
            if( _grafControl.Context != null )
                _grafControl.Context.StopRT();
        }

        public void OnLinesChanged( PerformanceLines lines )
        {
            if( _grafControl.Context != null )
                _grafControl.Context.OnLinesChanged( lines, true, true );
        }
        
        protected override void Dispose( bool disposing )
        {
            // The chart's ExtDispose runs after the base form is disposed and receives the same
            // disposing flag.
            base.Dispose( disposing );
            _grafControl.ExtDispose( disposing );
        }

        /// <summary>
        /// The chart is created through WpfHost.Create from a factory, docked to fill the form, and
        /// added to Controls before the dock panel.
        /// </summary>
        private void InitializeComponent()
        {
            _grafControl = DormeMex.Controls.WpfHost.Create( () => new DormeMex.Controls.Chart2DWinFormsProxyControl() );

			SuspendLayout();

			this.Controls.Add( this._grafControl );
			this._grafControl.Dock = System.Windows.Forms.DockStyle.Fill;
			_grafControl.Location = new System.Drawing.Point( 0, 0 );
			_grafControl.Name = "graph_panel";
			_grafControl.Size = new System.Drawing.Size( 272, 238 );
			_grafControl.TabIndex = 1;

			this.AutoScaleDimensions	= new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode			= System.Windows.Forms.AutoScaleMode.Font;

			this.ClientSize				= new System.Drawing.Size( 284, 262 );
			this.Controls.Add( this.DockPanel );
			this.Name					= "RTGraphForm";
			this.TabText                = DormeMex.Properties.Resources.RTGraphForm_InitializeComponent_Performance_Graph;
            this.Text                   = DormeMex.Properties.Resources.RTGraphForm_InitializeComponent_Performance_Graph;

			ResumeLayout(false);
			PerformLayout();
        }
    }
}
