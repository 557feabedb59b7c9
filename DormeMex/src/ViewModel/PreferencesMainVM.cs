/*
 * Holds a working copy of the symbol addition type for a preferences page. The copy starts from
 * the GlobalSettings singleton and is written back to it, and is exposed both as a value and as an
 * index into the enum values for a list control.
 */
using DormeMex.EnumsType;
using DormeMex.Helper;
using DormeMex.Model;
using SimplesNET;
using System.Linq;

namespace DormeMex.ViewModel
{
    public class PreferencesMainVM : Notify
    {
        static public GlobalSettings GSettings { get { return GlobalSettings.Instance; } }

        /// <summary>
        /// Read when the instance is created, so the copy reflects the global setting at that
        /// moment.
        /// </summary>
        private ESymbolAdditionType _symbolAdditionType = GSettings.SymbolAdditionType;
        public ESymbolAdditionType SymbolAdditionType
        {
            get { return _symbolAdditionType; }
            set
            {
                _symbolAdditionType = value;
                OnPropertyChanged(() => SymbolAdditionType);
                // Also raised so that an index-bound list follows a value change.
                OnPropertyChanged(() => SymbolAdditionTypeSelectedIndex);
            }
        }

        /// <summary>
        /// Holds the values in GetValues order; SymbolAdditionTypeView lists their resource names
        /// in that same order, so one index picks the same entry in both.
        /// </summary>
        private static ESymbolAdditionType[] _symbolAdditionTypes = System.Enum.GetValues(typeof(ESymbolAdditionType)).Cast<ESymbolAdditionType>().ToArray();
        public System.Collections.Generic.IEnumerable<string> SymbolAdditionTypeView
        {
            get { return _symbolAdditionTypes.Select(t => Utils.ToResourceName(t)); }
        }

        public int SymbolAdditionTypeSelectedIndex
        {
            get { return _symbolAdditionTypes.IndexOf(SymbolAdditionType); }
            set
            {
                if (value >= 0 && value < _symbolAdditionTypes.Length)
                {
                    SymbolAdditionType = _symbolAdditionTypes[value];
                }
                else
                {
                    // An out-of-range index leaves the value unchanged and re-notifies, so the
                    // view snaps back to the current index.
                    OnPropertyChanged(() => SymbolAdditionTypeSelectedIndex);
                }
            }
        }

        public PreferencesMainVM()
        {

        }

        public void InitToDefault()
        {
            SymbolAdditionType = GSettings.SymbolAdditionType;
        }

        public void ApplyAndSave()
        {
            // This is the only place the edited value reaches the global settings; InitToDefault
            // and Revert both reload from them.
            GSettings.SymbolAdditionType = SymbolAdditionType;
        }

        public void Revert()
        {
            SymbolAdditionType = GSettings.SymbolAdditionType;
        }
    }
}
