namespace AUDINT4Interface
{
    partial class FirmwareUtility
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripProgressBar prgProgress;
        private System.Windows.Forms.ToolStripStatusLabel slStatus;
        private LookAndFeel.ADIButton btnBrowseFile;
        private System.Windows.Forms.TextBox txtHexPath;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox txtOutput;
        private LookAndFeel.ADIButton btnProgram;
        private LookAndFeel.ADIButton btnEnterExit;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUtility));
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.prgProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.slStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnBrowseFile = new LookAndFeel.ADIButton();
            this.txtHexPath = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtOutput = new System.Windows.Forms.RichTextBox();
            this.btnProgram = new LookAndFeel.ADIButton();
            this.btnEnterExit = new LookAndFeel.ADIButton();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssStatus
            // 
            this.ssStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ssStatus.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.prgProgress,
            this.slStatus});
            this.ssStatus.Location = new System.Drawing.Point(0, 159);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Padding = new System.Windows.Forms.Padding(1, 0, 16, 0);
            this.ssStatus.Size = new System.Drawing.Size(298, 25);
            this.ssStatus.SizingGrip = false;
            this.ssStatus.TabIndex = 0;
            this.ssStatus.Text = "statusStrip1";
            // 
            // prgProgress
            // 
            this.prgProgress.AutoSize = false;
            this.prgProgress.Name = "prgProgress";
            this.prgProgress.Size = new System.Drawing.Size(150, 17);
            // 
            // slStatus
            // 
            this.slStatus.AutoSize = false;
            this.slStatus.Name = "slStatus";
            this.slStatus.Size = new System.Drawing.Size(145, 18);
            this.slStatus.Text = "status";
            this.slStatus.Click += new System.EventHandler(this.slStatus_Click);
            // 
            // btnBrowseFile
            // 
            this.btnBrowseFile.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnBrowseFile.Location = new System.Drawing.Point(271, 24);
            this.btnBrowseFile.Name = "btnBrowseFile";
            this.btnBrowseFile.Size = new System.Drawing.Size(21, 21);
            this.btnBrowseFile.TabIndex = 1;
            this.btnBrowseFile.Text = "...";
            this.btnBrowseFile.UseVisualStyleBackColor = true;
            this.btnBrowseFile.Click += new System.EventHandler(this.btnBrowseFile_Click);
            // 
            // txtHexPath
            // 
            this.txtHexPath.Location = new System.Drawing.Point(12, 24);
            this.txtHexPath.Name = "txtHexPath";
            this.txtHexPath.Size = new System.Drawing.Size(253, 28);
            this.txtHexPath.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 21);
            this.label1.TabIndex = 3;
            this.label1.Text = "HEX File Path";
            // 
            // txtOutput
            // 
            this.txtOutput.Location = new System.Drawing.Point(12, 51);
            this.txtOutput.Name = "txtOutput";
            this.txtOutput.ReadOnly = true;
            this.txtOutput.Size = new System.Drawing.Size(280, 92);
            this.txtOutput.TabIndex = 4;
            this.txtOutput.Text = "";
            // 
            // btnProgram
            // 
            this.btnProgram.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnProgram.Location = new System.Drawing.Point(196, 149);
            this.btnProgram.Name = "btnProgram";
            this.btnProgram.Size = new System.Drawing.Size(96, 23);
            this.btnProgram.TabIndex = 5;
            this.btnProgram.Text = "Program";
            this.btnProgram.UseVisualStyleBackColor = true;
            this.btnProgram.Click += new System.EventHandler(this.btnProgram_Click);
            // 
            // btnEnterExit
            // 
            this.btnEnterExit.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.btnEnterExit.Location = new System.Drawing.Point(12, 149);
            this.btnEnterExit.Name = "btnEnterExit";
            this.btnEnterExit.Size = new System.Drawing.Size(178, 23);
            this.btnEnterExit.TabIndex = 6;
            this.btnEnterExit.Text = "Enter Firmware Update Mode";
            this.btnEnterExit.UseVisualStyleBackColor = true;
            this.btnEnterExit.Click += new System.EventHandler(this.btnEnterExit_Click);
            // 
            // FirmwareUtility
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(298, 184);
            this.Controls.Add(this.btnEnterExit);
            this.Controls.Add(this.btnProgram);
            this.Controls.Add(this.txtOutput);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtHexPath);
            this.Controls.Add(this.btnBrowseFile);
            this.Controls.Add(this.ssStatus);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(320, 240);
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "FirmwareUtility";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Firmware Update";
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        } // InitializeComponent()

        #endregion

    } // class FirmwareUtility
} // namespace AUDINT4Interface
