namespace EVKitGUILibrary
{
    partial class LoadConfigForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadConfigForm));
            this.ADIComboBoxConfigFiles = new LookAndFeel.ADIComboBox();
            this.textBoxFile = new System.Windows.Forms.TextBox();
            this.ADIButtonOpenDialog = new LookAndFeel.ADIButton();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.ADIButtonPreLoad = new LookAndFeel.ADIButton();
            this.ADIButtonFileLoad = new LookAndFeel.ADIButton();
            this.statusStripLoadForm = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStripLoadForm.SuspendLayout();
            this.SuspendLayout();
            // 
            // ADIComboBoxConfigFiles
            // 
            this.ADIComboBoxConfigFiles.BackColor = System.Drawing.Color.White;
            this.ADIComboBoxConfigFiles.DropDownHeight = 500;
            this.ADIComboBoxConfigFiles.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ADIComboBoxConfigFiles.DropDownWidth = 333;
            this.ADIComboBoxConfigFiles.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.ADIComboBoxConfigFiles.Location = new System.Drawing.Point(9, 71);
            this.ADIComboBoxConfigFiles.Name = "ADIComboBoxConfigFiles";
            this.ADIComboBoxConfigFiles.Size = new System.Drawing.Size(333, 23);
            this.ADIComboBoxConfigFiles.TabIndex = 0;
            this.ADIComboBoxConfigFiles.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.ADIComboBoxConfigFiles.TextAlignDropDownList = System.Windows.Forms.HorizontalAlignment.Left;
            // 
            // textBoxFile
            // 
            this.textBoxFile.Location = new System.Drawing.Point(9, 27);
            this.textBoxFile.Name = "textBoxFile";
            this.textBoxFile.ReadOnly = true;
            this.textBoxFile.Size = new System.Drawing.Size(297, 20);
            this.textBoxFile.TabIndex = 1;
            this.textBoxFile.WordWrap = false;
            // 
            // ADIButtonOpenDialog
            // 
            this.ADIButtonOpenDialog.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.ADIButtonOpenDialog.Location = new System.Drawing.Point(314, 26);
            this.ADIButtonOpenDialog.Name = "ADIButtonOpenDialog";
            this.ADIButtonOpenDialog.Size = new System.Drawing.Size(28, 23);
            this.ADIButtonOpenDialog.TabIndex = 2;
            this.ADIButtonOpenDialog.Text = "...";
            this.ADIButtonOpenDialog.UseVisualStyleBackColor = true;
            this.ADIButtonOpenDialog.Click += new System.EventHandler(this.ADIButtonOpenDialog_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Configuration File";
            this.label1.VisibleChanged += new System.EventHandler(this.label1_VisibleChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Pre-Installed Configuration Files";
            // 
            // ADIButtonPreLoad
            // 
            this.ADIButtonPreLoad.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.ADIButtonPreLoad.Location = new System.Drawing.Point(349, 71);
            this.ADIButtonPreLoad.Name = "ADIButtonPreLoad";
            this.ADIButtonPreLoad.Size = new System.Drawing.Size(67, 23);
            this.ADIButtonPreLoad.TabIndex = 5;
            this.ADIButtonPreLoad.Text = "Load";
            this.ADIButtonPreLoad.UseVisualStyleBackColor = true;
            this.ADIButtonPreLoad.Click += new System.EventHandler(this.ADIButtonPreLoad_Click);
            // 
            // ADIButtonFileLoad
            // 
            this.ADIButtonFileLoad.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.ADIButtonFileLoad.Location = new System.Drawing.Point(349, 26);
            this.ADIButtonFileLoad.Name = "ADIButtonFileLoad";
            this.ADIButtonFileLoad.Size = new System.Drawing.Size(67, 23);
            this.ADIButtonFileLoad.TabIndex = 7;
            this.ADIButtonFileLoad.Text = "Load";
            this.ADIButtonFileLoad.UseVisualStyleBackColor = true;
            this.ADIButtonFileLoad.Click += new System.EventHandler(this.ADIButtonFileLoad_Click);
            // 
            // statusStripLoadForm
            // 
            this.statusStripLoadForm.BackColor = System.Drawing.Color.Transparent;
            this.statusStripLoadForm.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStripLoadForm.Location = new System.Drawing.Point(0, 104);
            this.statusStripLoadForm.Name = "statusStripLoadForm";
            this.statusStripLoadForm.Size = new System.Drawing.Size(430, 22);
            this.statusStripLoadForm.TabIndex = 8;
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // LoadConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(430, 126);
            this.Controls.Add(this.statusStripLoadForm);
            this.Controls.Add(this.ADIButtonFileLoad);
            this.Controls.Add(this.ADIButtonPreLoad);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ADIButtonOpenDialog);
            this.Controls.Add(this.textBoxFile);
            this.Controls.Add(this.ADIComboBoxConfigFiles);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Load Configuration File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoadConfigForm_FormClosing);
            this.Shown += new System.EventHandler(this.LoadConfigForm_Shown);
            this.statusStripLoadForm.ResumeLayout(false);
            this.statusStripLoadForm.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion


        public LookAndFeel.ADIComboBox ADIComboBoxConfigFiles;
        private System.Windows.Forms.TextBox textBoxFile;
        private LookAndFeel.ADIButton ADIButtonOpenDialog;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public LookAndFeel.ADIButton ADIButtonPreLoad;
        private LookAndFeel.ADIButton ADIButtonFileLoad;
        private System.Windows.Forms.StatusStrip statusStripLoadForm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
    }
}
