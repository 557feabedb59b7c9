/*
 * Holds one process-wide settings object whose symbol addition type is read lazily from the
 * registry and written back on each change. Setting it raises a change notification.
 */
using System;
using System.Linq;

using DormeMex.EnumsType;

using SimplesNET;

namespace DormeMex.Model {
    public class GlobalSettings : Notify {

        public static readonly string RegistryPath = "AlviZo";

        private static GlobalSettings _instance;
        private static object _syncInstance = new object();

        private ESymbolAdditionType? _symbolAdditionType;

        /// <summary>
        /// Double-checked locking creates the single instance on first use only.
        /// </summary>
        public static GlobalSettings Instance {
            get {
                if (_instance == null) {
                    lock (_syncInstance) {
                        if (_instance == null) {
                            _instance = new GlobalSettings();
                        }
                    }
                }
                return _instance;
            }
        }

        public ESymbolAdditionType SymbolAdditionTypeDefault => ESymbolAdditionType.Add;

        /// <summary>
        /// The first read loads the stored value, and later reads return the cached one.
        /// </summary>
        public ESymbolAdditionType SymbolAdditionType {
            get {
                if (!_symbolAdditionType.HasValue) {
                    int ival = (int) SymbolAdditionTypeDefault;

                    // A stored number that matches no enum member falls back to the default. For
                    // example, a stored 7 with no member 7 yields Add.
                    if (RegHelpers.ReadRegistryDWORD(RegistryPath, nameof(SymbolAdditionType), ref ival) &&
                        !Enum.GetValues(typeof(ESymbolAdditionType)).Cast<ESymbolAdditionType>().Any(t => ival == (int)t)) {

                        ival = (int) SymbolAdditionTypeDefault;
                    }

                    _symbolAdditionType = (ESymbolAdditionType?) ival;
                }

                return _symbolAdditionType.Value;
            }

            set {
                _symbolAdditionType = value;
                // The value is cached before it is saved, so later reads return it without reading
                // the registry again.
                RegHelpers.SaveRegistryDWORD(RegistryPath, nameof(SymbolAdditionType), (int) value);

                OnPropertyChanged(() => SymbolAdditionType);
            }
        }

        private GlobalSettings() {
        }

    }
}
