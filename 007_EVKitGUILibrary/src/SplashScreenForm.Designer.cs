namespace EVKitGUILibrary
{
    partial class SplashScreenForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashScreenForm));
            this.btn_OK = new LookAndFeel.RALDARENButton();
            this.RALDARENSplashScreen = new LookAndFeel.RALDARENSplashScreen();
            this.SuspendLayout();
            // 
            // btn_OK
            // 
            this.btn_OK.Font = new System.Drawing.Font("Arial", 11F);
            this.btn_OK.Location = new System.Drawing.Point(306, 284);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Visible = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // RALDARENSplashScreen
            // 
            this.RALDARENSplashScreen.AutoSize = true;
            this.RALDARENSplashScreen.BackColor = System.Drawing.Color.Transparent;
            this.RALDARENSplashScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RALDARENSplashScreen.BackgroundImage")));
            this.RALDARENSplashScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.RALDARENSplashScreen.CheckBoxVisible = true;
            this.RALDARENSplashScreen.Checked = false;
            this.RALDARENSplashScreen.CopyrightString = "© Northwind Instruments, Inc.";
            this.RALDARENSplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RALDARENSplashScreen.Font = new System.Drawing.Font("Arial", 11F);
            this.RALDARENSplashScreen.Location = new System.Drawing.Point(0, 0);
            this.RALDARENSplashScreen.Margin = new System.Windows.Forms.Padding(4);
            this.RALDARENSplashScreen.Name = "RALDARENSplashScreen";
            this.RALDARENSplashScreen.NonRALDARENCopyrightHeight = -1;
            this.RALDARENSplashScreen.NonRALDARENCopyrightString = "non-RALDAREN Copyright";
            this.RALDARENSplashScreen.Size = new System.Drawing.Size(400, 320);
            this.RALDARENSplashScreen.TabIndex = 3;
            // 
            // SplashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.RALDARENSplashScreen);
            this.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "SplashScreenForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SplashScreen";
            this.Load += new System.EventHandler(this.SplashScreen_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        public LookAndFeel.RALDARENButton btn_OK;
        public LookAndFeel.RALDARENSplashScreen RALDARENSplashScreen;
    }
}
