/*
 * Reads and writes application settings kept as name/value text rows in the IWebWFSettings set of
 * IWebWFDataContext. The constructor opens a context, fetches the row for each setting name,
 * converts its text to bool, int or string and caches it behind a read-only property, then reads a
 * version number; an instance is a snapshot from that moment. Each static Update method opens its
 * own context, loads the row for its name, overwrites its text value and submits, so instances
 * built earlier keep the old value. Booleans and integers are written with Convert.ToString, the
 * form the constructor parses back with Convert.ToBoolean and Convert.ToInt32.
 */
using System;
using System.Data;
using System.Data.Linq;
using System.Linq;
using CyreTia.DAL;
using Version = CyreTia.DAL.Version;

namespace TelbeVio
{
    public class GeneralSettings
    {
        private string _Version;
        private bool _AnonymousLogin;
        private int _MaxLoginAttempts;
        private string _SMTPServer;
        private string _SMTPAuthendication;
        private bool _SMTPSecure;
        private string _SMTPUserName;
        private string _SMTPPassword;
        private string _SMTPFromEmail;
    
        public string Version
        {
            get
            {
                return this._Version;
            }
        }

        public bool AnonymousLogin
        {
            get
            {
                return this._AnonymousLogin;
            }
        }

        public int MaxLoginAttempts
        {
            get
            {
                return this._MaxLoginAttempts;
            }
        }

        public string SMTPServer
        {
            get
            {
                return this._SMTPServer;
            }
        }

        public string SMTPAuthendication
        {
            get
            {
                return this._SMTPAuthendication;
            }
        }

        public bool SMTPSecure
        {
            get
            {
                return this._SMTPSecure;
            }
        }

        public string SMTPUserName
        {
            get
            {
                return this._SMTPUserName;
            }
        }

        public string SMTPPassword
        {
            get
            {
                return this._SMTPPassword;
            }
        }

        public string SMTPFromEmail
        {
            get
            {
                return this._SMTPFromEmail;
            }
        }

        /// <summary>
        /// Each of the eight setting names and at least one Versions row must exist; a missing row
        /// makes FirstOrDefault return null and reading SettingValue throws NullReferenceException.
        /// </summary>
        public GeneralSettings()
        {
            IWebWFDataContext db = new IWebWFDataContext();
            // The query is not run here; each Where(...).FirstOrDefault() below runs on its own
            // against the database.
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings select Settings;
            // Convert.ToBoolean accepts "True" or "False" in any letter case and returns false for
            // null; any other text throws FormatException.
            this._AnonymousLogin = System.Convert.ToBoolean(query.Where(x => x.Setting == "AnonymousLogin").FirstOrDefault().SettingValue);
            // A null value gives 0; non-numeric text throws FormatException.
            this._MaxLoginAttempts = System.Convert.ToInt32(query.Where(x => x.Setting == "MaxLoginAttempts").FirstOrDefault().SettingValue);
            this._SMTPServer = query.Where(x => x.Setting == "SMTPServer").FirstOrDefault().SettingValue;
            // Kept as text; Email treats "2" as default credentials and "1" as user name and
            // password.
            this._SMTPAuthendication = query.Where(x => x.Setting == "SMTPAuthendication").FirstOrDefault().SettingValue;
            this._SMTPSecure = System.Convert.ToBoolean(query.Where(x => x.Setting == "SMTPSecure").FirstOrDefault().SettingValue);
            this._SMTPUserName = query.Where(x => x.Setting == "SMTPUserName").FirstOrDefault().SettingValue;
            this._SMTPPassword = query.Where(x => x.Setting == "SMTPPassword").FirstOrDefault().SettingValue;
            this._SMTPFromEmail = query.Where(x => x.Setting == "SMTPFromEmail").FirstOrDefault().SettingValue;
            
            IQueryable<Version> queryVersion = from Version in db.Versions select Version;
            // No ordering is applied, so VersionNumber comes from whichever row the query returns
            // first, stored as its ToString() text.
            this._Version = queryVersion.FirstOrDefault().VersionNumber.ToString();
        }

        /// <summary>
        /// Stores "True" or "False", which the constructor's Convert.ToBoolean reads back.
        /// </summary>
        public static void UpdateAnonymousLogin(bool AnonymousLogin)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "AnonymousLogin" select Settings;
            // The returned row is tracked by this context, so assigning SettingValue marks it
            // changed and SubmitChanges writes that change.
            query.FirstOrDefault().SettingValue = System.Convert.ToString(AnonymousLogin);
            db.SubmitChanges();
        }

        public static void UpdateMaxLoginAttempts(int MaxLoginAttempts)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "MaxLoginAttempts" select Settings;
            query.FirstOrDefault().SettingValue = System.Convert.ToString(MaxLoginAttempts);
            db.SubmitChanges();
        }

        /// <summary>
        /// The value may carry a port after a colon, as in "host:587", which Email splits off
        /// before connecting.
        /// </summary>
        public static void UpdateSMTPServer(string SMTPServer)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPServer" select Settings;
            query.FirstOrDefault().SettingValue = SMTPServer;
            db.SubmitChanges();
        }

        public static void UpdateSMTPAuthendication(string SMTPAuthendication)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPAuthendication" select Settings;
            query.FirstOrDefault().SettingValue = SMTPAuthendication;
            db.SubmitChanges();
        }

        /// <summary>
        /// Email's short overload passes this value as the SSL flag.
        /// </summary>
        public static void UpdateSMTPSecure(bool SMTPSecure)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPSecure" select Settings;
            query.FirstOrDefault().SettingValue = System.Convert.ToString(SMTPSecure);
            db.SubmitChanges();
        }

        public static void UpdateSMTPUserName(string SMTPUserName)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPUserName" select Settings;
            query.FirstOrDefault().SettingValue = SMTPUserName;
            db.SubmitChanges();
        }

        public static void UpdateSMTPPassword(string SMTPPassword)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPPassword" select Settings;
            query.FirstOrDefault().SettingValue = SMTPPassword;
            db.SubmitChanges();
        }

        /// <summary>
        /// Used as the sender address by Email's short overload.
        /// </summary>
        public static void UpdateSMTPFromEmail(string SMTPFromEmail)
        {
            IWebWFDataContext db = new IWebWFDataContext();
            IQueryable<IWebWFSetting> query = from Settings in db.IWebWFSettings where Settings.Setting == "SMTPFromEmail" select Settings;
            query.FirstOrDefault().SettingValue = SMTPFromEmail;
            db.SubmitChanges();
        }
    }
}
