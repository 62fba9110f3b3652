/*
 * Gathers the wizard's database and device calls. DBAccess opens the single SQL CE connection kept
 * in GlobalCache, which GetISPs and AddISP then use for the ISP table, so AddConnectionToCache
 * must run before either. CreateMailAccount builds a provisioning document from GlobalCache's
 * settings with Characteristic and Parm, hands it to ConfigurationManager, and retries through
 * ErrorHandler's dialog; CheckAccounts and OutlookSetup read the device's current configuration
 * through Query. The remaining methods start a mail sync or another program, or set a control's
 * input mode.
 */
using System;
using System.Diagnostics;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.Xml;
using Microsoft.WindowsCE.Forms;
using Microsoft.WindowsMobile.Configuration;
using Microsoft.WindowsMobile.PocketOutlook;

namespace EmailWizard
{
    /// <summary>
    /// Opens the ISP database for the provider list.
    /// </summary>
    public class DBAccess
    {
        /// <summary>
        /// Opens GlobalCache.Instance.Connection on the first call; later calls keep it.
        /// </summary>
        public static void AddConnectionToCache()
        {
            // The null check keeps one shared connection: later calls leave it as it is.
            if (GlobalCache.Instance.Connection == null)
            {
                SqlCeConnection connection = new SqlCeConnection(GlobalCache.Instance.ConnectionString);
                // If Open throws, Connection is never assigned and stays null, so the next call
                // tries again.
                connection.Open();
                GlobalCache.Instance.Connection = connection;
            }
        }
    }//DBAccess

    /// <summary>
    /// The wizard's calls into the ISP database and the phone: accounts, sync and other programs.
    /// </summary>
    public class Services
    {
        /// <summary>
        /// The phone holds at most this many e-mail accounts.
        /// </summary>
        public const int MaxMailAccounts = 10;

        /// <summary>
        /// Spell carries AlphaABC's value, which lets SetInputMode cast it straight to the
        /// platform's InputMode.
        /// </summary>
        public enum InputMode
        {
            Spell = Microsoft.WindowsCE.Forms.InputMode.AlphaABC
        }

        public static ISPCollection GetISPs()
        {
            ISPCollection isps = new ISPCollection();
            // The reader's column indexes follow this SELECT's order (0 Name through 7
            // OutgoingAuth), and the ISP constructor receives them in that same order; changing
            // one means changing the other.
            using (SqlCeCommand command = new SqlCeCommand("SELECT Name, IncomingServer, IncomingSecure, IncomingProtocol, OutgoingServer, OutgoingSecure, OutgoingProtocol, OutgoingAuth FROM ISP", GlobalCache.Instance.Connection))
            using (SqlCeDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    isps.Add(new ISP(reader.GetString(0), reader.GetString(1), reader.GetBoolean(2), reader.GetString(3),
                        reader.GetString(4), reader.GetBoolean(5), reader.GetString(6), reader.GetBoolean(7)));
                }
            }
            // An empty ISP table gives an empty collection.
            return isps;
        }

