/*
 * Stores each setting of a settings class as a string value named after the setting, under a
 * registry path built from ApplicationName and the context's group name, and reads it back the
 * same way. GetPropertyValues builds one value per requested property and fills its serialized
 * form only when a stored string is found, so anything never saved falls back to the property's
 * default. SetPropertyValues writes every value it is handed.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using SimplesNET;

namespace DormeMex.Persist
{
    /// <summary>
    /// Keeps the settings of a settings class as strings under the product's registry key, in
    /// AlviZo\&lt;settings class&gt;; a setting never saved keeps its default.
    /// </summary>
    public class RegistrySettingsProvider : SettingsProvider
    {
        public override string ApplicationName
        {
            get { return "AlviZo"; }
            set { }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // ProviderBase.Initialize rejects a null or empty name, so the class name is used
            // instead.
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().Name : name, config);
        }

        string KeyPath(SettingsContext context)
        {
            // Each settings group gets its own subkey, so two settings classes with a property of
            // the same name do not overwrite each other.
            return ApplicationName + "\\" + context["GroupName"];
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                string stored = null;
                if (RegHelpers.ReadRegistryString(KeyPath(context), property.Name, ref stored))
                    value.SerializedValue = stored;
                // Values just read are marked unchanged, since nothing has been edited yet.
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            // Convert.ToString turns a null serialized value into an empty string, so a null
            // setting is written as an empty string rather than skipped.
            foreach (SettingsPropertyValue value in collection)
                RegHelpers.SaveRegistryString(KeyPath(context), value.Name, Convert.ToString(value.SerializedValue));
        }
    }
}
