/*
 * Docked window that hosts a TradeManagerControl, forwards its persisted layout and workspace
 * strings, and tells the owning MainForm whenever that control's workspace content changes. On
 * Load it restores the control from the owner's saved ATOPTState string.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using PowerLanguage.TradeManager.Binding;
using DormeMex.Properties;

#endregion

namespace DormeMex.windows {
    public class ATOPT : DockContentSpec {
        readonly MainForm m_owner;
        IContainer components;
        TradeManagerControl m_tm;

        public ATOPT()
            : this(null) {}
        public ATOPT(MainForm _mf) {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            InitializeComponent();
            m_owner = _mf;
            // The lambda reads m_owner, so each content change calls WspChanged on the form passed
            // to the constructor.
            m_tm.WSPContentChanged += (sender, eventArgs) => m_owner.WspChanged();

            Icon = System.Drawing.Icon.FromHandle(ResourceImagesManager.Tab_Tracker.GetHicon());
        }

        public string LayoutPersistData {
            get { return m_tm.LayoutPersistData; }
            set { m_tm.LayoutPersistData = value; }
        }

        public string WspPersistData {
            get { return m_tm.WspPersistData; }
            set { m_tm.WspPersistData = value; }
        }

        void ATOPT_Load(object sender, EventArgs e) {
            var data = m_owner.Wsp.ATOPTState;
            // A null or empty saved string is skipped, leaving the control in its freshly
            // initialized state.
            if (!string.IsNullOrEmpty(data))
                WspPersistData = data;
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                m_tm.Dispose();
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ATOPT));
            m_tm = new TradeManagerControl();
            SuspendLayout();
            // 
            // m_tm
            // 
            resources.ApplyResources(m_tm, "m_tm");
            m_tm.Name = "m_tm";
            // 
            // ATOPT
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tm);
            Name = "ATOPT";
            Load += ATOPT_Load;
            Controls.SetChildIndex(m_tm, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
