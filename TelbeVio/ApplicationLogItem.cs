/*
 * Holds a user name and a log description as a plain settable pair with no validation; a new
 * instance starts with both values null.
 */
namespace TelbeVio
{
    public class ApplicationLogItem
    {
        private string _UserName;
        private string _LogDescription;

        public string UserName
        {
            set { _UserName = value; }
            get { return _UserName; }
        }
        public string LogDescription
        {
            set { _LogDescription = value; }
            get { return _LogDescription; }
        }

        public ApplicationLogItem()
        { }
    }
}
