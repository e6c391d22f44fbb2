/*
 * Drives the DC03 screen end to end. Each test makes a fresh temporary directory its working
 * directory and seeds the database through ServerTests.Plant. It starts socat pairs so the links
 * COM1 and COM2 created there have peers named plc1 and scanner2, then opens the screen through
 * DC03CallForm and watches its labels. Barcodes are fed by writing to scanner2, and Wait pumps the
 * message loop while polling so the screen's handlers run on the test thread. Dispose closes the
 * window, kills the socat processes and removes the directory.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Obdalin.Controls;
using Obdalin.Forms;
using Xunit;

namespace DC03.Tests
{
    //DC03A在MDI主窗口中，串口COM1/COM2为socat伪终端（需LD_PRELOAD ptyline.so）
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// A unique name per test instance keeps the links, roller.log and the final recursive
        /// delete apart from other runs.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "dc03-" + Guid.NewGuid().ToString("N"));
        private readonly Form main = new Form();
        private readonly List<Process> devices = new List<Process>();

        public ScreenTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
            // The preloaded library's log goes into the test directory, so
            // FullPalletPulsesRtsOnCom1 can read it back as roller.log.
            Environment.SetEnvironmentVariable("PTYLINE_LOG", Path.Combine(dir, "roller.log"));
            // Two known parts, pallet P1, and cars CAR1 with D11FL and CAR2 with D11FR: the state
            // under which scanning D11FL and then D11FR succeeds.
            ServerTests.Plant("INSERT INTO dc03_part VALUES ('D11FL'), ('D11FR'); INSERT INTO dc03_pallet VALUES ('P1', 2, 0);"
                + " INSERT INTO dc03_car VALUES (1, 'CAR1', 'D11FL', NULL), (2, 'CAR2', 'D11FR', NULL);");
        }

        public void Dispose()
        {
            main.Close();
            foreach (Process device in devices)
            {
                device.Kill();
                // Waiting after Kill makes sure each process has ended before its directory is
                // deleted.
                device.WaitForExit();
            }
            // The working directory must leave dir because dir is deleted next.
            Environment.CurrentDirectory = Path.GetTempPath();
            Directory.Delete(dir, true);
        }

        private void Plug(string port, string end)
        {
            // socat links the name port to one pseudo-terminal and end to its peer, so bytes
            // written to end arrive on port.
            devices.Add(Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + port + " pty,raw,echo=0,link=" + end) { UseShellExecute = false }));
            // socat starts asynchronously; this returns once the end link exists, or fails the
            // test after about ten seconds.
            Wait(() => File.Exists(end));
        }

        private Form Open()
        {
            main.IsMdiContainer = true;
            main.Show();
            new DC03CallForm().InstanceForm(main, "DC03");
            // main has no MDI children before this call, so the first one is the DC03 screen.
            return main.MdiChildren[0];
        }

        private static void Wait(Func<bool> done)
        {
            // Up to 500 polls of 20 ms, about ten seconds, each pumping queued window events so
            // the screen can update its controls.
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            // Fails the test if the condition still does not hold after the last poll.
            Assert.True(done());
        }

        private static void Scan(string text)
        {
            File.WriteAllText("scanner2", text);
        }

        //readlink of the given paths (shell patterns allowed)
        private static string Links(string paths)
        {
            // The paths go unquoted into sh -c, so patterns expand and several space-separated
            // paths give one line each.
            Process readlink = Process.Start(new ProcessStartInfo("sh", "-c \"readlink " + paths + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string links = readlink.StandardOutput.ReadToEnd();
            readlink.WaitForExit();
            return links;
        }

        [Fact]
        public void TwoBarcodesInOneWriteAreBothChecked()
        {
            Plug("COM1", "plc1");
            Plug("COM2", "scanner2");
            Form screen = Open();
            // The wait stops at the first non-empty label, so both CR LF terminated barcodes in
            // this single write must be handled before lblReturn is set.
            Scan("\r\nD11FL0001\r\nD11FR0002\r\n");
            Wait(() => screen.Controls["lblReturn"].Text != "");
            Assert.Equal("总成扫描成功!D11FR0002", screen.Controls["lblReturn"].Text);
            Assert.Equal("D11FR0002", screen.Controls["txtBarcode2"].Text);

            // A 105-character barcode is the input ServerTests shows making the call fail, so the
            // label turns red with the failure text.
            Scan("D11FL" + new string('0', 100) + "\r\n");
            Wait(() => screen.Controls["lblReturn"].ForeColor == Color.Red);
            Assert.Equal("条码服务调用失败!D11FL" + new string('0', 100), screen.Controls["lblReturn"].Text);
        }

        [Fact]
        public void FullPalletPulsesRtsOnCom1()
        {
            Plug("COM1", "plc1");
            Plug("COM2", "scanner2");
            Form screen = Open();
            Scan("D11FL0001\r\n");
            Wait(() => screen.Controls["lblReturn"].Text == "总成扫描成功!D11FL0001");
            // After only the first part, nothing may be logged yet.
            Assert.False(File.Exists("roller.log"));

            Scan("D11FR0002\r\n");
            Wait(() => screen.Controls["lblReturn"].Text == "总成扫描成功!D11FR0002");
            // The log must hold exactly the pseudo-terminal path behind COM1 with 1 and then 0, in
            // that order.
            string com1 = Links("COM1").Trim();
            Assert.Equal(com1 + " 1\n" + com1 + " 0\n", File.ReadAllText("roller.log"));
        }

        [Fact]
        public void Com2IsRetriedUntilTheScannerAppears()
        {
            Plug("COM1", "plc1");
            Form screen = Open();
            Control msg2 = screen.Controls["LblMsg2"];
            // With no scanner link, COM2 fails to open while COM1 still reports normal.
            Wait(() => msg2.Text == "COM2连接失败!请检查串口!");
            Assert.Equal(Color.Red, msg2.ForeColor);
            Assert.Equal("COM1运行正常！", screen.Controls["LblMsg1"].Text);

            // The screen must reopen COM2 by itself once the scanner end appears.
            Plug("COM2", "scanner2");
            Wait(() => msg2.Text == "COM2运行正常！");
            Assert.Equal(Color.Green, msg2.ForeColor);

            //扫描枪断开
            devices[1].Kill();
            // Removed so Dispose does not kill it again.
            devices.RemoveAt(1);
            Wait(() => screen.Controls["lblReturn"].Text.StartsWith("扫描处理失败!"));
        }

        [Fact]
        public void ClosingTheScreenClosesBothPorts()
        {
            Plug("COM1", "plc1");
            Plug("COM2", "scanner2");
            Form screen = Open();
            Wait(() => screen.Controls["LblMsg1"].Text == "COM1运行正常！");
            string[] ports = Links("COM1 COM2").Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // readlink on every descriptor of this process lists the files it holds open, so a
            // port path there means the screen has it open.
            string fds = "/proc/" + Process.GetCurrentProcess().Id + "/fd/*";
            Assert.All(ports, port => Assert.Contains(port + "\n", Links(fds)));

            screen.Close();
            // Closing the screen must release both ports at once, with no wait.
            Assert.All(ports, port => Assert.DoesNotContain(port + "\n", Links(fds)));
        }

        [Fact]
        public void DockedScreenFillsThePanel()
        {
            DockPanel panel = new DockPanel();
            panel.Dock = DockStyle.Fill;
            main.Controls.Add(panel);
            main.Show();
            new DC03CallForm().InstanceForm(panel, "DC03");
            // Docked, the screen becomes the panel's first control instead of an MDI child.
            Form screen = (Form)panel.Controls[0];
            Assert.Equal("D11前排排序检验", screen.Text);
            Assert.False(screen.TopLevel);
            Assert.True(screen.Visible);
            // Sizes match only if the screen fills the panel.
            Assert.Equal(panel.ClientSize, screen.Size);
        }
    }
}
