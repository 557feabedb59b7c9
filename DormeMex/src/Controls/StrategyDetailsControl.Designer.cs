namespace DormeMex.Controls
{
  partial class StrategyDetailsControl
  {
    private System.ComponentModel.IContainer components = null;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StrategyDetailsControl));
      this.m_orders_page = new StrategyOrders();
      this.tabControl1 = new System.Windows.Forms.TabControl();
      this.m_strategy_chart = new System.Windows.Forms.TabPage();
      this.m_chart = new MCChartingManaged.ChartWindow();
      this.tabControl1.SuspendLayout();
      this.m_strategy_chart.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_orders_page
      // 
      this.m_orders_page.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_orders_page.Location = new System.Drawing.Point(4, 22);
      this.m_orders_page.Name = "m_orders_page";
      this.m_orders_page.Size = new System.Drawing.Size(945, 353);
      this.m_orders_page.TabIndex = 0;
      this.m_orders_page.Text = "Strategy Orders";
      this.m_orders_page.UseVisualStyleBackColor = true;
      // 
      // tabControl1
      // 
      this.tabControl1.Controls.Add(this.m_orders_page);
      this.tabControl1.Controls.Add(this.m_strategy_chart);
      this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tabControl1.Location = new System.Drawing.Point(0, 0);
      this.tabControl1.Name = "tabControl1";
      this.tabControl1.SelectedIndex = 0;
      this.tabControl1.Size = new System.Drawing.Size(953, 379);
      this.tabControl1.TabIndex = 1;
      // 
      // m_strategy_chart
      // 
      this.m_strategy_chart.Controls.Add(this.m_chart);
      this.m_strategy_chart.Location = new System.Drawing.Point(4, 22);
      this.m_strategy_chart.Name = "m_strategy_chart";
      this.m_strategy_chart.Size = new System.Drawing.Size(945, 353);
      this.m_strategy_chart.TabIndex = 1;
      this.m_strategy_chart.Text = "Strategy Chart";
      this.m_strategy_chart.UseVisualStyleBackColor = true;
      // 
      // m_chart
      // 
      this.m_chart.Dock = System.Windows.Forms.DockStyle.Fill;
      this.m_chart.Location = new System.Drawing.Point(0, 0);
      this.m_chart.Name = "panel1";
      this.m_chart.Size = new System.Drawing.Size(945, 353);
      this.m_chart.TabIndex = 0;
      // 
      // StrategyDetailsControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.tabControl1);
      this.Name = "StrategyDetailsControl";
      this.Size = new System.Drawing.Size(953, 379);
      this.Load += new System.EventHandler(this.StrategyDetailsControl_Load);
      this.tabControl1.ResumeLayout(false);
      this.m_strategy_chart.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    private StrategyOrders m_orders_page;
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage m_strategy_chart;
    private System.Windows.Forms.UserControl m_chart;
  }
}
