// Stand-ins for the suite's COM interop libraries (plain): the data server's data set interface,
// the graph control, and the security login (plain sign-in: the signer's login id from the settings).
using System.Windows.Forms;

namespace PEDATASERVERLib
{
    public interface IDSet2C1I { }
}

namespace AxPEDATASERVERLib
{
    /// <summary>The data server control: a blank control.</summary>
    public class AxDataServer : Control { }
}

namespace AxGSGRAPH32Lib
{
    /// <summary>The graph control: a blank control.</summary>
    public class AxGsgraph32 : Control { }
}

namespace SECURITYLOGINLib
{
    public interface SecurityManager
    {
        bool Login(string appId);
        Users AllUsers { get; }
        void Logout();
    }

    public class SecurityManagerClass : SecurityManager
    {
        public bool Login(string appId) { return true; }
        public Users AllUsers { get { return new Users(); } }
        public void Logout() { }
    }

    public class Users
    {
        public User this[string userId]
        {
            get
            {
                string login = Dralaren.GarmeNex.Support.Settings.Get("SignerLoginID");
                return new User { LoginID = login.Length > 0 ? login : userId };
            }
        }
    }

    public class User
    {
        public string LoginID { get; set; }
    }
}
