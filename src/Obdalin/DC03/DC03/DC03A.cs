/*
 * Polls two serial ports on a half-second timer, reopening either one that is closed and showing
 * its state. It then reads text from COM2, splits it into CRLF-terminated barcodes and sends each
 * one to DC03Client.Instance.ExecProc. The code that comes back picks the message shown in
 * lblReturn, and code "6" also pulses RTS on COM1. Load opens the ports and starts the timer, and
 * FormClosing stops the timer before closing the ports. DataCom2 carries unfinished COM2 text from
 * one tick to the next.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;
using Obdalin.Controls;

namespace Obdalin.Forms
{
    public partial class DC03A : BaseForm
    {
        /// <summary>
        /// Holds COM2 text that has not yet reached a CRLF, so a barcode split across two reads is
        /// joined on a later tick.
        /// </summary>
        private string DataCom2 = "";

        public DC03A()
        {

            InitializeComponent();

            Client.WriteFormControls(typeof(DC03A), this);

            this.Load += new EventHandler(DC03A_Load);
            this.FormClosing += new FormClosingEventHandler(DC03A_FormClosing);
            TimCOM.Tick += new EventHandler(TimCOM_Tick);
        }

        void DC03A_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The timer is stopped first because a later tick would reopen any port that ClosePort
            // had just closed.
            TimCOM.Stop();
            ClosePort();
        }

        void DC03A_Load(object sender, EventArgs e)
        {

            // OpenPort swallows open failures, so the form still loads; each tick then retries any
            // closed port and reports the result.
            OpenPort();
            TimCOM.Start();
        }

        void TimCOM_Tick(object sender, EventArgs e)
        {
            // The timer stays stopped while a tick runs, so the 500 ms is counted from the end of
            // the processing. The catch below keeps an exception from skipping the restart.
            TimCOM.Stop();
            try
            {
                StartGetData();
            }
            catch (Exception ex)
            {
                // Exceptions from StartGetData, including any from ExecProc, end up here. Update
                // repaints at once because the UI thread is still busy.
                this.lblReturn.Text = "扫描处理失败!" + ex.Message;
                this.lblReturn.ForeColor = System.Drawing.Color.Red;
                this.lblReturn.Update();
            }
            TimCOM.Start();
        }

        private void StartGetData()
        {
            if (COM2.IsOpen)
            {
                LblMsg2.Text = "COM2运行正常！";
                LblMsg2.ForeColor = System.Drawing.Color.Green;
                LblMsg2.Update();
            }
            else
            {
                try
                {
                    // If the open throws, the label shows the failure and the tick still goes on
                    // to check COM1.
                    OpenCom2();
                    LblMsg2.Text = "COM2运行正常！";
                    LblMsg2.ForeColor = System.Drawing.Color.Green;
                    LblMsg2.Update();
                }
                catch (Exception)
                {
                    LblMsg2.Text = "COM2连接失败!请检查串口!";
                    LblMsg2.ForeColor = System.Drawing.Color.Red;
                    LblMsg2.Update();

                }
            }

            if (COM1.IsOpen)
            {
                LblMsg1.Text = "COM1运行正常！";
                LblMsg1.ForeColor = System.Drawing.Color.Green;
                LblMsg1.Update();
            }
            else
            {
                try
                {
                    OpenCom1();
                    LblMsg1.Text = "COM1运行正常！";
                    LblMsg1.ForeColor = System.Drawing.Color.Green;
                    LblMsg1.Update();
                }
                catch (Exception)
                {
                    LblMsg1.Text = "COM1连接失败!请检查串口!";
                    LblMsg1.ForeColor = System.Drawing.Color.Red;
                    LblMsg1.Update();

                }
            }

            // The read only happens after the reopen attempt above has left COM2 open.
            if (COM2.IsOpen)
            {
                DataCom2 += COM2.ReadExisting();

                // Example: a buffer of "\r\nABC\r\nDE" gives index 0, so the leading CRLF is
                // stripped. That leaves "ABC\r\nDE" with index 3, the loop sends "ABC", and "DE"
                // stays buffered.
                int indx2 = DataCom2.IndexOf("\r\n");
                if (indx2 == 0)
                {
                    DataCom2 = DataCom2.Remove(0, 2);
                    indx2 = DataCom2.IndexOf("\r\n");
                }


                // The loop runs only while a CRLF follows at least one character, so every code it
                // sends is non-empty.
                while (indx2 > 0)
                {
                    string code2 = DataCom2.Substring(0, indx2);
                    // Removes the code together with its two-character terminator.
                    DataCom2 = DataCom2.Remove(0, indx2 + 2);
                    this.txtBarcode2.Text = code2;
                    //发送条码服务
                    string result2 = DC03Client.Instance.ExecProc(code2);

                    //显示结果
                    DisPlayR(result2, code2);

                    // The same leading-CRLF strip as above is repeated before the loop checks for
                    // the next code.
                    indx2 = DataCom2.IndexOf("\r\n");
                    if (indx2 == 0)
                    {
                        DataCom2 = DataCom2.Remove(0, 2);
                        indx2 = DataCom2.IndexOf("\r\n");
                    }
                }

            }
        }

        /// <summary>
        /// Maps the result string from ExecProc to a message with the barcode appended: green for
        /// "5" and "6", red for everything else.
        /// </summary>
        private void DisPlayR(string result, string el_sno)
        {
            switch (result)
            {
                case "1":
                    this.lblReturn.Text = "条码扫描错误!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Red;
                    this.lblReturn.Update();
                    break;
                case "2":
                    this.lblReturn.Text = "无托盘信息!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Red;
                    this.lblReturn.Update();
                    break;
                case "3":
                    this.lblReturn.Text = "当前无扫描车号信息!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Red;
                    this.lblReturn.Update();
                    break;
                case "4":
                    this.lblReturn.Text = "总成排序错误!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Red;
                    this.lblReturn.Update();
                    break;
                case "5":
                    this.lblReturn.Text = "总成扫描成功!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Green;
                    this.lblReturn.Update();
                    break;
                // Shows the same message as "5" and also calls sendDPLC.
                case "6":
                    this.lblReturn.Text = "总成扫描成功!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Green;
                    this.lblReturn.Update();
                    this.sendDPLC();
                    break;
                // Also covers "0", which ExecProc returns when the service call does not succeed.
                default:
                    this.lblReturn.Text = "条码服务调用失败!" + el_sno;
                    this.lblReturn.ForeColor = System.Drawing.Color.Red;
                    this.lblReturn.Update();
                    break;
            }
        }

        #region 串口设置


        //串口初始化
        private void SerialCommInit()
        {
            // The designer only sets the port names, so 9600 baud 8N1 must be applied here before
            // the ports are opened.
            COM1.PortName = "COM1";

            COM1.BaudRate = 9600;
            COM1.StopBits = StopBits.One;
            COM1.DataBits = 8;
            COM1.Parity = Parity.None;

            COM2.PortName = "COM2";

            COM2.BaudRate = 9600;
            COM2.StopBits = StopBits.One;
            COM2.DataBits = 8;
            COM2.Parity = Parity.None;
        }
        //打开扫描枪端口
        private void OpenScan()
        {
            SerialCommInit();
            // If COM1 throws on open, COM2 is not tried here; the tick loop opens it later.
            OpenCom1(); OpenCom2();
        }
        //扫描枪串口1
        private void OpenCom1()
        {
            if (!COM1.IsOpen)
            {
                COM1.Open();

            }

        }
        //扫描枪串口2
        private void OpenCom2()
        {
            if (!COM2.IsOpen)
            {
                COM2.Open();

            }
        }
        //打开串口
        private bool OpenPort()
        {
            // Stays true only when both ports open without an exception.
            bool Result = true;
            try
            {
                OpenScan();
            }
            catch (Exception)
            {
                Result = false;
            }
            return Result;

        }
        //关闭串口
        private void ClosePort()
        {
            // Any exception from closing reaches the FormClosing handler.
            try
            {
                CloseScan();

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        //关闭扫描枪
        private void CloseScan()
        {
            // The IsOpen checks let this run even when a port never opened.
            if (COM1.IsOpen)
            {
                COM1.Close();
            }
            if (COM2.IsOpen)
            {
                COM2.Close();
            }
        }

        //启动滚筒
        private void sendDPLC()
        {
            // A failed pulse is ignored, so the success message already shown stays in place.
            try
            {
                if (COM1.IsOpen)
                {
                    // Holds RTS high for 300 ms as a pulse on COM1. The Sleep blocks the UI thread
                    // for that time.
                    COM1.RtsEnable = true;

                    Thread.Sleep(300);

                    COM1.RtsEnable = false;
                }
            }
            catch (Exception)
            { }

        }
        #endregion
    }
}
