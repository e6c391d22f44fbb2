/*
 * Sends one barcode to the server through the single AppProxy held by the static Instance. It
 * returns the "result" string from the reply, or "0" when the call does not report success.
 */
using Obdalin.Applib.APDC03;
using Obdalin.ClientLibrary;

namespace Obdalin.Forms
{
    public class DC03Client
    {
        public static readonly DC03Client Instance = new DC03Client();
        AppProxy proxy;
        private DC03Client()
        {
            proxy = new AppProxy();
        }

        public string ExecProc(string el_sno)
        {
            string result = "0";

            // Parameters are reset before each call so nothing from an earlier barcode is sent.
            ClientParam.InitilizeParam();

            ClientParam.SendParam["el_sno"] = el_sno;

            ClientParam.GetParam = proxy.ExecProc(ClientParam.SendParam);

            if (ClientParam.IsSuccess)
            {
                // The cast throws if "result" is not a string.
                result = (string)ClientParam.GetParam["result"];
            }

            return result;

        }

    }
}
