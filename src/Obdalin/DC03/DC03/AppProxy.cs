/*
 * Calls the stored procedure P_DC03 over MySQL. Each Hashtable entry becomes a named input
 * parameter, and one more output parameter is named result. It hands back a new Hashtable whose
 * only entry is that result as a string. Any exception, from opening the connection to running the
 * call, yields null instead.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace Obdalin.Applib.APDC03
{
    //DC03的服务代理：在工厂数据库上执行存储过程P_DC03
    public class AppProxy
    {
        public Hashtable ExecProc(Hashtable sendParam)
        {
            try
            {
                using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["Obdalin"].ConnectionString))
                using (MySqlCommand cmd = new MySqlCommand("P_DC03", conn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    foreach (DictionaryEntry param in sendParam)
                    {
                        // A key that is not a string fails this cast, and that also ends in null.
                        cmd.Parameters.AddWithValue((string)param.Key, param.Value);
                    }
                    MySqlParameter result = cmd.Parameters.Add("result", MySqlDbType.VarChar);
                    result.Direction = ParameterDirection.Output;

                    conn.Open();
                    cmd.ExecuteNonQuery();

                    Hashtable getParam = new Hashtable();
                    // A database NULL output becomes an empty string here.
                    getParam["result"] = Convert.ToString(result.Value);
                    return getParam;
                }
            }
            catch (Exception)
            {
                //数据库无应答
                return null;
            }
        }
    }
}
