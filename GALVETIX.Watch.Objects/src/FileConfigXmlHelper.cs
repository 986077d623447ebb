/*
 * Loads and saves a config object as an XML file, and defines a small key/value pair with its own
 * XML form. Load reads the file into the given instance when the file exists, or writes that
 * instance out as a new file otherwise. Any failure in either step replaces the result with a
 * default instance and reports the message through error. Save only logs failures.
 */
using System;
using GALVETIX.Common.Helpers;
using GALVETIX.Common.Interfaces;
using GALVETIX.Logger;
using GALVETIX.Watch.Objects.Config.Base;

namespace GALVETIX.Watch.Objects
{
    public class ConfigFileHelper<T> where T : ConfigBase, new()
    {
        private readonly ILogger m_logger;
        public ConfigFileHelper(ILogger logger = null)
        {
            m_logger = logger;
        }

        /// <summary>
        /// On success, error is empty and the given config is returned. On failure, the result is
        /// whatever defaultF returns; a missing file in a folder that can't be written, for
        /// example, yields the default and a non-empty error.
        /// </summary>
        public T Load(string path, T config, Func<T> defaultF, out string error)
        {
            error = "";

            try
            {
                if (System.IO.File.Exists(path))
                {
                    FromFile(config, path);
                }
                else
                {
                    // A missing file is created from the given config, so its current values
                    // become what is saved.
                    ToFile(config, path);
                }
            }
            catch (Exception e)
            {
                config = defaultF();

                m_logger?.WriteLog(LogSeverity.Error, "Config corruption is detected. Empty config is created.");
                m_logger?.WriteLog(e);

                error = e.Message;
            }

            return config;
        }

        public T Load(string path, T config, out string error)
        {
            // These overloads fall back to new T() both as the starting config and as the
            // replacement after a failure.
            return Load(path, config, () => new T(), out error);
        }

        public T Load(string path, out string error)
        {
            return Load(path, new T(), out error);
        }

        public T Load(string path)
        {
            return Load(path, out var error);
        }

        /// <summary>
        /// Exceptions are logged if a logger was given and are not rethrown, so the caller cannot
        /// tell whether the write worked.
        /// </summary>
        public void Save(T config, string path)
        {
            try
            {
                ToFile(config, path);
            }
            catch (Exception e)
            {
                m_logger?.WriteLog(LogSeverity.Error, "There was a problem while saving the configuration.");
                m_logger?.WriteLog(e);
            }
        }

        private static void FromFile(T config, string path)
        {
            var node = Xml_Helper.LoadXmlDocum(Xml_Helper.LoadXmlFromFile(path)).FirstChild;

            // The cast throws if the first child isn't an element, and Load catches that like any
            // other failure.
            config.Deserialize((System.Xml.XmlElement)node);
        }

        private static void ToFile(T config, string path)
        {
            Xml_Helper.SerializeXmlToFile(path, config);
        }
    }

    #region Namespaces.IO.Shared

    public class KvpString : ISerializeXml
    {
        public string Key;
        public string Value;

        public KvpString() { }

        /// <summary>
        /// Rejects null, empty or whitespace keys; the parameterless constructor leaves both fields
        /// null for DeserializeXml to fill.
        /// </summary>
        public KvpString(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new InvalidOperationException();

            Key = key;
            Value = value;
        }

        #region ISerializeXml Members

        public string SerializeXml(string title)
        {
            // save the in the temporary XmlDocument
            var doc = new System.Xml.XmlDocument();
            var node = doc.CreateElement(title);
            doc.AppendChild(node);

            Xml_Helper.AddValue(node, "Key", Key);
            Xml_Helper.AddValue(node, "Value", Value);

            return Xml_Helper.SerializeXml(doc);
        }

        public void DeserializeXml(string xml)
        {
            var node = Xml_Helper.LoadXmlDocum(xml).FirstChild;

            Key = Xml_Helper.GetValueStr(node, "Key");
            Value = Xml_Helper.GetValueStr(node, "Value");
        }

        #endregion
    }

    #endregion
}
