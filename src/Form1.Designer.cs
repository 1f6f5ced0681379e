namespace GarroTix
{
    partial class Form1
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.btnIDE1 = new System.Windows.Forms.Button();
            this.btnIDE2 = new System.Windows.Forms.Button();
            this.btnIDE3 = new System.Windows.Forms.Button();
            this.lblmsg = new System.Windows.Forms.Label();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.lblprocess = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnIDE1
            // 
            this.btnIDE1.Enabled = false;
            this.btnIDE1.Location = new System.Drawing.Point(43, 44);
            this.btnIDE1.Name = "btnIDE1";
            this.btnIDE1.Size = new System.Drawing.Size(138, 138);
            this.btnIDE1.TabIndex = 0;
            this.btnIDE1.Text = "蓝图一期IDE";
            this.btnIDE1.UseVisualStyleBackColor = true;
            this.btnIDE1.Visible = false;
            this.btnIDE1.Click += new System.EventHandler(this.btnIDE1_Click);
            // 
            // btnIDE2
            // 
            this.btnIDE2.Enabled = false;
            this.btnIDE2.Location = new System.Drawing.Point(220, 44);
            this.btnIDE2.Name = "btnIDE2";
            this.btnIDE2.Size = new System.Drawing.Size(138, 138);
            this.btnIDE2.TabIndex = 1;
            this.btnIDE2.Text = "蓝图二期IDE";
            this.btnIDE2.UseVisualStyleBackColor = true;
            this.btnIDE2.Visible = false;
            this.btnIDE2.Click += new System.EventHandler(this.btnIDE2_Click);
            // 
            // btnIDE3
            // 
            this.btnIDE3.Enabled = false;
            this.btnIDE3.Location = new System.Drawing.Point(401, 44);
            this.btnIDE3.Name = "btnIDE3";
            this.btnIDE3.Size = new System.Drawing.Size(138, 138);
            this.btnIDE3.TabIndex = 2;
            this.btnIDE3.Text = "蓝图三期IDE";
            this.btnIDE3.UseVisualStyleBackColor = true;
            this.btnIDE3.Visible = false;
            this.btnIDE3.Click += new System.EventHandler(this.btnIDE3_Click);
            // 
            // lblmsg
            // 
            this.lblmsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblmsg.AutoSize = true;
            this.lblmsg.BackColor = System.Drawing.Color.Transparent;
            this.lblmsg.ForeColor = System.Drawing.SystemColors.Window;
            this.lblmsg.Location = new System.Drawing.Point(4, 337);
            this.lblmsg.Name = "lblmsg";
            this.lblmsg.Size = new System.Drawing.Size(136, 15);
            this.lblmsg.TabIndex = 3;
            this.lblmsg.Text = "正在检测客户端...";
            // 
            // pBar
            // 
            this.pBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pBar.Location = new System.Drawing.Point(0, 355);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(601, 23);
            this.pBar.TabIndex = 4;
            // 
            // lblprocess
            // 
            this.lblprocess.AutoSize = true;
            this.lblprocess.BackColor = System.Drawing.Color.Transparent;
            this.lblprocess.ForeColor = System.Drawing.SystemColors.Window;
            this.lblprocess.Location = new System.Drawing.Point(522, 337);
            this.lblprocess.Name = "lblprocess";
            this.lblprocess.Size = new System.Drawing.Size(0, 15);
            this.lblprocess.TabIndex = 5;
            this.lblprocess.Visible = false;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.Control;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btnClose.Font = new System.Drawing.Font("宋体", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClose.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.btnClose.Location = new System.Drawing.Point(572, -1);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(30, 30);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::GarroTix.Properties.Resources.lt;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(601, 378);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.lblprocess);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.lblmsg);
            this.Controls.Add(this.btnIDE3);
            this.Controls.Add(this.btnIDE2);
            this.Controls.Add(this.btnIDE1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(601, 378);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(601, 378);
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "蓝图IDE管理平台";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form1_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button btnIDE1;
        private System.Windows.Forms.Button btnIDE2;
        private System.Windows.Forms.Button btnIDE3;
        private System.Windows.Forms.Label lblmsg;
        private System.Windows.Forms.ProgressBar pBar;
        private System.Windows.Forms.Label lblprocess;
        private System.Windows.Forms.Button btnClose;
    }
}
