/*
 * Presents an I2C settings panel where the group write address is typed as hex text and checked
 * against a fixed list of even values from 0x08 to 0xF4. When the GRP_WR_ADDR bitfield is edited,
 * customEventHandler halves the accepted address and passes it on through RaiseBitFieldChanged.
 * When that bitfield is shown, customUpdateControl doubles the value and displays it as hex, so a
 * stored 13 appears as "0x1A". For any other bitfield name, both handlers return false. The toggle
 * button's Tag names GRP_WR_EN, which gets no custom handling here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EVKitGUILibrary;
using RegisterMapTypes;
using CommManager;
using System.Text.RegularExpressions;

namespace VELVITRA
{
    public class I2CForm : BlockForm
    {
        /// <summary>
        /// InitializeComponent never assigns this, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public, unlike the other controls; its Tag carries the GRP_WR_EN bitfield name.
        /// </summary>
        public LookAndFeel.ADIToggleButton maximToggleButtonGRP;
        /// <summary>
        /// Holds the user's hex input and, after an edit, the status message that replaces it;
        /// MaxLength 8 limits only what the user types.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxGRPWR;
        private System.Windows.Forms.Label labelGroupWrite;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        public I2CForm()
        {
            // The controls are created here, so this must run before the two base-class calls that
            // follow.
            InitializeComponent();
            this.parseFormForControls();
            this.RegisterControlEvents();
        }

        /// <summary>
        /// Returns true whenever bfName is GRP_WR_ADDR, even if the input is rejected, and false
        /// otherwise. The value is the halved address on success and 0 in every other case.
        /// </summary>
        protected override bool customEventHandler(object sender, string bfName, out int value)
        {
            value = 0;
            if (bfName == "GRP_WR_ADDR")
            {
                // Lists the accepted inputs: all 119 even values from 08 to F4, each written as
                // two upper-case hex digits. Odd values and values outside that range are absent.
                List<string> Addresses = new List<string>();
                Addresses.Add("08");
                Addresses.Add("0A");
                Addresses.Add("0C");
                Addresses.Add("0E");
                Addresses.Add("10");
                Addresses.Add("12");
                Addresses.Add("14");
                Addresses.Add("16");
                Addresses.Add("18");
                Addresses.Add("1A");
                Addresses.Add("1C");
                Addresses.Add("1E");
                Addresses.Add("20");
                Addresses.Add("22");
                Addresses.Add("24");
                Addresses.Add("26");
                Addresses.Add("28");
                Addresses.Add("2A");
                Addresses.Add("2C");
                Addresses.Add("2E");
                Addresses.Add("30");
                Addresses.Add("32");
                Addresses.Add("34");
                Addresses.Add("36");
                Addresses.Add("38");
                Addresses.Add("3A");
                Addresses.Add("3C");
                Addresses.Add("3E");
                Addresses.Add("40");
                Addresses.Add("42");
                Addresses.Add("44");
                Addresses.Add("46");
                Addresses.Add("48");
                Addresses.Add("4A");
                Addresses.Add("4C");
                Addresses.Add("4E");
                Addresses.Add("50");
                Addresses.Add("52");
                Addresses.Add("54");
                Addresses.Add("56");
                Addresses.Add("58");
                Addresses.Add("5A");
                Addresses.Add("5C");
                Addresses.Add("5E");
                Addresses.Add("60");
                Addresses.Add("62");
                Addresses.Add("64");
                Addresses.Add("66");
                Addresses.Add("68");
                Addresses.Add("6A");
                Addresses.Add("6C");
                Addresses.Add("6E");
                Addresses.Add("70");
                Addresses.Add("72");
                Addresses.Add("74");
                Addresses.Add("76");
                Addresses.Add("78");
                Addresses.Add("7A");
                Addresses.Add("7C");
                Addresses.Add("7E");
                Addresses.Add("80");
                Addresses.Add("82");
                Addresses.Add("84");
                Addresses.Add("86");
                Addresses.Add("88");
                Addresses.Add("8A");
                Addresses.Add("8C");
                Addresses.Add("8E");
                Addresses.Add("90");
                Addresses.Add("92");
                Addresses.Add("94");
                Addresses.Add("96");
                Addresses.Add("98");
                Addresses.Add("9A");
                Addresses.Add("9C");
                Addresses.Add("9E");
                Addresses.Add("A0");
                Addresses.Add("A2");
                Addresses.Add("A4");
                Addresses.Add("A6");
                Addresses.Add("A8");
                Addresses.Add("AA");
                Addresses.Add("AC");
                Addresses.Add("AE");
                Addresses.Add("B0");
                Addresses.Add("B2");
                Addresses.Add("B4");
                Addresses.Add("B6");
                Addresses.Add("B8");
                Addresses.Add("BA");
                Addresses.Add("BC");
                Addresses.Add("BE");
                Addresses.Add("C0");
                Addresses.Add("C2");
                Addresses.Add("C4");
                Addresses.Add("C6");
                Addresses.Add("C8");
                Addresses.Add("CA");
                Addresses.Add("CC");
                Addresses.Add("CE");
                Addresses.Add("D0");
                Addresses.Add("D2");
                Addresses.Add("D4");
                Addresses.Add("D6");
                Addresses.Add("D8");
                Addresses.Add("DA");
                Addresses.Add("DC");
                Addresses.Add("DE");
                Addresses.Add("E0");
                Addresses.Add("E2");
                Addresses.Add("E4");
                Addresses.Add("E6");
                Addresses.Add("E8");
                Addresses.Add("EA");
                Addresses.Add("EC");
                Addresses.Add("EE");
                Addresses.Add("F0");
                Addresses.Add("F2");
                Addresses.Add("F4");

                // Only a lower-case "0x" prefix is removed, so "0X1A" keeps its prefix and fails
                // the check below. Input with no prefix, such as "1A", passes through unchanged.
                string hexValue = this.textBoxGRPWR.Text.Replace("0x", "");

                // Upper-casing makes the digit case irrelevant, but the leading zero matters, so
                // "8" does not match "08".
                if (Addresses.Contains(hexValue.ToUpper()))
                {
                    // Halves the address: "1A" is 26 and becomes 13. Every listed value is even,
                    // so no remainder is lost.
                    value = Convert.ToInt32(hexValue, 16) / 2;
                    // Sends the halved value to the DUT register space under the same bitfield
                    // name.
                    RaiseBitFieldChanged(bfName, value, RegisterSpace.DUT);
                    // Overwrites the input with a status message, so the box no longer holds a
                    // parsable address.
                    this.textBoxGRPWR.Text = "Successfully programmed 0x" + hexValue.ToUpper();
                }
                else
                {
                    // Rejected input leaves the value at 0 and raises no change; the message
                    // replaces whatever was typed.
                    this.textBoxGRPWR.Text = "Invalid Address Selection";
                }
            }
            else
            {
                // Returning false signals that this bitfield has no custom handling here.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverses the halving done in customEventHandler: a value of 13 becomes 26 and shows as
        /// "0x1A". Returns false for any other bitfield.
        /// </summary>
        protected override bool customUpdateControl(string bfName, int value)
        {
            if (bfName == "GRP_WR_ADDR")
            {
                int addr = value * 2;
                // X2 pads to at least two upper-case digits, so a value of 4 shows as "0x08"; any
                // value from 128 up gives three digits after doubling.
                this.textBoxGRPWR.Text = String.Format("0x{0:X2}", addr);
            }
            else
            {
                return false;
            }
            return true;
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
            // Base disposal runs in every case, after the container check.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.maximToggleButtonGRP = new LookAndFeel.ADIToggleButton();
            this.textBoxGRPWR = new System.Windows.Forms.TextBox();
            this.labelGroupWrite = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // maximToggleButtonGRP
            // 
            this.maximToggleButtonGRP.AutoSize = true;
            this.maximToggleButtonGRP.Font = new System.Drawing.Font("Barlow Medium", 9F);
            this.maximToggleButtonGRP.Location = new System.Drawing.Point(20, 18);
            this.maximToggleButtonGRP.Margin = new System.Windows.Forms.Padding(5);
            this.maximToggleButtonGRP.Name = "maximToggleButtonGRP";
            this.maximToggleButtonGRP.Size = new System.Drawing.Size(197, 26);
            this.maximToggleButtonGRP.TabIndex = 0;
            this.maximToggleButtonGRP.Tag = "GRP_WR_EN";
            this.maximToggleButtonGRP.Text = "Group Write Enable";
            this.maximToggleButtonGRP.UseVisualStyleBackColor = true;
            // 
            // textBoxGRPWR
            // 
            this.textBoxGRPWR.Location = new System.Drawing.Point(15, 109);
            this.textBoxGRPWR.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
            this.textBoxGRPWR.MaxLength = 8;
            this.textBoxGRPWR.Name = "textBoxGRPWR";
            this.textBoxGRPWR.Size = new System.Drawing.Size(371, 33);
            this.textBoxGRPWR.TabIndex = 32;
            this.textBoxGRPWR.Tag = "GRP_WR_ADDR";
            // 
            // labelGroupWrite
            // 
            this.labelGroupWrite.AutoSize = true;
            this.labelGroupWrite.Location = new System.Drawing.Point(15, 77);
            this.labelGroupWrite.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.labelGroupWrite.Name = "labelGroupWrite";
            this.labelGroupWrite.Size = new System.Drawing.Size(225, 26);
            this.labelGroupWrite.TabIndex = 33;
            this.labelGroupWrite.Text = "Group Write Address";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 148);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(343, 26);
            this.label1.TabIndex = 34;
            this.label1.Text = "Note: Group Write Must Be Even";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 174);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(316, 26);
            this.label2.TabIndex = 35;
            this.label2.Text = "Address Between 0x08 - 0xF4";
            // 
            // I2CForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(13F, 26F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(411, 215);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.labelGroupWrite);
            this.Controls.Add(this.textBoxGRPWR);
            this.Controls.Add(this.maximToggleButtonGRP);
            this.Margin = new System.Windows.Forms.Padding(10, 9, 10, 9);
            this.Name = "I2CForm";
            this.Text = "I2C";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
