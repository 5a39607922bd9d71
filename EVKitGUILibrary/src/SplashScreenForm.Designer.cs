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
            this.btn_OK = new LookAndFeel.ADIButton();
            this.ADISplashScreen = new LookAndFeel.ADISplashScreen();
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
            // ADISplashScreen
            // 
            this.ADISplashScreen.AutoSize = true;
            this.ADISplashScreen.BackColor = System.Drawing.Color.Transparent;
            this.ADISplashScreen.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RALDARENSplashScreen.BackgroundImage")));
            this.ADISplashScreen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ADISplashScreen.CheckBoxVisible = true;
            this.ADISplashScreen.Checked = false;
            this.ADISplashScreen.CopyrightString = "© Northwind Instruments, Inc.";
            this.ADISplashScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ADISplashScreen.Font = new System.Drawing.Font("Arial", 11F);
            this.ADISplashScreen.Location = new System.Drawing.Point(0, 0);
            this.ADISplashScreen.Margin = new System.Windows.Forms.Padding(4);
            this.ADISplashScreen.Name = "RALDARENSplashScreen";
            this.ADISplashScreen.NonRALDARENCopyrightHeight = -1;
            this.ADISplashScreen.NonRALDARENCopyrightString = "non-RALDAREN Copyright";
            this.ADISplashScreen.Size = new System.Drawing.Size(400, 320);
            this.ADISplashScreen.TabIndex = 3;
            // 
            // SplashScreenForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(400, 320);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.ADISplashScreen);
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

        public LookAndFeel.ADIButton btn_OK;
        public LookAndFeel.ADISplashScreen ADISplashScreen;
    }
}
