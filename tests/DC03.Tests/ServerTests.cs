/*
 * Checks the verdict codes DC03Client.Instance.ExecProc gives for barcodes against tables reset by
 * Plant, which ScreenTests also calls. The assembly attribute runs the tests one at a time because
 * they share that database.
 */
using System.Configuration;
using MySqlConnector;
using Obdalin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DC03.Tests
{
    public class ServerTests
    {
        //清空三张表并执行给定的SQL
        internal static void Plant(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["Obdalin"].ConnectionString))
            using (MySqlCommand cmd = new MySqlCommand("DELETE FROM dc03_car; DELETE FROM dc03_pallet; DELETE FROM dc03_part; " + sql, conn))
            {
                conn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        [Fact]
        public void VerdictsFollowTheFirstRuleThatHolds()
        {
            Plant("INSERT INTO dc03_part VALUES ('D11FL'), ('D11FR');");
            Assert.Equal("1", DC03Client.Instance.ExecProc("X11FL0001"));
            Assert.Equal("2", DC03Client.Instance.ExecProc("D11FL0001"));

            Plant("INSERT INTO dc03_part VALUES ('D11FL'), ('D11FR'); INSERT INTO dc03_pallet VALUES ('P1', 2, 0);");
            Assert.Equal("3", DC03Client.Instance.ExecProc("D11FL0001"));

            Plant("INSERT INTO dc03_part VALUES ('D11FL'), ('D11FR'); INSERT INTO dc03_pallet VALUES ('P1', 2, 0);"
                + " INSERT INTO dc03_car VALUES (1, 'CAR1', 'D11FL', NULL), (2, 'CAR2', 'D11FR', NULL), (3, 'CAR3', 'D11FL', NULL);");
            // Verdicts depend on state earlier calls leave behind: the same D11FR0001 gives 4 and
            // then 6, and a second D11FL barcode gives 2.
            Assert.Equal("4", DC03Client.Instance.ExecProc("D11FR0001"));
            Assert.Equal("5", DC03Client.Instance.ExecProc("D11FL0001"));
            Assert.Equal("6", DC03Client.Instance.ExecProc("D11FR0001"));
            Assert.Equal("2", DC03Client.Instance.ExecProc("D11FL0002"));
        }

        [Fact]
        public void FailedCallGivesZero()
        {
            Plant("INSERT INTO dc03_part VALUES ('D11FL');");
            // A 105-character barcode makes the call fail, which shows up as "0" rather than as an
            // exception.
            Assert.Equal("0", DC03Client.Instance.ExecProc("D11FL" + new string('0', 100)));
        }
    }
}
