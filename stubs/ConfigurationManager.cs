// Stand-in for the phone's configuration store (OMA provisioning XML). The store is the file
// PhoneConfig.xml beside the program, seeded from stubs/PhoneConfig.xml when it is missing.
using System;
using System.IO;
using System.Xml;

namespace Microsoft.WindowsMobile.Configuration
{
    public static class ConfigurationManager
    {
        static string StorePath
        {
            get { return Path.Combine(Path.GetDirectoryName(typeof(ConfigurationManager).Assembly.Location), "PhoneConfig.xml"); }
        }

        /// <summary>
        /// Answers each characteristic-query with the stored characteristic of its type, and merges
        /// each characteristic into the store, which is then saved. An EMAIL2 account whose
        /// SERVICETYPE is neither POP3 nor IMAP4 is refused, and nothing is stored.
        /// </summary>
        public static XmlDocument ProcessConfiguration(XmlDocument configDoc, bool metadata)
        {
            XmlDocument store = new XmlDocument();
            if (File.Exists(StorePath))
                store.Load(StorePath);
            else
                using (Stream seed = typeof(ConfigurationManager).Assembly.GetManifestResourceStream("PhoneConfig.xml"))
                    store.Load(seed);

            XmlDocument result = new XmlDocument();
            XmlElement answer = (XmlElement)result.AppendChild(result.CreateElement("wap-provisioningdoc"));
            bool changed = false;
            foreach (XmlElement item in configDoc.DocumentElement.SelectNodes("*"))
            {
                string type = item.GetAttribute("type");
                if (item.Name == "characteristic-query")
                {
                    XmlElement stored = Find(store.DocumentElement, "characteristic", type);
                    answer.AppendChild(stored != null ? result.ImportNode(stored, true) : Characteristic(result, type));
                }
                else if (item.Name == "characteristic")
                {
                    if (type == "EMAIL2")
                        foreach (XmlElement account in item.SelectNodes("characteristic"))
                        {
                            XmlElement serviceType = Find(account, "parm", "SERVICETYPE");
                            if (serviceType != null && serviceType.GetAttribute("value") != "POP3" && serviceType.GetAttribute("value") != "IMAP4")
                                throw new XmlException("Server type " + serviceType.GetAttribute("value") + " is neither POP3 nor IMAP4.");
                        }
                    Merge(store.DocumentElement, item);
                    changed = true;
                }
                else
                {
                    throw new XmlException("Unknown element " + item.Name);
                }
            }
            if (changed)
                store.Save(StorePath);
            return result;
        }

        static XmlElement Characteristic(XmlDocument document, string type)
        {
            XmlElement element = document.CreateElement("characteristic");
            element.SetAttribute("type", type);
            return element;
        }

        /// <summary>
        /// What names an element among its siblings: a parm's name, a characteristic's type.
        /// </summary>
        static string Key(XmlElement element)
        {
            return element.GetAttribute(element.Name == "parm" ? "name" : "type");
        }

        static XmlElement Find(XmlElement parent, string name, string key)
        {
            foreach (XmlElement child in parent.SelectNodes(name))
                if (Key(child) == key)
                    return child;
            return null;
        }

        /// <summary>
        /// A parm replaces the stored parm of its name in place; a characteristic is merged into the
        /// stored one of its type, or added when there is none.
        /// </summary>
        static void Merge(XmlElement parent, XmlElement item)
        {
            XmlElement existing = Find(parent, item.Name, Key(item));
            if (existing != null && item.Name == "characteristic")
            {
                foreach (XmlElement child in item.SelectNodes("*"))
                    Merge(existing, child);
                return;
            }
            XmlNode copy = parent.OwnerDocument.ImportNode(item, true);
            if (existing != null)
                parent.ReplaceChild(copy, existing);
            else
                parent.AppendChild(copy);
        }
    }
}
