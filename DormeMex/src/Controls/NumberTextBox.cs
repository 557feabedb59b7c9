using System;
using System.Windows.Forms;
using DormeMex.Common;
using PMAdapterInterface.environment;

namespace DormeMex.Controls
{
    /// <summary>
    /// A text box of a number that a window of type T loads, checks and saves. Subclasses say what
    /// Load, Save and Validate do; the checks throw VerifyingException with their message and this
    /// control.
    /// </summary>
    public abstract class NumberTextBox<T> : TextBox
    {
        protected T host;
        protected IEnvironment env;
        bool loaded;

        public virtual void Init(T _host, IEnvironment _env)
        {
            host = _host;
            env = _env;
            loaded = false;
        }

        public virtual void Save() { }

        public virtual void Load() { }

        public virtual void Validate() { }

        /// <summary>
        /// Called once the window has loaded its values: from then on an edit the user types marks
        /// the workspace changed.
        /// </summary>
        public void PostLoad()
        {
            loaded = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (loaded && Focused && env != null)
                env.EventsGenerators.GetGenerator(EventsID.WorkspaceChangedEvent).Generate(null);
        }

        /// <summary>The text as a number of this box's kind; false when it is none.</summary>
        protected abstract bool TryGetValue(out double value);

        protected void VerifyTextBoxIsntEmty(string message)
        {
            if (string.IsNullOrWhiteSpace(Text))
                throw new VerifyingException(message, this);
        }

        /// <summary>min &lt;= value &lt;= max.</summary>
        protected bool ValidateInterval(double min, double max)
        {
            double value;
            return TryGetValue(out value) && min <= value && value <= max;
        }

        /// <summary>min &lt; value &lt;= max.</summary>
        protected bool ValidateOpenLeftInterval(double min, double max)
        {
            double value;
            return TryGetValue(out value) && min < value && value <= max;
        }
    }

    /// <summary>A whole number between MinValue and MaxValue.</summary>
    public class IntTextBox<T> : NumberTextBox<T>
    {
        public int MinValue { get; set; } = 1;
        public int MaxValue { get; set; } = int.MaxValue;

        protected override bool TryGetValue(out double value)
        {
            int number;
            bool ok = int.TryParse(Text, out number);
            value = number;
            return ok;
        }

        /// <summary>format takes MinValue as {0} and MaxValue as {1}.</summary>
        protected void VerifyTextBoxValueRange(string format)
        {
            if (!ValidateInterval(MinValue, MaxValue))
                throw new VerifyingException(string.Format(format, MinValue, MaxValue), this);
        }
    }

    /// <summary>A number in the current culture's format.</summary>
    public class DoubleTextBox<T> : NumberTextBox<T>
    {
        protected override bool TryGetValue(out double value)
        {
            return double.TryParse(Text, out value);
        }
    }
}
