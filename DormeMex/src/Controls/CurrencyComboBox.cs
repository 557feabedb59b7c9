/*
 * A WinForms combo box that edits a portfolio's currency and keeps it in step with the
 * IPortfolioProperties it was given. Init must run first: it stores the data and environment,
 * fills the list and wires both directions. Later model changes reload the selection through Load,
 * while a user selection raises the workspace-changed event and writes back through Save. The
 * can_generate_event flag mutes that write-back while the selection is set in code.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PMAdapterInterface.environment;
using PMAdapterInterface.portfolio;

namespace DormeMex.Controls
{
  public class CurrencyComboBox : ComboBox
  {
    private IEnvironment m_env;
    private IPortfolioProperties m_data;
    private bool can_generate_event = true;
    public CurrencyComboBox()
    {
      this.GenerateWspChanges = true;
    }

    public void Init(IPortfolioProperties _data, IEnvironment _env)
    {
      this.m_env = _env;
      this.m_data = _data;      
      m_data.Currency.Changed += this.Currency_Changed;
      this.SelectedIndexChanged += CurrencyComboBox_SelectedIndexChanged;
      List<string> items = new List<string>();
      items.AddRange(m_data.Currency.Items);
      // "None" is taken out before sorting and added first, so it appears once and sits at index
      // 0. Source items USD, None, EUR become None, EUR, USD.
      items.Remove("None");
      items.Sort();
      Items.Add("None");
      Items.AddRange(items.ToArray());
      // Init subscribes to SelectedIndexChanged above, so without this flag the initial selection
      // would already save and raise workspace-changed.
      can_generate_event = false;
      try
      {
        this.SelectedIndex = 0;
      }
      finally
      {
        can_generate_event = true;
      }      
    }

    private void Currency_Changed(object sender, EventArgs e)
    { this.Load(); }

    public bool GenerateWspChanges
    { get; set; }

    public void Load()
    {
      can_generate_event = false;
      try
      {
        this.SelectedItem = m_data.Currency.Value;
      }
      finally
      {
        can_generate_event = true;
      }      
    }
    public void Save()
    {
      m_data.Currency.Value = this.SelectedItem.ToString();
    }
    void CurrencyComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (can_generate_event && GenerateWspChanges)
      {
        this.m_env.EventsGenerators.GetGenerator(EventsID.WorkspaceChanged).Generate(null);
        this.Save();
      }
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (m_data != null)
          m_data.Currency.Changed -= this.Currency_Changed;
        this.SelectedIndexChanged -= CurrencyComboBox_SelectedIndexChanged;
      }
      base.Dispose(disposing);
    }
  }
}