        /// <summary>
        /// The parameter order differs from the column order (outgoingServer comes before
        /// incomingProtocol), so callers must follow this signature, not the table.
        /// </summary>
        public static void AddISP(string name, string incomingServer, bool incomingSecure, string outgoingServer,
            bool outgoingSecure, string incomingProtocol, string outgoingProtocol, bool outgoingAuth)
        {
            using (SqlCeCommand command = new SqlCeCommand("INSERT INTO ISP (Name, IncomingServer, IncomingSecure, IncomingProtocol, OutgoingServer, OutgoingSecure, OutgoingProtocol, OutgoingAuth) VALUES (@Name, @IncomingServer, @IncomingSecure, @IncomingProtocol, @OutgoingServer, @OutgoingSecure, @OutgoingProtocol, @OutgoingAuth)", GlobalCache.Instance.Connection))
            {
                command.Parameters.AddWithValue("@Name", name);
                command.Parameters.AddWithValue("@IncomingServer", incomingServer);
                command.Parameters.AddWithValue("@IncomingSecure", incomingSecure);
                command.Parameters.AddWithValue("@IncomingProtocol", incomingProtocol);
                command.Parameters.AddWithValue("@OutgoingServer", outgoingServer);
                command.Parameters.AddWithValue("@OutgoingSecure", outgoingSecure);
                command.Parameters.AddWithValue("@OutgoingProtocol", outgoingProtocol);
                command.Parameters.AddWithValue("@OutgoingAuth", outgoingAuth);
                // Parameters bind by name, so the order of the AddWithValue calls does not matter.
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Writes the GlobalCache settings to the phone as the EMAIL2 account {account}. When the
        /// phone refuses it, the error page offers Retry, which writes it again, and Cancel, which
        /// returns false.
        /// </summary>
        public static bool CreateMailAccount(Guid account)
        {
            GlobalCache cache = GlobalCache.Instance;
            while (true)
            {
                XmlDocument doc = new XmlDocument();
                // Nests wap-provisioningdoc, an EMAIL2 characteristic and a characteristic named
                // by the account guid in braces and upper case, as "{1A2B...}". The document is
                // rebuilt on each pass, so a Retry sends the cache's current values.
                XmlElement settings = Characteristic(Characteristic(doc.AppendChild(doc.CreateElement("wap-provisioningdoc")), "EMAIL2"), account.ToString("B").ToUpper());
                Parm(settings, "SERVICENAME", cache.ServiceName);
                Parm(settings, "SERVICETYPE", cache.Protocol);
                Parm(settings, "INSERVER", cache.IncomingServer);
                Parm(settings, "OUTSERVER", cache.OutgoingServer);
                Parm(settings, "AUTHNAME", cache.UserName);
                // Without SavePassword, no AUTHSECRET parm is written at all.
                if (cache.SavePassword)
                    Parm(settings, "AUTHSECRET", cache.Password);
                Parm(settings, "DOMAIN", cache.Domain);
                Parm(settings, "NAME", cache.DisplayName);
                Parm(settings, "REPLYADDR", cache.ReplyAddress);
                // Numbers are written as their decimal text, as 3 becomes "3".
                Parm(settings, "LINGER", cache.Linger.ToString());
                Parm(settings, "KEEPMAX", cache.KeepMax.ToString());
                Parm(settings, "DWNDAY", cache.PastDays.ToString());
                Parm(settings, "RETRIEVE", cache.Retrieve.ToString());
                Parm(settings, "ACCOUNTICON", cache.AccountIcon);
                // Flags are written as "1" or "0".
                Parm(settings, "AUTHREQUIRED", cache.OutgoingAuth ? "1" : "0");
                Parm(settings, "NETWORK", cache.Network.ToString("B").ToUpper());
                Parm(settings, "SYNCONSEND", cache.SyncOnSend ? "1" : "0");
                Parm(settings, "COPYEMAIL", cache.CopyEmail);
                // A TAGPROPS characteristic nested inside the account holds the two SSL flags
                // under tag names.
                XmlElement tags = Characteristic(settings, "TAGPROPS");
                Parm(tags, "8128000B", cache.IncomingSecure ? "1" : "0");
                Parm(tags, "812C000B", cache.OutgoingSecure ? "1" : "0");
                try
                {
                    // Returning true here means the whole document was processed without an
                    // exception.
                    ConfigurationManager.ProcessConfiguration(doc, false);
                    return true;
                }
                catch (Exception e)
                {
                    // Any result other than Retry ends the loop with false; Retry goes round
                    // again.
                    if (ErrorHandler(e.Message) != DialogResult.Retry)
                        return false;
                }
            }
        }

        /// <summary>
        /// The new element is appended and returned so that calls can nest. The parent must be a
        /// node within a document, since an XmlDocument's own OwnerDocument is null;
        /// CreateMailAccount passes the appended root element.
        /// </summary>
        private static XmlElement Characteristic(XmlNode parent, string type)
        {
            XmlElement element = parent.OwnerDocument.CreateElement("characteristic");
            element.SetAttribute("type", type);
            parent.AppendChild(element);
            return element;
        }

        /// <summary>
        /// Each setting becomes a parm element with name and value attributes, appended under the
        /// given characteristic.
        /// </summary>
        private static void Parm(XmlElement parent, string name, string value)
        {
            XmlElement element = parent.OwnerDocument.CreateElement("parm");
            element.SetAttribute("name", name);
            element.SetAttribute("value", value);
            parent.AppendChild(element);
        }

        /// <summary>
        /// Asks the device for its current settings of one characteristic type and returns the
        /// answer document.
        /// </summary>
        private static XmlDocument Query(string type)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml("<wap-provisioningdoc><characteristic-query type=\"" + type + "\"/></wap-provisioningdoc>");
            return ConfigurationManager.ProcessConfiguration(doc, true);
        }

        public static DialogResult ErrorHandler(string error)
        {
            // The using block disposes the dialog after ShowDialog has returned its result.
            using (ErrorPage page = new ErrorPage(error))
            {
                return page.ShowDialog();
            }
        }

        /// <summary>
        /// False once the phone holds MaxMailAccounts e-mail accounts.
        /// </summary>
        public static bool CheckAccounts()
        {
            // Each account appears as a characteristic under the EMAIL2 one, so with 9 accounts 9
            // < 10 gives true and with 10 it gives false.
            return Query("EMAIL2").SelectNodes("/wap-provisioningdoc/characteristic/characteristic").Count < MaxMailAccounts;
        }

        /// <summary>
        /// True when the phone's ActiveSync configuration names a server.
        /// </summary>
        public static bool OutlookSetup()
        {
            // Any Server parm anywhere in the answer counts; none, or only empty values, gives
            // false.
            foreach (XmlElement server in Query("Sync").SelectNodes("//parm[@name='Server']"))
                if (server.GetAttribute("value") != string.Empty)
                    return true;
            return false;
        }

        public static void SyncMailbox(string account)
        {
            MessagingApplication.Synchronize(account);
        }

        public static void LaunchWindowsLive()
        {
            Process.Start("WindowsLive.exe", "");
        }

        public static void LaunchActiveSync()
        {
            Process.Start("ActiveSync.exe", "");
        }

        /// <summary>
        /// The cast works because each value of this enum equals the platform value it is set from.
        /// </summary>
        public static void SetInputMode(Control control, InputMode mode)
        {
            InputModeEditor.SetInputMode(control, (Microsoft.WindowsCE.Forms.InputMode)mode);
        }
    }//Services
}
