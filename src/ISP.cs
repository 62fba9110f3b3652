/*
 * Holds provider data and the mail settings the program gathers. ISP is a fixed record of one
 * provider's servers, and ISPCollection is a typed list of such records. GlobalCache is one shared
 * instance that other code reads and writes through Instance. It loads the provider list through
 * Services.GetISPs on first use. It builds the database connection string from the program folder,
 * a fixed file name and an optional password. It keeps account fields such as user name, servers
 * and network in memory, with defaults until a caller sets them.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace EmailWizard
{
    /// <summary>
    /// One provider's servers, as a row of the ISP table holds them. Name is the mail domain.
    /// </summary>
    public class ISP
    {
        /// <summary>
        /// Each argument is stored in a property with a private setter, so an ISP cannot be changed
        /// after it is built.
        /// </summary>
        public ISP(string name, string incomingServer, bool incomingSecure, string incomingProtocol,
            string outgoingServer, bool outgoingSecure, string outgoingProtocol, bool outgoingAuth)
        {
            Name = name;
            IncomingServer = incomingServer;
            IncomingSecure = incomingSecure;
            IncomingProtocol = incomingProtocol;
            OutgoingServer = outgoingServer;
            OutgoingSecure = outgoingSecure;
            OutgoingAuth = outgoingAuth;
        }

        public string Name { get; private set; }
        public string IncomingServer { get; private set; }
        public bool IncomingSecure { get; private set; }
        public string IncomingProtocol { get; private set; }
        public string OutgoingServer { get; private set; }
        public bool OutgoingSecure { get; private set; }
        public bool OutgoingAuth { get; private set; }
    }//ISP

    /// <summary>
    /// This is a typed list over CollectionBase, and every member takes or returns ISP, so the cast
    /// in the indexer holds for items added through these methods.
    /// </summary>
    public class ISPCollection : CollectionBase
    {
        public ISP this[int index]
        {
            get { return ((ISP)List[index]); }
            set { List[index] = value; }
        }

        /// <summary>
        /// Returns the index at which the item was placed, which is the end of the list.
        /// </summary>
        public int Add(ISP value)
        {
            return (List.Add(value));
        }

        /// <summary>
        /// IndexOf, Contains and Remove match items with Equals, which ISP does not override, so
        /// only the same instance is found, not one built with equal values.
        /// </summary>
        public int IndexOf(ISP value)
        {
            return (List.IndexOf(value));
        }

        public void Insert(int index, ISP value)
        {
            List.Insert(index, value);
        }

        public void Remove(ISP value)
        {
            List.Remove(value);
        }

        public bool Contains(ISP value)
        {
            return (List.Contains(value));
        }

    }//ISPCollection

    /// <summary>
    /// The constructor is private, so Instance is the only way to reach the one shared object.
    /// </summary>
    sealed class GlobalCache
    {
        // Static members are lazily initialized.
        // .NET guarantees thread safety for static initialization.
        private static readonly GlobalCache _instance = new GlobalCache();
        /// <summary>
        /// The connection is only stored and handed back, and this class never opens or closes it.
        /// </summary>
        private System.Data.SqlServerCe.SqlCeConnection _cn;
        string _connectionString = string.Empty;
        /// <summary>
        /// This stays empty unless a caller sets it, and while it is empty ConnectionString leaves
        /// out both the password and the encryption setting.
        /// </summary>
        string _sqlEvPassword = string.Empty;
        private ISPCollection _ISPs;
        string _username = string.Empty;
        string _password = string.Empty;
        bool _savePassword = true;

        private string _ISPSelected = string.Empty;

        private string _IncomingServer = string.Empty;
        private string _OutgoingServer = string.Empty;

        bool _OutgoingSecure = false;
        bool _IncomingSecure = false;

        private string _DisplayName = string.Empty;
        private string _CopyEmail = string.Empty;
        private string _Protocol = string.Empty;

        /// <summary>
        /// Guid.Empty until a caller sets Network.
        /// </summary>
        private Guid _Network = Guid.Empty;

        /// <summary>
        /// These defaults hold until a caller sets them, and Retrieve starts at 5 * 1024 = 5120.
        /// </summary>
        private int _Linger = 30;
        private int _KeepMax = 999;
        private int _PastDays = 3;
        private int _Retrieve = 5 * 1024;
        private string _ServiceName = string.Empty;
        private bool _OutgoingAuth = true;
        private string _Domain = string.Empty;
        private bool _SyncOnSend = true;

        private string _AccountIcon = string.Empty;
        private string _ReplyAddress = string.Empty;

        // Note: constructor is private.
        private GlobalCache()
        {
        }

        /// <summary>
        /// Returns the same object on every call, and that object is built once by the static field
        /// initializer.
        /// </summary>
        public static GlobalCache Instance
        {
            get
            {
                return _instance;
            }
        }

        /// <summary>
        /// The first read loads the list through Services.GetISPs and keeps it, so later reads
        /// return that same collection, and setting null makes the next read load it again.
        /// </summary>
        public ISPCollection ISPs
        {
            get 
            {
                if (_ISPs == null)
                {
                    _ISPs = Services.GetISPs(); // get isps from SqlCe database
                }

                return _ISPs;
            }
            set { _ISPs = value; }
        }

        public System.Data.SqlServerCe.SqlCeConnection Connection
        {
            get { return _cn; }
            set { _cn = value; }
        }

        public string SqlEvPassword
        {
            get { return _sqlEvPassword; }
            set { _sqlEvPassword = value; }
        }

        public string SqlEvDatabase
        {
            // A fixed file name that ConnectionString joins to AppPath.
            get { return "Top20Isp.sdf"; }
        }

        public string AppPath
        {
            get
            {
                string path = System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase;
                // CodeBase is the full path of the executable, or a file URI (file:///dir/EmailWizard.exe)
                // on the desktop, which is first turned into a local path in the phone's backslash
                // form. Cutting at the last backslash then leaves its folder. For example,
                // \Program Files\EmailWizard\EmailWizard.exe gives \Program Files\EmailWizard.
                if (path.StartsWith("file:"))
                    path = new Uri(path).LocalPath.Replace('/', '\\');
                path = path.Substring(0, path.LastIndexOf("\\"));
                return path;
            }
        }

        public string ConnectionString
        {
            get 
            {
                // The string is built anew on each read, so a password set later takes effect. For
                // example, with AppPath \Program Files\EmailWizard and a password set, the result
                // is Data Source=\Program Files\EmailWizard\Top20Isp.sdf;Password=...;Encrypt
                // Database=True. With no password, the result is only Data Source=\Program
                // Files\EmailWizard\Top20Isp.sdf;. An empty string comes back only when AppPath is
                // empty.
                if (AppPath != "" && SqlEvDatabase != "" && _sqlEvPassword != "")
                    return "Data Source=" + AppPath + "\\" + SqlEvDatabase + ";Password=" + _sqlEvPassword + ";Encrypt Database=True";
                else if (AppPath != "" && SqlEvDatabase != "")
                    return "Data Source=" + AppPath + "\\" + SqlEvDatabase + ";";
                else
                    return "";
            }
        }

        public string UserName
        {
            get { return _username; }
            set { _username = value; }
        }

        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }

        public Boolean SavePassword
        {
            get { return _savePassword; }
            set { _savePassword = value; }
        }

        public string ISPSelected
        {
            get { return _ISPSelected; }
            set { _ISPSelected = value; }
        }

        public string IncomingServer
        {
            get { return _IncomingServer; }
            set { _IncomingServer = value; }
        }

        public string OutgoingServer
        {
            get { return _OutgoingServer; }
            set { _OutgoingServer = value; }
        }

        public bool IncomingSecure
        {
            get { return _IncomingSecure; }
            set { _IncomingSecure = value; }
        }

        public bool OutgoingSecure
        {
            get { return _OutgoingSecure; }
            set { _OutgoingSecure = value; }
        }        

        public string DisplayName
        {
            get { return _DisplayName; }
            set { _DisplayName = value; }
        }

        public string CopyEmail
        {
            get { return _CopyEmail; }
            set { _CopyEmail = value; }
        }

        public string Protocol
        {
            get { return _Protocol; }
            set { _Protocol = value; }
        }

        public Guid Network
        {
            get { return _Network; }
            set { _Network = value; }
        }

        /// <summary>
        /// Like the other setters here, these store any value, zero or negative included, with no
        /// range check.
        /// </summary>
        public int Linger
        {
            get { return _Linger; }
            set { _Linger = value; }
        }

        public int KeepMax
        {
            get { return _KeepMax; }
            set { _KeepMax = value; }
        }
        public int PastDays
        {
            get { return _PastDays; }
            set { _PastDays = value; }
        }
        public int Retrieve 
        {
            get { return _Retrieve; }
            set { _Retrieve = value; }
        }
        public string ServiceName
        {
            get { return _ServiceName; }
            set { _ServiceName = value; }
        }
        public bool OutgoingAuth
        {
            get { return _OutgoingAuth; }
            set { _OutgoingAuth = value; }
        }
        public string Domain
        {
            get { return _Domain; }
            set { _Domain = value; }
        }
        public bool SyncOnSend
        {
            get { return _SyncOnSend; }
            set { _SyncOnSend = value; }
        }
        public string AccountIcon
        {
            get { return _AccountIcon; }
            set { _AccountIcon = value; }
        }
        /// <summary>
        /// ReplyAddress and AccountIcon start empty, like every string field in this class.
        /// </summary>
        public string ReplyAddress
        {
            get { return _ReplyAddress; }
            set { _ReplyAddress = value; }
        }
    }//GlobalCache

}
