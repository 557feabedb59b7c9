/*
 * Stores portfolio window layout in user-scoped application settings, keeping each object-typed
 * setting as a string. PortfolioGUISettingsData carries form bounds, window state, a dock layout
 * byte block and a grid width. It writes them together with a version number, so data saved by
 * older versions can still be read. Its deserialization constructor chains through per-version
 * readers and gives fixed values to fields that older data lacks. PortfolioGUISettings turns such
 * objects, and RTGUISettings, into strings through SerializeUtils and keeps them under four named
 * settings, handled by the provider type named in its SettingsProvider attribute.
 */
using System;
using System.Configuration;
using System.Configuration.Provider;
using System.Configuration.Internal;
using System.Runtime.Serialization;
using System.Drawing;
using System.Windows.Forms;

using Aga.Controls.Tree;

using PowerLanguage;

namespace DormeMex.Persist
{
    [Serializable]
    public class PortfolioGUISettingsData
    : ISerializable
    {
        public Rectangle mainFormRect;
        public FormWindowState windowState;
        public byte[] dockLayout;
        public int gridControlWidth;


        #region Version 1

        /// <summary>
        /// Version written by GetObjectData. Loading never overwrites it, so an object read from
        /// older data is saved again as version 3 with every current key.
        /// </summary>
        public int thisClassVersion = 3;

        #endregion

        #region Version 2
        /// <summary>
        /// Added in version 2; it is read back only from data whose stored version is 2 or higher.
        /// </summary>
        public int newValue = 22;
        #endregion

        #region Version 3

        /// <summary>
        /// Added in version 3; it is read back only when the stored version is not below
        /// thisClassVersion.
        /// </summary>
        public int newestValue = 23;
        #endregion

        public PortfolioGUISettingsData()
        {
        }

        #region ISerializable members: Deserialize for compatibility reasons


        // Deserialization constructor.
        protected PortfolioGUISettingsData(SerializationInfo info, StreamingContext context)
        {
            // Each version step reads the stored version for itself. V2 runs first so all older
            // fields are filled before this step decides on newestValue. Example: data saved as
            // version 2 gets rect, state, layout and width from V1, newValue from the stream, and
            // newestValue = 34 because 3 > 2.
            Int32 oldVersionLoaded = info.GetInt32("thisClassVersion");
            PortfolioGUISettingsData_V2(info, context);
            // thisClassVersion still holds its initializer value 3 here, because field
            // initializers run before this constructor body.
            if (thisClassVersion > oldVersionLoaded)
            {
                newestValue = 34;
            }
            else
            {
                newestValue = info.GetInt32("newestValue");
            }
        }

        private void PortfolioGUISettingsData_V2(SerializationInfo info, StreamingContext context)
        {
            Int32 oldVersionLoaded = info.GetInt32("thisClassVersion");
            PortfolioGUISettingsData_V1(info, context);
            // Data saved as version 1 has no newValue entry, and GetInt32 throws on a missing key,
            // so 33 is assigned instead.
            if (2 > oldVersionLoaded)
            {
                newValue = 33;
            }
            else
            {
                newValue = info.GetInt32("newValue");
            }
        }

        private void PortfolioGUISettingsData_V1(SerializationInfo info, StreamingContext context)
        {
            info.GetInt32("thisClassVersion");

            // These four entries are written by every version, so they are read without a version
            // check; GetValue throws if one is missing.
            mainFormRect = (Rectangle)info.GetValue("mainFormRect", typeof(Rectangle));
            windowState = (FormWindowState)info.GetValue("windowState", typeof(FormWindowState));
            dockLayout = (byte[])info.GetValue("dockLayout", typeof(byte[]));
            gridControlWidth = info.GetInt32("gridControlWidth");

        }

        // Serialization function.
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Every key of every version is written, so the stored version must match the newest
            // reader. A new field needs a higher version, a new step in the reader chain and a
            // matching AddValue here.
            info.AddValue("thisClassVersion", thisClassVersion);

            info.AddValue("mainFormRect", mainFormRect);
            info.AddValue("windowState", windowState);
            info.AddValue("dockLayout", dockLayout);
            info.AddValue("gridControlWidth", gridControlWidth);

            info.AddValue("newValue", newValue);

            info.AddValue("newestValue", newestValue);
        }
        #endregion
    }


    /// <summary>
    /// ApplicationSettingsBase stores only the properties marked with a scope attribute, which here
    /// are the four string properties. The typed properties above them only convert to and from
    /// those strings.
    /// </summary>
    [SettingsProviderAttribute("DormeMex.Persist.RegistrySettingsProvider, AlviZo")]
    public class PortfolioGUISettings : ApplicationSettingsBase
    {
        static string ToBase64String(object _data)
        {
            return SerializeUtils.Save(_data);
        }

        static object FromBase64String(string _data)
        {
            return SerializeUtils.Load(_data);
        }

        public PortfolioGUISettingsData GUISettings
        {
            get
            {
                // An empty or missing string means nothing was saved, and null is returned without
                // deserializing. A stored object of another type makes the cast throw
                // InvalidCastException.
                if (!string.IsNullOrEmpty(GUISettings3))
                {
                    var ret = FromBase64String(GUISettings3);
                    return (PortfolioGUISettingsData)ret;
                }
                else
                    return null;
            }
            set
            {
                GUISettings3 = ToBase64String(value);
            }
        }

        public RTGUISettings RTGUISettings
        {
            get
            {
                if (!string.IsNullOrEmpty(RTGUISettings3))
                {
                    var ret = FromBase64String(RTGUISettings3);
                    return (RTGUISettings)ret;
                }
                else
                    return null;
            }
            set
            {
                RTGUISettings3 = ToBase64String(value);
            }
        }

        /// <summary>
        /// Same type as GUISettings but kept under the separate RTLayouts key, so the two layouts
        /// are saved independently.
        /// </summary>
        public PortfolioGUISettingsData RTLaqyoutSettings
        {
            get
            {
                if (!string.IsNullOrEmpty(RTLayouts))
                {
                    var ret = FromBase64String(RTLayouts);
                    return (PortfolioGUISettingsData)ret;
                }
                else
                    return null;
            }
            set
            {
                RTLayouts = ToBase64String(value);
            }
        }

        /// <summary>
        /// Like RTLaqyoutSettings, but backed by the ATLayouts string.
        /// </summary>
        public PortfolioGUISettingsData ATLaqyoutSettings
        {
            get
            {
                if (!string.IsNullOrEmpty(ATLayouts))
                {
                    var ret = FromBase64String(ATLayouts);
                    return (PortfolioGUISettingsData)ret;
                }
                else
                    return null;
            }
            set
            {
                ATLayouts = ToBase64String(value);
            }
        }


        /// <summary>
        /// Reading a setting the provider does not define throws SettingsPropertyNotFoundException.
        /// The getter turns that into null, which the typed wrappers treat as nothing saved.
        /// </summary>
        [UserScopedSettingAttribute()]
        public string GUISettings3
        {
            get
            {
                try {
                    return (string)this["GUISettings3"];
                }
                catch (SettingsPropertyNotFoundException) {
                    return null;
                }
            }
            set
            {
                this["GUISettings3"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        public string RTGUISettings3
        {
            get
            {
                try{
                    return (string)this["RTGUISettings3"];
                }
                catch (SettingsPropertyNotFoundException) {
                    return null;
                }
            }
            set
            {
                this["RTGUISettings3"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        public string RTLayouts
        {
            get
            {
                try {
                    return (string)this["RTLayouts"];
                }
                catch (SettingsPropertyNotFoundException) {
                    return null;
                }
            }
            set
            {
                this["RTLayouts"] = value;
            }
        }

        [UserScopedSettingAttribute()]
        public string ATLayouts
        {
            get
            {
                try {
                    return (string)this["ATLayouts"];
                }
                catch (SettingsPropertyNotFoundException) {
                    return null;
                }
            }
            set
            {
                this["ATLayouts"] = value;
            }
        }
    }

    /// <summary>
    /// Marked serializable with no ISerializable code, so the runtime's default field-by-field
    /// serialization covers both layout strings and graph_properties.
    /// </summary>
    [Serializable]
    public class RTGUISettings
    {
        public string
            ATOPTLayout
        { get; set; }

        public string
            StrategyDetailsLayout
        { get; set; }

        public PortfolioCommon.dialogs.controls.PerformanceLines graph_properties;
    }
}
