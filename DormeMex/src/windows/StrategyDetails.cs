/*
 * Docked window that fills itself with a StrategyDetailsControl and passes through that control's
 * layout and workspace persistence strings and its ChartingEvents object. On Load it restores the
 * control from the owner's saved StrategyDetailsState string.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using DormeMex.Controls;

#endregion

namespace DormeMex.windows {
    public class StrategyDetails : DockContentSpec {
        readonly MainForm m_owner;
        IContainer components;
        StrategyDetailsControl m_tm;

        public StrategyDetails()
            : this(null) {}
        public StrategyDetails(MainForm _mf) {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
            InitializeComponent();
            m_owner = _mf;
        }

        public string LayoutPersistData {
            get { return m_tm.LayoutPersistData; }
            set { m_tm.LayoutPersistData = value; }
        }

        public string WspPersistData {
            get { return m_tm.WspPersistData; }
            set { m_tm.WspPersistData = value; }
        }

        public object ChartingEvents {
            get { return m_tm.ChartingEvents; }
        }

        void StrategyDetails_Load(object sender, EventArgs e) {
            // Reads m_owner, so this window needs the MainForm passed to its constructor; a null
            // or empty saved string leaves the control as initialized.
            var data = m_owner.Wsp.StrategyDetailsState;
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
            m_tm = new StrategyDetailsControl();
            SuspendLayout();
            // 
            // m_tm
            // 
            m_tm.Dock = DockStyle.Fill;
            m_tm.Location = new System.Drawing.Point(0, 0);
            m_tm.Name = "m_tm";
            m_tm.Size = new System.Drawing.Size(880, 356);
            m_tm.TabIndex = 0;
            // 
            // StrategyDetails
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(880, 356);
            Controls.Add(m_tm);
            Name = "StrategyDetails";
            TabText = "Strategy Details";
            Text = "Strategy Details";
            Load += StrategyDetails_Load;
            Controls.SetChildIndex(m_tm, 0);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
