namespace Obdalin.Forms
{
    partial class DC03A
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.funButtons1 = new Obdalin.Controls.FunButtons();
            this.label9 = new System.Windows.Forms.Label();
            this.txtBarcode2 = new System.Windows.Forms.TextBox();
            this.COM2 = new System.IO.Ports.SerialPort(this.components);
            this.TimCOM = new System.Windows.Forms.Timer(this.components);
            this.LblMsg1 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.LblMsg2 = new System.Windows.Forms.Label();
            this.COM1 = new System.IO.Ports.SerialPort(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.lblReturn = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // funButtons1
            // 
            this.funButtons1.BackColor = System.Drawing.SystemColors.ControlLight;
            this.funButtons1.Caption = "前排排序校验";
            this.funButtons1.Dock = System.Windows.Forms.DockStyle.Top;
            this.funButtons1.EditFunButton = new Obdalin.Controls.FunbarRange("前排排序校验", "000000000000000000001", "", "", "");
            this.funButtons1.IsEdit = false;
            this.funButtons1.Location = new System.Drawing.Point(0, 0);
            this.funButtons1.Name = "funButtons1";
            this.funButtons1.Size = new System.Drawing.Size(792, 30);
            this.funButtons1.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label9.Location = new System.Drawing.Point(213, 87);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(29, 12);
            this.label9.TabIndex = 9;
            this.label9.Text = "条码";
            // 
            // txtBarcode2
            // 
            this.txtBarcode2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtBarcode2.Location = new System.Drawing.Point(282, 84);
            this.txtBarcode2.Name = "txtBarcode2";
            this.txtBarcode2.Size = new System.Drawing.Size(232, 21);
            this.txtBarcode2.TabIndex = 12;
            // 
            // COM2
            // 
            this.COM2.PortName = "COM2";
            // 
            // TimCOM
            // 
            this.TimCOM.Interval = 500;
            // 
            // LblMsg1
            // 
            this.LblMsg1.AutoSize = true;
            this.LblMsg1.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblMsg1.ForeColor = System.Drawing.Color.Red;
            this.LblMsg1.Location = new System.Drawing.Point(290, 149);
            this.LblMsg1.Name = "LblMsg1";
            this.LblMsg1.Size = new System.Drawing.Size(0, 21);
            this.LblMsg1.TabIndex = 22;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label12.Location = new System.Drawing.Point(203, 153);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(65, 12);
            this.label12.TabIndex = 23;
            this.label12.Text = "运行状态：";
            // 
            // LblMsg2
            // 
            this.LblMsg2.AutoSize = true;
            this.LblMsg2.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.LblMsg2.ForeColor = System.Drawing.Color.Red;
            this.LblMsg2.Location = new System.Drawing.Point(290, 188);
            this.LblMsg2.Name = "LblMsg2";
            this.LblMsg2.Size = new System.Drawing.Size(0, 21);
            this.LblMsg2.TabIndex = 24;
            // 
            // COM1
            // 
            this.COM1.PortName = "COM1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.Location = new System.Drawing.Point(203, 312);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "结果反馈：";
            // 
            // lblReturn
            // 
            this.lblReturn.AutoSize = true;
            this.lblReturn.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblReturn.ForeColor = System.Drawing.Color.Red;
            this.lblReturn.Location = new System.Drawing.Point(290, 308);
            this.lblReturn.Name = "lblReturn";
            this.lblReturn.Size = new System.Drawing.Size(0, 21);
            this.lblReturn.TabIndex = 26;
            // 
            // DC03A
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 573);
            this.Controls.Add(this.lblReturn);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LblMsg2);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.LblMsg1);
            this.Controls.Add(this.txtBarcode2);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.funButtons1);
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "DC03A";
            this.Text = "D11前排排序检验";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Obdalin.Controls.FunButtons funButtons1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtBarcode2;
        private System.IO.Ports.SerialPort COM2;
        private System.Windows.Forms.Timer TimCOM;
        private System.Windows.Forms.Label LblMsg1;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label LblMsg2;
        private System.IO.Ports.SerialPort COM1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblReturn;
    }
}
