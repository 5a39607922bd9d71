/*
 * Shows two pairs of radio buttons that choose whether the volume ramp is enabled or bypassed, one
 * pair for mute (MUTE_RMPDN_BYPASS) and one for unmute (UNMUTE_RMPUP_BYPASS). Each button's Tag
 * names its bitfield, and no custom handler overrides the base behaviour.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using EVKitGUILibrary;
using RegisterMapTypes;
using CommManager;

namespace VELVITRA
{
    public class MUTEForm : BlockForm
    {
        /// <summary>
        /// Never assigned by InitializeComponent, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LookAndFeel.ADIGroupBox maximGroupBoxMode;
        private LookAndFeel.ADIRadioButton maximRadioButtonUPBYP1;
        private LookAndFeel.ADIRadioButton maximRadioButtonUPBYP0;
        private LookAndFeel.ADIGroupBox maximGroupBoxDNBYP;
        private LookAndFeel.ADIRadioButton maximRadioButtonDNBYP1;
        private LookAndFeel.ADIRadioButton maximRadioButtonDNBYP0;

        public MUTEForm()
        {
            // The controls only exist after this call, so it must come before the base calls
            // below.
            InitializeComponent();
            this.parseFormForControls();
            this.RegisterControlEvents();
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximGroupBoxMode = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonUPBYP1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonUPBYP0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBoxDNBYP = new LookAndFeel.ADIGroupBox();
            this.maximRadioButtonDNBYP1 = new LookAndFeel.ADIRadioButton();
            this.maximRadioButtonDNBYP0 = new LookAndFeel.ADIRadioButton();
            this.maximGroupBoxMode.SuspendLayout();
            this.maximGroupBoxDNBYP.SuspendLayout();
            this.SuspendLayout();
            // 
            // maximGroupBoxMode
            // 
            this.maximGroupBoxMode.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxMode.Controls.Add(this.maximRadioButtonUPBYP1);
            this.maximGroupBoxMode.Controls.Add(this.maximRadioButtonUPBYP0);
            this.maximGroupBoxMode.Location = new System.Drawing.Point(18, 180);
            this.maximGroupBoxMode.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxMode.Name = "maximGroupBoxMode";
            this.maximGroupBoxMode.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxMode.Size = new System.Drawing.Size(322, 153);
            this.maximGroupBoxMode.TabIndex = 1;
            this.maximGroupBoxMode.TabStop = false;
            this.maximGroupBoxMode.Text = "MUTE Rampup Bypass";
            // 
            // maximRadioButtonUPBYP1
            // 
            this.maximRadioButtonUPBYP1.AutoSize = true;
            this.maximRadioButtonUPBYP1.Location = new System.Drawing.Point(13, 98);
            this.maximRadioButtonUPBYP1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonUPBYP1.Name = "maximRadioButtonUPBYP1";
            this.maximRadioButtonUPBYP1.Size = new System.Drawing.Size(283, 30);
            this.maximRadioButtonUPBYP1.TabIndex = 1;
            this.maximRadioButtonUPBYP1.TabStop = true;
            this.maximRadioButtonUPBYP1.Tag = "UNMUTE_RMPUP_BYPASS";
            this.maximRadioButtonUPBYP1.Text = "Volume Ramp Bypassed";
            this.maximRadioButtonUPBYP1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonUPBYP0
            // 
            this.maximRadioButtonUPBYP0.AutoSize = true;
            this.maximRadioButtonUPBYP0.Location = new System.Drawing.Point(13, 54);
            this.maximRadioButtonUPBYP0.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonUPBYP0.Name = "maximRadioButtonUPBYP0";
            this.maximRadioButtonUPBYP0.Size = new System.Drawing.Size(264, 30);
            this.maximRadioButtonUPBYP0.TabIndex = 0;
            this.maximRadioButtonUPBYP0.TabStop = true;
            this.maximRadioButtonUPBYP0.Tag = "UNMUTE_RMPUP_BYPASS";
            this.maximRadioButtonUPBYP0.Text = "Volume Ramp Enabled";
            this.maximRadioButtonUPBYP0.UseVisualStyleBackColor = true;
            // 
            // maximGroupBoxDNBYP
            // 
            this.maximGroupBoxDNBYP.BackgroundColor = System.Drawing.Color.White;
            this.maximGroupBoxDNBYP.Controls.Add(this.maximRadioButtonDNBYP1);
            this.maximGroupBoxDNBYP.Controls.Add(this.maximRadioButtonDNBYP0);
            this.maximGroupBoxDNBYP.Location = new System.Drawing.Point(18, 15);
            this.maximGroupBoxDNBYP.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxDNBYP.Name = "maximGroupBoxDNBYP";
            this.maximGroupBoxDNBYP.Padding = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximGroupBoxDNBYP.Size = new System.Drawing.Size(322, 153);
            this.maximGroupBoxDNBYP.TabIndex = 2;
            this.maximGroupBoxDNBYP.TabStop = false;
            this.maximGroupBoxDNBYP.Text = "MUTE Rampdown Bypass";
            // 
            // maximRadioButtonDNBYP1
            // 
            this.maximRadioButtonDNBYP1.AutoSize = true;
            this.maximRadioButtonDNBYP1.Location = new System.Drawing.Point(13, 98);
            this.maximRadioButtonDNBYP1.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonDNBYP1.Name = "maximRadioButtonDNBYP1";
            this.maximRadioButtonDNBYP1.Size = new System.Drawing.Size(283, 30);
            this.maximRadioButtonDNBYP1.TabIndex = 1;
            this.maximRadioButtonDNBYP1.TabStop = true;
            this.maximRadioButtonDNBYP1.Tag = "MUTE_RMPDN_BYPASS";
            this.maximRadioButtonDNBYP1.Text = "Volume Ramp Bypassed";
            this.maximRadioButtonDNBYP1.UseVisualStyleBackColor = true;
            // 
            // maximRadioButtonDNBYP0
            // 
            this.maximRadioButtonDNBYP0.AutoSize = true;
            this.maximRadioButtonDNBYP0.Location = new System.Drawing.Point(13, 54);
            this.maximRadioButtonDNBYP0.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.maximRadioButtonDNBYP0.Name = "maximRadioButtonDNBYP0";
            this.maximRadioButtonDNBYP0.Size = new System.Drawing.Size(264, 30);
            this.maximRadioButtonDNBYP0.TabIndex = 0;
            this.maximRadioButtonDNBYP0.TabStop = true;
            this.maximRadioButtonDNBYP0.Tag = "MUTE_RMPDN_BYPASS";
            this.maximRadioButtonDNBYP0.Text = "Volume Ramp Enabled";
            this.maximRadioButtonDNBYP0.UseVisualStyleBackColor = true;
            // 
            // MUTEForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(361, 349);
            this.Controls.Add(this.maximGroupBoxDNBYP);
            this.Controls.Add(this.maximGroupBoxMode);
            this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.Name = "MUTEForm";
            this.Text = "Interrupt";
            this.maximGroupBoxMode.ResumeLayout(false);
            this.maximGroupBoxMode.PerformLayout();
            this.maximGroupBoxDNBYP.ResumeLayout(false);
            this.maximGroupBoxDNBYP.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
