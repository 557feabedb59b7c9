/*
 * Reads and writes the settings of one settings class in an XML file that may hold other sections
 * too, reopening the file on every call instead of caching it. GetPropertyValues finds the section
 * for the key and hands each stored string to the settings framework as a serialized value.
 * SetPropertyValues loads the whole document, updates or adds settings in that section and saves
 * it back, so other sections in the same file are kept.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace SimplesNET
{
    /// <summary>
    /// Settings provider that keeps the settings of one settings class in an XML file, in the
    /// section named by key: settings/section[@name]/setting[@name] holds the serialized value.
    /// </summary>
    public class CustomSettingsProvider : SettingsProvider
    {
        private readonly string _key;
        private readonly string _file;

        public CustomSettingsProvider(string key, string file)
        {
            _key = key;
            _file = file;
        }

        public override string ApplicationName
        {
            get { return _key; }
            // Ignored, so the key given to the constructor always names the section.
            set { }
        }

        public override void Initialize(string name, NameValueCollection config)
        {
            // The base Initialize rejects a null or empty name, so the type name is used in that
            // case.
            base.Initialize(string.IsNullOrEmpty(name) ? GetType().Name : name, config);
        }

        private XElement LoadSection(XDocument doc)
        {
            // A missing section is added to the document; after a read that addition is dropped,
            // since only SetPropertyValues saves.
            XElement section = doc.Root.Elements("section").FirstOrDefault(e => (string)e.Attribute("name") == _key);
            if (section == null)
            {
                section = new XElement("section", new XAttribute("name", _key));
                doc.Root.Add(section);
            }
            return section;
        }

        private XDocument LoadDocument()
        {
            try
            {
                if (File.Exists(_file))
                    return XDocument.Load(_file);
            }
            catch (Exception)
            {
                // A damaged file is replaced on the next save.
            }
            // A missing or unreadable file starts as an empty settings root.
            return new XDocument(new XElement("settings"));
        }

        public override SettingsPropertyValueCollection GetPropertyValues(SettingsContext context, SettingsPropertyCollection collection)
        {
            XElement section = LoadSection(LoadDocument());
            var values = new SettingsPropertyValueCollection();
            foreach (SettingsProperty property in collection)
            {
                var value = new SettingsPropertyValue(property);
                XElement stored = section.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == property.Name);
                // Without a stored value the property keeps its default.
                if (stored != null)
                    value.SerializedValue = stored.Value;
                // Values just read count as unchanged, so they are not written back unless the
                // program sets them.
                value.IsDirty = false;
                values.Add(value);
            }
            return values;
        }

        public override void SetPropertyValues(SettingsContext context, SettingsPropertyValueCollection collection)
        {
            XDocument doc = LoadDocument();
            XElement section = LoadSection(doc);
            foreach (SettingsPropertyValue value in collection)
            {
                XElement stored = section.Elements("setting").FirstOrDefault(e => (string)e.Attribute("name") == value.Name);
                if (stored == null)
                {
                    stored = new XElement("setting", new XAttribute("name", value.Name));
                    section.Add(stored);
                }
                // The stored text replaces any earlier value; e.g. a setting Width serialized as
                // 800 becomes <setting name="Width">800</setting>.
                stored.Value = Convert.ToString(value.SerializedValue) ?? string.Empty;
            }
            // Creates the file's folder when needed; a relative file path resolves against the
            // current directory.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_file)));
            doc.Save(_file);
        }
    }
}
