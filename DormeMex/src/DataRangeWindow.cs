/*
 * Shows and edits the shared symbol data-range settings
 * (mainForm.PortfolioManager.SymbolsCommonSettings, exposed as Data). Data can be a back interval,
 * counted back from a start date or from now, or an explicit from/to range, along with time zone,
 * reload interval, server mode and the backtest symbol cache switch. The constructor builds the
 * controls, subscribes to environment and Verifying events, and calls LoadData. LoadData fills the
 * combos and runs Reload, which copies Data into the controls while the loaded flag is false.
 * PostLoad then sets loaded, so later control changes save back into Data and notify mainForm. A
 * thread-pool timer re-reads the server mode every 5 seconds, a one-second UI timer refreshes the
 * "now" boxes, and Dispose detaches what the constructor attached.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using DormeMex.Common;
using PMAdapterInterface;
using PMAdapterInterface.portfolio;
using System.Drawing;
using DormeMex.Controls;
using System.Globalization;
using SimplesNET;
using PortfolioCommon;
using DormeMex.Strings;
using DormeMex.windows;
using DormeMex.windows.DataRange;

using System.ComponentModel;
using System.Threading;

using ResourcesManaged.View;
using ResourcesManaged.ViewModel;

namespace DormeMex
{
	public class DataRangeWindow : DockContentSpec, IDisposable
	{
		private MainForm mainForm;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTo;
		private System.Windows.Forms.Label labelFrom1;
		private System.Windows.Forms.Label labelFrom2;
		private RadioButtonExt radioButtonDateRange;
		private RadioButtonExt radioButtonBack;
		private System.Windows.Forms.DateTimePicker dateTimePickerBack;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateTo;
		private System.Windows.Forms.DateTimePicker dateTimePickerDateFrom;
		private System.Windows.Forms.ComboBox comboBoxBackType;
		/// <summary>
		/// Combo items are added straight from this object, and selections convert with GetIndex
		/// and GetValueByIndex, so a combo index and an entry here always refer to the same value.
		/// </summary>
		private EnumStringinized<SBackInterval.BackType> backTypeNames = new EnumStringinized<SBackInterval.BackType>(new string[] {
			ResourceStr.BarsBackInterval,
			ResourceStr.DaysBackInterval});

		private PortfolioCommon.EnumStringinized<TimeZoneMode> timeZoneModes = new PortfolioCommon.EnumStringinized<TimeZoneMode>(new string[] {
			ResourceStr.LocalTimeZone,
			ResourceStr.ExchangeTimeZone});

		/// <summary>
		/// Reload and ClearReloadInterval always select index 0, so the reload choice shown starts
		/// from the first entry rather than from the stored setting.
		/// </summary>
		private PortfolioCommon.EnumStringinized<ReloadType> reloadIntervalType = new PortfolioCommon.EnumStringinized<ReloadType>(new string[] {
			ResourceStr.Disable,
			ResourceStr.AllData,
			ResourceStr.OneDay,
			ResourceStr.TwoDays,
			ResourceStr.ThreeDays,
			ResourceStr.OneWeek,
			ResourceStr.TwoWeeks,
			ResourceStr.OneMonth});

		private System.Windows.Forms.ComboBox comboBoxTimeZone;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.CheckBox buttonAnchor1;
		private System.Windows.Forms.CheckBox buttonAnchor2;

#region FIELDS
//******************************

		private PMAdapterInterface.portfolio.ISymbolsProperties data;
		/// <summary>
		/// The last end date the user chose for the date range; UpdateEnabled(true) puts it back
		/// into the picker when the range mode is shown again.
		/// </summary>
		private DateTime UserRangeTo;
		/// <summary>
		/// The last start date the user chose for the back interval, restored into
		/// dateTimePickerBack by UpdateEnabled(true).
		/// </summary>
		private DateTime UserBackFrom;
		/// <summary>
		/// Starts as Place_Holder, which CanStartRT treats as "cannot start" and the mode dialog
		/// treats as offline, until CheckServerMode reads the real mode.
		/// </summary>
		private PMAdapterInterface.portfolio.DataServerMode _dataMode = PMAdapterInterface.portfolio.DataServerMode.Place_Holder;
		/// <summary>
		/// While false, the change handlers neither write control values into Data nor send
		/// workspace or range-type notifications; Reload clears it and PostLoad sets it.
		/// </summary>
		private bool loaded = false;
		private const string _regShaper = "Shaper";

		private System.Windows.Forms.Label lblDSMTitle;
		private System.Windows.Forms.LinkLabel lnkLblDSMode;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxReloadInterval;
		private System.Windows.Forms.PictureBox imgInfo;

		/// <summary>
		/// Thread-pool timer whose callback, ServerModeSync, posts CheckServerMode every 5 seconds.
		/// </summary>
		private System.Threading.Timer _timerStateServerMode;
#endregion //***************
		
		public PMAdapterInterface.portfolio.DataServerMode DataMode 
		{ 
			get{ return _dataMode; }
			set{_dataMode = value; }
		}

		/// <summary>
		/// Stored as a DWORD in the registry under "Shaper"; isSave starts at 0, so the property is
		/// true only when the value read is exactly 1.
		/// </summary>
		public bool IsSave_RT_Minutes
		{
			get {
				int isSave = 0;

				RegHelpers.ReadRegistryDWORD(_regShaper, "SaveRTMinuteFromTick", ref isSave);
				return isSave == 1;
			}
			set {
				RegHelpers.SaveRegistryDWORD(_regShaper, "SaveRTMinuteFromTick", value ? 1 : 0);
			}
		}

		private TextBoxBackNumber textBoxBackNumber;
		private TextBox dateTimeBackNow;
		private TextBox dateTimeToNow;
		private System.Windows.Forms.Timer nowTimer;
		private System.Windows.Forms.ToolTip anchor1ToolTip;
		private System.Windows.Forms.ToolTip anchor2ToolTip;
		private System.Windows.Forms.ToolTip imgInfoToolTip;
		/// <summary>
		/// ServerModeSync runs on a timer thread and posts CheckServerMode through this context
		/// instead of calling it directly, because CheckServerMode updates controls.
		/// </summary>
		private SynchronizationContextExt syncContext = new SynchronizationContextExt();
		private System.Windows.Forms.CheckBox useCacheCheck;
		private System.Windows.Forms.Label lastCacheText;
		private System.Windows.Forms.Button clearCacheBtn;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.ToolTip cacheInfoToolTip;

		/// <summary>
		/// The order matters: controls must exist before LoadData, mainForm and data must be set
		/// before Reload reads Data, and textBoxBackNumber.Init must precede the
		/// textBoxBackNumber.Load call inside Reload. The server-mode timer has due time 0, but
		/// CheckServerMode is also called directly so the mode label is set before the first posted
		/// call arrives.
		/// </summary>
		public DataRangeWindow(MainForm _mainForm)
		{
			DateTime now = DateTime.Now.Date;
			UserRangeTo = now;
			UserBackFrom = now;

			//
			// Required for Designer support
			//
			Thread.CurrentThread.CurrentUICulture = System.Globalization.CultureInfo.CurrentUICulture;
			InitializeComponent();
			BindCommandsToMenus(_mainForm);

			mainForm = _mainForm;
			data = mainForm.PortfolioManager.SymbolsCommonSettings;

			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.SetCurrentMode ).Changes += CurrentMode_Changes;
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.StartTest ).Changes += StartTest_Changes;
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.StopTest ).Changes += StopTest_Changes;

			textBoxBackNumber.Init(this, mainForm.Environment);
			LoadData();

			mainForm.Verifying += new VerifyHandler(OnVerifying);
			Icon = System.Drawing.Icon.FromHandle(DormeMex.Properties.ResourceImagesManager.datarange_tab.GetHicon());

			_timerStateServerMode = new System.Threading.Timer(ServerModeSync, null, 0, 5000);
			CheckServerMode();
			nowTimer.Enabled = true;
		}

		/// <summary>
		/// Mode changes and test start/stop all refresh the cache label and clear button, since the
		/// cache state may differ afterwards.
		/// </summary>
		private void CurrentMode_Changes(object data)
		{
			updateSymbolCacheGroup();
		}

		private void StartTest_Changes(object data)
		{
			updateSymbolCacheGroup();
		}

		private void StopTest_Changes(object data)
		{
			updateSymbolCacheGroup();
		}

		/// <summary>
		/// Any exception from posting is swallowed, so nothing propagates out of the timer
		/// callback.
		/// </summary>
		private void ServerModeSync(object stateInfo)
		{
			try {
				syncContext.Post((__) => {
					CheckServerMode();
				}, null);

			} catch (Exception) {
			}
		}

		void BindCommandsToMenus(MainForm _mainForm)
		{
			InitGlobalHotKeys(_mainForm);
		}

		/// <summary>
		/// If reading ServerMode throws, the previous DataMode is kept. BT_Live shows the info icon
		/// with backfilling disabled, RT_Live reports it enabled, and other modes show the offline
		/// title with no backfill line. The icon also appears when RT minute saving is on; for
		/// example, RT_Live with saving off hides the icon while the tooltip still holds two lines.
		/// </summary>
		private void CheckServerMode()
		{
			if (mainForm.PortfolioManager == null) {
				return;
			}

			try {
				DataMode = mainForm.PortfolioManager.ServerMode;
			} catch (Exception) {

			}

			var sbMessage = new System.Text.StringBuilder();
			bool isView = false;
			switch (DataMode) {
				case PMAdapterInterface.portfolio.DataServerMode.BT_Live:
					isView = true;
					sbMessage.AppendLine(string.Format(DormeMex.Properties.Resources.DataBackFilling, DormeMex.Properties.Resources._disabled));
					lnkLblDSMode.Text = DormeMex.Properties.Resources.ModeTitleOnline;
					break;
				case PMAdapterInterface.portfolio.DataServerMode.RT_Live:
					sbMessage.AppendLine(string.Format(DormeMex.Properties.Resources.DataBackFilling, DormeMex.Properties.Resources._enabled));
					lnkLblDSMode.Text = DormeMex.Properties.Resources.ModeTitleOnline;
					break;
				default:
					lnkLblDSMode.Text = DormeMex.Properties.Resources.ModeTitleOffline;
					break;
			} //end switch

			if (IsSave_RT_Minutes) {
				sbMessage.AppendLine(string.Format(DormeMex.Properties.Resources.SaveRTMinuteBarStatus, DormeMex.Properties.Resources._enabled));
				isView = true;
			} else {
				sbMessage.AppendLine(string.Format(DormeMex.Properties.Resources.SaveRTMinuteBarStatus, DormeMex.Properties.Resources._disabled));
			}

			imgInfo.Visible = isView;
			imgInfoToolTip.SetToolTip(imgInfo, sbMessage.ToString());
		}

		/// <summary>
		/// Toggling Enabled off and on for a focused picker makes it commit a value still being
		/// typed, so Value is current before it is read; focus is then given back.
		/// </summary>
		private void FlushDateTimePickerValue(DateTimePicker picker)
		{
			if (picker.Focused)
			{
				picker.Enabled = !picker.Enabled;
				picker.Enabled = !picker.Enabled;
				picker.Focus();
			}
		}

		/// <summary>
		/// A VerifyingException is reported against its control and rethrown so the caller's
		/// verification fails; SaveData runs only when every check passed.
		/// </summary>
		private void OnVerifying()
		{
			try
			{
				FlushDateTimePickerValue(dateTimePickerBack);
				FlushDateTimePickerValue(dateTimePickerDateTo);
				FlushDateTimePickerValue(dateTimePickerDateFrom);

				textBoxBackNumber.Validate();
				VerifyFromToInterval();
			}
			catch (VerifyingException exc)
			{
				OnError(exc.Message, exc.Control);
				throw;
			}
			SaveData();
		}

		/// <summary>
		/// Real-time start needs a known server mode and an end tied to now. In range mode the
		/// start must also not be in the future; in back mode the anchor checkbox must be checked.
		/// </summary>
		public bool CanStartRT
		{
			get
			{
				if (PMAdapterInterface.portfolio.DataServerMode.Place_Holder == DataMode)
					return false;

				if (radioButtonDateRange.Checked)
					return buttonAnchor2.Checked && dateTimePickerDateFrom.Value <= DateTime.Now;
				else
					return (radioButtonBack.Checked && buttonAnchor1.Checked);
			}
		}

		/// <summary>
		/// With the end anchored, the start is compared with the current time, so a start of
		/// tomorrow fails even though the hidden To picker may hold a later date.
		/// </summary>
		private void VerifyFromToInterval()
		{
			if (radioButtonDateRange.Checked)
			{
				DateTime dateFrom = dateTimePickerDateFrom.Value;
				DateTime dateTo = buttonAnchor2.Checked ? DateTime.Now : dateTimePickerDateTo.Value;
				if (dateTo < dateFrom)
					throw new VerifyingException(Properties.Resources.dataRange_FromTo, dateTimePickerDateFrom);
			}
		}

		/// <summary>
		/// The radio buttons are set first; their CheckedChanged handlers run with loaded false, so
		/// they only refresh enabling, and the picker values they restore are overwritten by the
		/// following lines. The anchor checkboxes are the inverse of Data's Anchor flags.
		/// UpdateEnabled(false) keeps the dates just loaded, and the cache controls stay hidden
		/// until PostLoad checks the cache.
		/// </summary>
		public void Reload()
		{
			loaded = false;

			radioButtonBack.Checked = Data.IntervalType == PMAdapterInterface.portfolio.IntervalType.Last;
			radioButtonDateRange.Checked = Data.IntervalType == PMAdapterInterface.portfolio.IntervalType.DateRange;
			textBoxBackNumber.Load();
			comboBoxBackType.SelectedIndex = backTypeNames.GetIndex(Data.BackInterval.BT);
			dateTimePickerBack.Value = Data.BackInterval.From;
			UserBackFrom = Data.BackInterval.From.Date;
			dateTimePickerDateFrom.Value = Data.DateInterval.From;
			dateTimePickerDateTo.Value = Data.DateInterval.To;
			UserRangeTo = Data.DateInterval.To.Date;
			comboBoxTimeZone.SelectedIndex = timeZoneModes.GetIndex(Data.TimeZone);
			comboBoxReloadInterval.SelectedIndex = 0;
			buttonAnchor1.Checked = !Data.AnchorBackInterval;
			buttonAnchor2.Checked = !Data.AnchorDateInterval;
			actualizeAnchorImage(buttonAnchor1, dateTimePickerBack, dateTimeBackNow, radioButtonBack);
			actualizeAnchorImage(buttonAnchor2, dateTimePickerDateTo, dateTimeToNow, radioButtonDateRange);
			UpdateEnabled(false);
			PostLoad();
			useCacheCheck.Checked = RegistryUtils.IsUseBTSymbolCache();
			lastCacheText.Visible = false;
			clearCacheBtn.Visible = false;
		}

		/// <summary>
		/// Items must be in the combos before Reload assigns SelectedIndex values.
		/// </summary>
		private void LoadData()
		{
			comboBoxBackType.Items.AddRange(backTypeNames);
			comboBoxTimeZone.Items.AddRange(timeZoneModes);
			comboBoxReloadInterval.Items.AddRange(reloadIntervalType);

			useCacheCheck.CheckStateChanged += this.UseCacheCheck_CheckStateChanged;
			clearCacheBtn.Click += this.ClearCacheBtn_Click;

			Reload();
		}

		/// <summary>
		/// After clearing, the cache date and the button are hidden because no cache remains to
		/// show.
		/// </summary>
		private void ClearCacheBtn_Click(object sender, EventArgs e)
		{
			mainForm.Wsp.PortfolioManager.ClearBTCache();
			lastCacheText.Visible = false;
			clearCacheBtn.Visible = false;
		}

		/// <summary>
		/// With caching off, the date and clear button are hidden. With caching on and a cache
		/// present, BTCacheExist fills cacheTime, and the label shows the resource prefix followed
		/// by that time.
		/// </summary>
		private void updateSymbolCacheGroup()
		{
			if (!useCacheCheck.Checked)
			{
				lastCacheText.Visible = false;
				clearCacheBtn.Visible = false;
				return;
			}

			DateTime cacheTime = DateTime.Now;
			if (mainForm.Wsp.PortfolioManager.BTCacheExist(ref cacheTime))
			{
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRangeWindow));
				this.lastCacheText.Text = resources.GetString("LastCacheText") + cacheTime.ToString();
				lastCacheText.Visible = true;
				clearCacheBtn.Visible = true;
			}
		}

		/// <summary>
		/// The choice is saved to the registry first so that later reads of the setting see it.
		/// </summary>
		private void UseCacheCheck_CheckStateChanged(object sender, EventArgs e)
		{
			RegistryUtils.SetUseBTSymbolCache(useCacheCheck.Checked);
			updateSymbolCacheGroup();
		}

		/// <summary>
		/// From here on, control changes are saved and reported.
		/// </summary>
		private void PostLoad()
		{
			loaded = true;
			textBoxBackNumber.PostLoad();
			nowTimer.Enabled = true;

			updateSymbolCacheGroup();
		}

		/// <summary>
		/// When the text does not parse, TryParse sets barsBack to 0. Anchored back intervals store
		/// today's date, and an anchored range stores DateTime.Now, time included. User* dates are
		/// remembered only for unanchored pickers. Anchor flags are stored inverted: checked means
		/// tied to now, which is saved as false.
		/// </summary>
		public void SaveData()
		{
			Data.IntervalType = (radioButtonBack.Checked ? IntervalType.Last : IntervalType.DateRange);
			int barsBack = 1;
			Int32.TryParse(textBoxBackNumber.Text, out barsBack);
			if (!buttonAnchor1.Checked)
				UserBackFrom = dateTimePickerBack.Value.Date;
			Data.BackInterval = new SBackInterval(backTypeNames.GetValueByIndex( comboBoxBackType.SelectedIndex), buttonAnchor1.Checked ? DateTime.Now.Date : dateTimePickerBack.Value.Date,
																									 barsBack);
			if (!buttonAnchor2.Checked)
				UserRangeTo = dateTimePickerDateTo.Value;
			Data.DateInterval = new SDateInterval(	dateTimePickerDateFrom.Value,
													buttonAnchor2.Checked ? DateTime.Now : dateTimePickerDateTo.Value);
			Data.TimeZone = timeZoneModes.GetValueByIndex(comboBoxTimeZone.SelectedIndex);
			Data.ReloadIntervalType = reloadIntervalType.GetValueByIndex(comboBoxReloadInterval.SelectedIndex);
			Data.AnchorBackInterval = !buttonAnchor1.Checked;
			Data.AnchorDateInterval = !buttonAnchor2.Checked;
		}

		public void ClearReloadInterval()
		{
			comboBoxReloadInterval.SelectedIndex = 0;
		}

		public PMAdapterInterface.portfolio.ISymbolsProperties Data
		{
			get { return data; }
		}


		/// <summary>
		/// Each group is enabled only when its radio button is checked. Within the active group, a
		/// checked anchor shows the read-only "now" box instead of the picker, while an inactive
		/// group always shows its picker. With is_restore_user_end_dates true, the remembered user
		/// dates go back into the visible pickers.
		/// </summary>
		public void UpdateEnabled(bool is_restore_user_end_dates)
		{
			textBoxBackNumber.Enabled = radioButtonBack.Checked;
			comboBoxBackType.Enabled = radioButtonBack.Checked;
			dateTimePickerBack.Enabled = radioButtonBack.Checked;
			labelFrom1.Enabled = radioButtonBack.Checked;
			if (radioButtonBack.Checked) {
				dateTimePickerBack.Visible = !buttonAnchor1.Checked;
				dateTimeBackNow.Visible = buttonAnchor1.Checked;
				if (is_restore_user_end_dates)
					dateTimePickerBack.Value = UserBackFrom;
			} else {
				dateTimePickerBack.Visible = true;
				dateTimeBackNow.Visible = false;
			}
			dateTimePickerDateFrom.Enabled = radioButtonDateRange.Checked;
			dateTimePickerDateTo.Enabled = radioButtonDateRange.Checked;
			if (radioButtonDateRange.Checked) {
				dateTimePickerDateTo.Visible = !buttonAnchor2.Checked;
				dateTimeToNow.Visible = buttonAnchor2.Checked;
				if (is_restore_user_end_dates)
					dateTimePickerDateTo.Value = UserRangeTo;
			} else {
				dateTimePickerDateTo.Visible = true;
				dateTimeToNow.Visible = false;
			}
			labelFrom2.Enabled = radioButtonDateRange.Checked;
			labelTo.Enabled = radioButtonDateRange.Checked;
			buttonAnchor1.Enabled = radioButtonBack.Checked;
			buttonAnchor2.Enabled = !radioButtonBack.Checked;
			SendWorkspaceChanged();
		}

		/// <summary>
		/// Suppressed while Reload is filling controls, so loading settings does not mark the
		/// workspace as changed.
		/// </summary>
		private void SendWorkspaceChanged()
		{
			if (loaded)
				mainForm.WspChanged();
		}

		private void SendDataRangeTypeChanged()
		{
			if (loaded)
				mainForm.DataRangeTypeChanged();
		}

		/// <summary>
		/// Switching modes raises CheckedChanged on both radio buttons, so saving and notification
		/// run once for each of them.
		/// </summary>
		private void radioButtonBack_CheckedChanged(object sender, EventArgs e)
		{
			if (loaded)
				SaveData();
			UpdateEnabled(true);
			SendDataRangeTypeChanged();
		}

		private void radioButtonDateRange_CheckedChanged(object sender, EventArgs e)
		{
			if (loaded)
				SaveData();
			UpdateEnabled(true);
			SendDataRangeTypeChanged();
		}

		private void button2_Click(object sender, EventArgs e)
		{
			List<GridRangeOwned> grossy = new List<GridRangeOwned>();
			grossy.Add(new GridRangeOwned(1, new GridRange(new GridRC(0, 3), new GridRC(1, 4))));
			grossy.Add(new GridRangeOwned(3, new GridRange(new GridRC(1, 3), new GridRC(1, 4))));
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.Select ).Generate(grossy);
		}

#region Dispose
//******************************
		public void Dispose()
		{
			// Stops both timers and removes every handler the constructor attached before the base
			// disposal, so no callback reaches this window after it is disposed.
			nowTimer.Enabled = false;
			if (null != _timerStateServerMode) {
				_timerStateServerMode.Dispose();
			}

			textBoxBackNumber.Dispose();
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.SetCurrentMode ).Changes -= CurrentMode_Changes;
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.StartTest ).Changes -= StartTest_Changes;
			mainForm.Environment.EventsGenerators.GetGenerator( PMAdapterInterface.environment.EventsID.StopTest ).Changes -= StopTest_Changes;
			mainForm.Verifying -= new VerifyHandler(OnVerifying);
			base.Dispose();
		}

		/// <summary>
		/// Releases the designer container when disposing explicitly.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
#endregion //***************
		
		/// <summary>
		/// Saves only after loading, but still calls both notifiers, which do nothing themselves
		/// until loaded is set.
		/// </summary>
		private void comboBoxBackType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (loaded)
				SaveData();
			SendWorkspaceChanged();
			SendDataRangeTypeChanged();
		}

		/// <summary>
		/// Acting only while the picker has focus ignores changes made in code by Reload,
		/// UpdateEnabled and TickNow.
		/// </summary>
		private void dateTimePickerDateFrom_ValueChanged(object sender, EventArgs e)
		{
			if (dateTimePickerDateFrom.Focused)
				SendWorkspaceChanged();
		}

		/// <summary>
		/// Remembers the user's pick as a date only, dropping the time, so it can be restored after
		/// switching modes.
		/// </summary>
		private void dateTimePickerBack_ValueChanged(object sender, EventArgs e)
		{
			if(dateTimePickerBack.Focused) {
				FlushDateTimePickerValue(dateTimePickerBack);
				UserBackFrom = dateTimePickerBack.Value.Date;
				SendWorkspaceChanged();
			}
		}

		private void dateTimePickerDateTo_ValueChanged(object sender, EventArgs e)
		{
			if(dateTimePickerDateTo.Focused) {
				FlushDateTimePickerValue(dateTimePickerDateTo);
				UserRangeTo = dateTimePickerDateTo.Value.Date;
				SendWorkspaceChanged();
			}
		}

		private void comboBoxTimeZone_SelectedIndexChanged(object sender, EventArgs e)
		{
			SendWorkspaceChanged();
		}

		/// <summary>
		/// Handled on Click, after the checkbox has toggled, so actualizeAnchorImage sees the new
		/// state; Data receives the change at the next SaveData.
		/// </summary>
		private void buttonAnchor1_Click(object sender, EventArgs e)
		{
			SendWorkspaceChanged();
			actualizeAnchorImage(buttonAnchor1, dateTimePickerBack, dateTimeBackNow, radioButtonBack);
		}

		private void buttonAnchor2_Click(object sender, EventArgs e)
		{
			SendWorkspaceChanged();
			actualizeAnchorImage(buttonAnchor2, dateTimePickerDateTo, dateTimeToNow, radioButtonDateRange);
		}

		/// <summary>
		/// In the active mode, the "now" box text is refreshed every second. In the inactive mode,
		/// an anchored picker is kept at today's date, so after midnight it moves to the new day.
		/// </summary>
		void TickNow(object sender, EventArgs e)
		{
			DateTime now = DateTime.Now;
			string str = now.ToLocalTime().ToShortDateString() + "  " + now.ToLocalTime().ToLongTimeString();
			if (radioButtonBack.Checked)
				dateTimeBackNow.Text = str;
			else
				if (buttonAnchor1.Checked)
					dateTimePickerBack.Value = now.Date;
			if (radioButtonDateRange.Checked)
				dateTimeToNow.Text = str;
			else
				if (buttonAnchor2.Checked)
					dateTimePickerDateTo.Value = now.Date;
		}

		//********************************************************
		private void actualizeAnchorImage(CheckBox buttonAnchor, DateTimePicker DTpicker, TextBox NowText, RadioButton IntervalMode)
		{
			// Pin image for anchored (checked), unpin otherwise; visibility follows the same rules
			// as UpdateEnabled.
			buttonAnchor.BackgroundImage = (buttonAnchor.Checked) ? Properties.ResourceImagesManager.AnchorIconPin : Properties.ResourceImagesManager.AnchorUnpin;
			if (IntervalMode.Checked) {
				DTpicker.Visible = !buttonAnchor.Checked;
				NowText.Visible = buttonAnchor.Checked;
			} else {
				DTpicker.Visible = true;
				NowText.Visible = false;
			}
		}

		/// <summary>
		/// A blank count is replaced with "1" when the box loses focus.
		/// </summary>
		private void textBoxBackNumber_LostFocus(object sender, EventArgs e)
		{
			var txt = sender as TextBoxBackNumber;
			if (null != txt && string.IsNullOrWhiteSpace(txt.Text)) {
				txt.Text = "1";
			}
		}

		/// <summary>
		/// IsDemand is true for every mode but BT_Live, and IsOnline for every mode but
		/// Place_Holder. On OK, online with demand maps to RT_Live, online alone to BT_Live, and
		/// offline to Place_Holder.
		/// </summary>
		private void lnkLblDSMode_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			var dsmVM = new ResourcesManaged.ViewModel.DataServerModeVM();
			dsmVM.IsSave_RT_Minutes = IsSave_RT_Minutes;
			dsmVM.IsDemand = (DataMode != PMAdapterInterface.portfolio.DataServerMode.BT_Live);
			dsmVM.IsOnline = (DataMode != PMAdapterInterface.portfolio.DataServerMode.Place_Holder);
			dsmVM.IsHideSettingsShowDlg = true; // Скрываем настройки, показаваем диалог

			var dsmView = new ResourcesManaged.View.DataServerModeView(dsmVM);
			dsmView.SetWindowOwner(this.Handle);
			if (true == dsmView.ShowDialog()) {
				var mode = DataMode;
				if (dsmView.VMContext.IsOnline) {
					mode = dsmView.VMContext.IsDemand ? PMAdapterInterface.portfolio.DataServerMode.RT_Live : PMAdapterInterface.portfolio.DataServerMode.BT_Live;
				} else {
					mode = PMAdapterInterface.portfolio.DataServerMode.Place_Holder;
				}

				// The new mode is sent only while the environment is not in AT or RT mode, then
				// read back. If the engine reports another mode, or the change throws, the
				// engine's mode is kept and stored in both Data and DataMode.
				if (DataMode != mode) {
					try {
						if (!mainForm.Environment.IsCurrentModeATorRT) {
							mainForm.PortfolioManager.ServerMode = mode;
						}
						var tmp = mainForm.PortfolioManager.ServerMode;
						if (tmp != mode) {
							DSFailChangeModeVM.Show(this.Handle.ToInt64());
							mode = tmp;
						}
					} catch (Exception exc) {
						System.Diagnostics.Trace.TraceError(exc.Message);
						mode = mainForm.PortfolioManager.ServerMode;
					}
					// если смена режима не удачна - берём текущий из движка
					Data.ServerMode = DataMode = mode;
				}

				// save Settings
				IsSave_RT_Minutes = dsmView.VMContext.IsSave_RT_Minutes;

				CheckServerMode();
			}
		}

		/// <summary>
		/// Saves only after loading, so the index 0 assigned by Reload is not saved during loading.
		/// </summary>
		private void comboBoxReloadInterval_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(loaded)
				SaveData();
		}

		/// <summary>
		/// useCacheCheck is placed below label6 by the same vertical gap as between lblDSMTitle and
		/// label6, and lastCacheText one more gap lower. pictureBox2 reuses imgInfo's resources,
		/// and nowTimer starts disabled until the constructor enables it.
		/// </summary>
		private void InitializeComponent()
		{
			this.Font = Program.GlobalFont;
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataRangeWindow));
			this.comboBoxTimeZone = new System.Windows.Forms.ComboBox();
			this.comboBoxBackType = new System.Windows.Forms.ComboBox();
			this.dateTimePickerDateTo = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerDateFrom = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerBack = new System.Windows.Forms.DateTimePicker();
			this.labelTo = new System.Windows.Forms.Label();
			this.labelFrom1 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.labelFrom2 = new System.Windows.Forms.Label();
			this.radioButtonDateRange = new DormeMex.Controls.RadioButtonExt();
			this.radioButtonBack = new DormeMex.Controls.RadioButtonExt();
			this.label5 = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.buttonAnchor1 = new System.Windows.Forms.CheckBox();
			this.buttonAnchor2 = new System.Windows.Forms.CheckBox();
			this.lblDSMTitle = new System.Windows.Forms.Label();
			this.lnkLblDSMode = new System.Windows.Forms.LinkLabel();
			this.comboBoxReloadInterval = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.imgInfo = new System.Windows.Forms.PictureBox();
			this.textBoxBackNumber = new DormeMex.windows.DataRange.TextBoxBackNumber();
			this.dateTimeBackNow = new System.Windows.Forms.TextBox();
			this.dateTimeToNow = new System.Windows.Forms.TextBox();
			this.nowTimer = new System.Windows.Forms.Timer();
			this.anchor1ToolTip = new System.Windows.Forms.ToolTip();
			this.anchor2ToolTip = new System.Windows.Forms.ToolTip();
			this.imgInfoToolTip = new System.Windows.Forms.ToolTip();
			this.useCacheCheck = new System.Windows.Forms.CheckBox();
			this.lastCacheText = new System.Windows.Forms.Label();
			this.clearCacheBtn = new System.Windows.Forms.Button();
			this.cacheInfoToolTip = new System.Windows.Forms.ToolTip();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// comboBoxTimeZone
			// 
			this.comboBoxTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTimeZone.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxTimeZone, "comboBoxTimeZone");
			this.comboBoxTimeZone.Name = "comboBoxTimeZone";
			this.comboBoxTimeZone.SelectedIndexChanged += new System.EventHandler(this.comboBoxTimeZone_SelectedIndexChanged);
			// 
			// comboBoxBackType
			// 
			this.comboBoxBackType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxBackType.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxBackType, "comboBoxBackType");
			this.comboBoxBackType.Name = "comboBoxBackType";
			this.comboBoxBackType.SelectedIndexChanged += new System.EventHandler(this.comboBoxBackType_SelectedIndexChanged);
			// 
			// dateTimePickerDateTo
			// 
			resources.ApplyResources(this.dateTimePickerDateTo, "dateTimePickerDateTo");
			this.dateTimePickerDateTo.Name = "dateTimePickerDateTo";
			this.dateTimePickerDateTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDateTo.ValueChanged += new System.EventHandler(this.dateTimePickerDateTo_ValueChanged);
			// 
			// dateTimePickerDateFrom
			// 
			resources.ApplyResources(this.dateTimePickerDateFrom, "dateTimePickerDateFrom");
			this.dateTimePickerDateFrom.Name = "dateTimePickerDateFrom";
			this.dateTimePickerDateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerDateFrom.ValueChanged += new System.EventHandler(this.dateTimePickerDateFrom_ValueChanged);
			// 
			// dateTimePickerBack
			// 
			resources.ApplyResources(this.dateTimePickerBack, "dateTimePickerBack");
			this.dateTimePickerBack.Name = "dateTimePickerBack";
			this.dateTimePickerBack.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePickerBack.ValueChanged += new System.EventHandler(this.dateTimePickerBack_ValueChanged);
			// 
			// labelTo
			// 
			resources.ApplyResources(this.labelTo, "labelTo");
			this.labelTo.Name = "labelTo";
			// 
			// labelFrom1
			// 
			resources.ApplyResources(this.labelFrom1, "labelFrom1");
			this.labelFrom1.Name = "labelFrom1";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// labelFrom2
			// 
			resources.ApplyResources(this.labelFrom2, "labelFrom2");
			this.labelFrom2.Name = "labelFrom2";
			// 
			// radioButtonDateRange
			// 
			resources.ApplyResources(this.radioButtonDateRange, "radioButtonDateRange");
			this.radioButtonDateRange.Name = "radioButtonDateRange";
			this.radioButtonDateRange.TabStop = true;
			this.radioButtonDateRange.UseVisualStyleBackColor = true;
			this.radioButtonDateRange.CheckedChanged += new System.EventHandler(this.radioButtonDateRange_CheckedChanged);
			// 
			// radioButtonBack
			// 
			resources.ApplyResources(this.radioButtonBack, "radioButtonBack");
			this.radioButtonBack.Checked = true;
			this.radioButtonBack.Name = "radioButtonBack";
			this.radioButtonBack.TabStop = true;
			this.radioButtonBack.UseVisualStyleBackColor = true;
			this.radioButtonBack.CheckedChanged += new System.EventHandler(this.radioButtonBack_CheckedChanged);
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.SystemColors.ButtonShadow;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// buttonAnchor1
			// 
			resources.ApplyResources(this.buttonAnchor1, "buttonAnchor1");
			this.buttonAnchor1.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAnchor1.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonAnchor1.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.buttonAnchor1.FlatAppearance.BorderSize = 0;
			this.buttonAnchor1.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.buttonAnchor1.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonAnchor1.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.buttonAnchor1.Name = "buttonAnchor1";
			this.buttonAnchor1.UseVisualStyleBackColor = false;
			this.buttonAnchor1.Click += new System.EventHandler(this.buttonAnchor1_Click);
			// 
			// dateTimeBackNow
			// 
			this.dateTimeBackNow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dateTimeBackNow.Enabled = true;
			this.dateTimeBackNow.ReadOnly = true;
			this.dateTimeBackNow.Location = new System.Drawing.Point(266, 31);
			this.dateTimeBackNow.Name = "dateTimeBackNow";
			this.dateTimeBackNow.Size = new System.Drawing.Size(114, 20);
			this.dateTimeBackNow.Text = "18.02.2019 18:55:41";
			this.dateTimeBackNow.Visible = false;
			// 
			// buttonAnchor2
			// 
			resources.ApplyResources(this.buttonAnchor2, "buttonAnchor2");
			this.buttonAnchor2.FlatAppearance.BorderColor = System.Drawing.SystemColors.Control;
			this.buttonAnchor2.FlatAppearance.BorderSize = 0;
			this.buttonAnchor2.FlatAppearance.CheckedBackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.buttonAnchor2.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.ButtonFace;
			this.buttonAnchor2.FlatAppearance.MouseOverBackColor = System.Drawing.SystemColors.ControlLightLight;
			this.buttonAnchor2.Name = "buttonAnchor2";
			this.buttonAnchor2.UseVisualStyleBackColor = false;
			this.buttonAnchor2.Click += new System.EventHandler(this.buttonAnchor2_Click);
			// 
			// anchor1ToolTip, anchor2ToolTip
			// 
			this.anchor1ToolTip.SetToolTip(this.buttonAnchor1, DormeMex.Properties.Resources.AchorToolTip);
			this.anchor2ToolTip.SetToolTip(this.buttonAnchor2, DormeMex.Properties.Resources.AchorToolTip);
			// 
			// dateTimeToNow
			// 
			this.dateTimeToNow.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.dateTimeToNow.Enabled = true;
			this.dateTimeToNow.ReadOnly = true;
			this.dateTimeToNow.Location = new System.Drawing.Point(266, 62);
			this.dateTimeToNow.Name = "dateTimeToNow";
			this.dateTimeToNow.Size = new System.Drawing.Size(114, 20);
			this.dateTimeToNow.Text = "18.02.2019 18:55:41";
			this.dateTimeToNow.Visible = false;
			// 
			// lblDSMTitle
			// 
			resources.ApplyResources(this.lblDSMTitle, "lblDSMTitle");
			this.lblDSMTitle.Name = "lblDSMTitle";
			// 
			// lnkLblDSMode
			// 
			resources.ApplyResources(this.lnkLblDSMode, "lnkLblDSMode");
			this.lnkLblDSMode.Name = "lnkLblDSMode";
			this.lnkLblDSMode.TabStop = true;
			this.lnkLblDSMode.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLblDSMode_LinkClicked);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// comboBoxReloadInterval
			// 
			this.comboBoxReloadInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxReloadInterval.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxReloadInterval, "comboBoxReloadInterval");
			this.comboBoxReloadInterval.Name = "comboBoxReloadInterval";
			this.comboBoxReloadInterval.SelectedIndexChanged += new System.EventHandler(this.comboBoxReloadInterval_SelectedIndexChanged);
			this.comboBoxBackType.Enabled = false;
			// 
			// imgInfo
			// 
			resources.ApplyResources(this.imgInfo, "imgInfo");
			this.imgInfo.Name = "imgInfo";
			this.imgInfo.TabStop = false;
			this.imgInfo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.imgInfo.Image = VisualLibrary.DpiAwareImage.ImageByImageCode("InformationMC_16").BitmapSrc;
			this.imgInfoToolTip.SetToolTip(this.imgInfo, "");
			// 
			// textBoxBackNumber
			// 
			resources.ApplyResources(this.textBoxBackNumber, "textBoxBackNumber");
			this.textBoxBackNumber.Name = "textBoxBackNumber";
			// 
			// nowTimer
			// 
			this.nowTimer.Enabled = false;
			this.nowTimer.Interval = 1000;
			this.nowTimer.Tick += new System.EventHandler(this.TickNow);
			// 
			// useCacheCheck
			// 
			this.useCacheCheck.Left = this.label6.Left + 4;
			this.useCacheCheck.Top = this.label6.Top + this.label6.Top - this.lblDSMTitle.Top;
			this.useCacheCheck.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.useCacheCheck.AutoSize = true;
			this.useCacheCheck.Text = resources.GetString("useCacheCheckText");
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "imgInfo");
			this.pictureBox2.TabStop = false;
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBox2.Image = VisualLibrary.DpiAwareImage.ImageByImageCode("InformationMC_16").BitmapSrc;
			this.pictureBox2.Top = this.useCacheCheck.Top;
			this.cacheInfoToolTip.SetToolTip(this.pictureBox2, resources.GetString("CacheToolTip"));
			// 
			// lastCacheText
			// 
			this.lastCacheText.Left = this.useCacheCheck.Left + 16;
			this.lastCacheText.Top = this.useCacheCheck.Top + this.label6.Top - this.lblDSMTitle.Top;
			this.lastCacheText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lastCacheText.AutoSize = true;
			this.lastCacheText.Text = resources.GetString("LastCacheText") + DateTime.Now.ToString();
			this.lastCacheText.Visible = false;
			// 
			// clearCacheBtn
			// 
			this.clearCacheBtn.Left = this.dateTimePickerDateTo.Left;
			this.clearCacheBtn.Top = this.lastCacheText.Top - 4;
			this.clearCacheBtn.Text = resources.GetString("clearCacheBtnText");
			this.clearCacheBtn.Visible = false;
			// 
			// DataRangeWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBoxBackNumber);
			this.Controls.Add(this.lnkLblDSMode);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.comboBoxReloadInterval);
			this.Controls.Add(this.imgInfo);
			this.Controls.Add(this.lblDSMTitle);
			this.Controls.Add(this.buttonAnchor2);
			this.Controls.Add(this.buttonAnchor1);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.comboBoxTimeZone);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.comboBoxBackType);
			this.Controls.Add(this.dateTimePickerDateTo);
			this.Controls.Add(this.dateTimePickerDateFrom);
			this.Controls.Add(this.radioButtonBack);
			this.Controls.Add(this.dateTimePickerBack);
			this.Controls.Add(this.labelTo);
			this.Controls.Add(this.radioButtonDateRange);
			this.Controls.Add(this.labelFrom1);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.labelFrom2);
			this.Controls.Add(this.dateTimeBackNow);
			this.Controls.Add(this.dateTimeToNow);
			this.Controls.Add(this.useCacheCheck);
			this.Controls.Add(this.lastCacheText);
			this.Controls.Add(this.clearCacheBtn);
			this.Name = "DataRangeWindow";
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
