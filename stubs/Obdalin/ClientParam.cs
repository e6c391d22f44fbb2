// Stand-in for the host shell's ClientParam: the parameters of one call to the server.
using System.Collections;

namespace Obdalin.ClientLibrary
{
    public static class ClientParam
    {
        public static Hashtable SendParam;

        public static Hashtable GetParam;

        public static bool IsSuccess
        {
            get { return GetParam != null; }
        }

        public static void InitilizeParam()
        {
            SendParam = new Hashtable();
            GetParam = null;
        }
    }
}
