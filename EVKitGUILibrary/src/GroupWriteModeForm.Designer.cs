using System.Drawing;
using System.Windows.Forms;

namespace EVKitGUILibrary
{
    partial class GroupWriteModeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.RALDARENGroupBoxDevices = new LookAndFeel.ADIGroupBox();
            this.RALDARENButtonClearAll = new LookAndFeel.ADIButton();
            this.RALDARENButtonSelectAll = new LookAndFeel.ADIButton();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonOk = new LookAndFeel.ADIButton();
            this.RALDARENToggleButtonEN = new LookAndFeel.ADIToggleButton();
            this.label1 = new System.Windows.Forms.Label();
            this.RALDARENGroupBoxDevices.SuspendLayout();
            this.SuspendLayout();
            // 
            // RALDARENGroupBoxDevices
            // 
            this.RALDARENGroupBoxDevices.BackgroundColor = System.Drawing.Color.White;
            this.RALDARENGroupBoxDevices.Controls.Add(this.RALDARENButtonClearAll);
            this.RALDARENGroupBoxDevices.Controls.Add(this.RALDARENButtonSelectAll);
            this.RALDARENGroupBoxDevices.Controls.Add(this.label3);
            this.RALDARENGroupBoxDevices.Controls.Add(this.label2);
            this.RALDARENGroupBoxDevices.Enabled = false;
            this.RALDARENGroupBoxDevices.Location = new System.Drawing.Point(12, 36);
            this.RALDARENGroupBoxDevices.Name = "RALDARENGroupBoxDevices";
            this.RALDARENGroupBoxDevices.Size = new System.Drawing.Size(244, 226);
            this.RALDARENGroupBoxDevices.TabIndex = 2;
            this.RALDARENGroupBoxDevices.TabStop = false;
            this.RALDARENGroupBoxDevices.Text = "Device Selection";
            // 
            // RALDARENButtonClearAll
            // 
            this.RALDARENButtonClearAll.Location = new System.Drawing.Point(40, 25);
            this.RALDARENButtonClearAll.Name = "RALDARENButtonClearAll";
            this.RALDARENButtonClearAll.Size = new System.Drawing.Size(73, 21);
            this.RALDARENButtonClearAll.TabIndex = 56;
            this.RALDARENButtonClearAll.Text = "Clear All";
            this.RALDARENButtonClearAll.UseVisualStyleBackColor = true;
            this.RALDARENButtonClearAll.Click += new System.EventHandler(this.RALDARENButtonClearAll_Click);
            // 
            // RALDARENButtonSelectAll
            // 
            this.RALDARENButtonSelectAll.Location = new System.Drawing.Point(131, 25);
            this.RALDARENButtonSelectAll.Name = "RALDARENButtonSelectAll";
            this.RALDARENButtonSelectAll.Size = new System.Drawing.Size(73, 21);
            this.RALDARENButtonSelectAll.TabIndex = 55;
            this.RALDARENButtonSelectAll.Text = "Select All";
            this.RALDARENButtonSelectAll.UseVisualStyleBackColor = true;
            this.RALDARENButtonSelectAll.Click += new System.EventHandler(this.RALDARENButtonSelectAll_Click);
            // 
            // label3
            // 
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(59, 131);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(126, 54);
            this.label3.TabIndex = 15;
            this.label3.Text = "vertical spacing = 21, horizontal spacing = 57, 4 per row, 6 rows max";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label3.Visible = false;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(55, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(134, 39);
            this.label2.TabIndex = 9;
            this.label2.Text = "Note to Developer: Enough GUI space for 24 devices.";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label2.Visible = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(89, 319);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(90, 23);
            this.buttonOk.TabIndex = 53;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // RALDARENToggleButtonEN
            // 
            this.RALDARENToggleButtonEN.AutoSize = true;
            this.RALDARENToggleButtonEN.Location = new System.Drawing.Point(12, 12);
            this.RALDARENToggleButtonEN.Name = "RALDARENToggleButtonEN";
            this.RALDARENToggleButtonEN.Size = new System.Drawing.Size(166, 18);
            this.RALDARENToggleButtonEN.TabIndex = 54;
            this.RALDARENToggleButtonEN.Text = "Enable Group Write Mode";
            this.RALDARENToggleButtonEN.UseVisualStyleBackColor = true;
            this.RALDARENToggleButtonEN.CheckedChanged += new System.EventHandler(this.RALDARENToggleButtonEN_CheckedChanged);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 265);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(244, 50);
            this.label1.TabIndex = 55;
            this.label1.Text = "When enabled the selected group of devices will all be configured anytime one of the selected devices is the active device.";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // GroupWriteModeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(268, 353);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RALDARENToggleButtonEN);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.RALDARENGroupBoxDevices);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "ConfigModeForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Group Write Mode";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GroupWriteModeForm_FormClosing);
            this.RALDARENGroupBoxDevices.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public LookAndFeel.ADIGroupBox RALDARENGroupBoxDevices;
        public LookAndFeel.ADIButton buttonOk;
        public Label label2;
        private LookAndFeel.ADIToggleButton RALDARENToggleButtonEN;
        public Label label1;
        public Label label3;
        public LookAndFeel.ADIButton RALDARENButtonSelectAll;
        public LookAndFeel.ADIButton RALDARENButtonClearAll;
    } // end class GroupWriteModeForm
}
