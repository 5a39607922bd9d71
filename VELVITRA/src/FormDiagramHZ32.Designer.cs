using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace VELVITRA
{
    public class FormDiagramHZ32 : EVKitGUILibrary.BlockDiagramForm
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public PictureBox pictureBoxENVTRK;
		public PictureBox pictureBoxVolumeB;
		public PictureBox pictureBoxVolumeA;
		public PictureBox pictureBoxDACB;
		public PictureBox pictureBoxDACA;
		public PictureBox pictureBoxADC;
		public PictureBox pictureBoxVFBB;
		public PictureBox pictureBoxVFBA;
		public PictureBox pictureBoxIMONB;
		public PictureBox pictureBoxIMONA;
		public PictureBox pictureBoxGPIO;
		public PictureBox pictureBoxSPKB;
		public PictureBox pictureBoxSPKA;
		public PictureBox pictureBoxPCM;
		public PictureBox pictureBoxPlaybackB;
		public PictureBox pictureBoxICC;
		public PictureBox pictureBoxPlaybackA;
		public Label labelAddr;
		public PictureBox pictureBoxCMON;
		public PictureBox pictureBoxADCMUX;
		public PictureBox pictureBoxGAINBPEAMPA;
		public PictureBox pictureBoxI2C;
		public PictureBox pictureBoxIRQ;
		public PictureBox pictureBoxTMON;
		public PictureBox pictureBoxDHT;
		public PictureBox pictureBoxBPE;
		public PictureBox pictureBoxTHERM;
		public PictureBox pictureBoxGAINDHTAMPA;
		public PictureBox pictureBoxGAINTEMPAMPA;
		public PictureBox pictureBoxGAINBPEAMPB;
		public PictureBox pictureBoxGAINDHTAMPB;
		public PictureBox pictureBoxGAINTEMPAMPB;
		public PictureBox pictureBox1;
		public PictureBox pictureBox2;
		public PictureBox pictureBoxABYP;
		public PictureBox pictureBoxRMS;
		public PictureBox pictureBoxMUTE;
		private Panel panelRoute;

		private int devid = 21;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDiagramHZ32));
            this.panelRoute = new System.Windows.Forms.Panel();
            this.pictureBoxMUTE = new System.Windows.Forms.PictureBox();
            this.pictureBoxRMS = new System.Windows.Forms.PictureBox();
            this.pictureBoxABYP = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINTEMPAMPB = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINDHTAMPB = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINBPEAMPB = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINTEMPAMPA = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINDHTAMPA = new System.Windows.Forms.PictureBox();
            this.pictureBoxTHERM = new System.Windows.Forms.PictureBox();
            this.pictureBoxBPE = new System.Windows.Forms.PictureBox();
            this.pictureBoxDHT = new System.Windows.Forms.PictureBox();
            this.pictureBoxTMON = new System.Windows.Forms.PictureBox();
            this.pictureBoxIRQ = new System.Windows.Forms.PictureBox();
            this.pictureBoxI2C = new System.Windows.Forms.PictureBox();
            this.pictureBoxGAINBPEAMPA = new System.Windows.Forms.PictureBox();
            this.pictureBoxADCMUX = new System.Windows.Forms.PictureBox();
            this.pictureBoxCMON = new System.Windows.Forms.PictureBox();
            this.labelAddr = new System.Windows.Forms.Label();
            this.pictureBoxPlaybackA = new System.Windows.Forms.PictureBox();
            this.pictureBoxICC = new System.Windows.Forms.PictureBox();
            this.pictureBoxPlaybackB = new System.Windows.Forms.PictureBox();
            this.pictureBoxPCM = new System.Windows.Forms.PictureBox();
            this.pictureBoxSPKA = new System.Windows.Forms.PictureBox();
            this.pictureBoxSPKB = new System.Windows.Forms.PictureBox();
            this.pictureBoxGPIO = new System.Windows.Forms.PictureBox();
            this.pictureBoxIMONA = new System.Windows.Forms.PictureBox();
            this.pictureBoxIMONB = new System.Windows.Forms.PictureBox();
            this.pictureBoxVFBA = new System.Windows.Forms.PictureBox();
            this.pictureBoxVFBB = new System.Windows.Forms.PictureBox();
            this.pictureBoxADC = new System.Windows.Forms.PictureBox();
            this.pictureBoxDACA = new System.Windows.Forms.PictureBox();
            this.pictureBoxDACB = new System.Windows.Forms.PictureBox();
            this.pictureBoxVolumeA = new System.Windows.Forms.PictureBox();
            this.pictureBoxVolumeB = new System.Windows.Forms.PictureBox();
            this.pictureBoxENVTRK = new System.Windows.Forms.PictureBox();
            this.panelRoute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMUTE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRMS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxABYP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINTEMPAMPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINDHTAMPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINBPEAMPB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINTEMPAMPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINDHTAMPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTHERM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBPE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTMON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIRQ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI2C)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINBPEAMPA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADCMUX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCMON)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaybackA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxICC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaybackB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPCM)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPKA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPKB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGPIO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIMONA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIMONB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVFBA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVFBB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDACA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDACB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolumeA)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolumeB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxENVTRK)).BeginInit();
            this.SuspendLayout();
            // 
            // panelRoute
            // 
            this.panelRoute.BackColor = System.Drawing.Color.Transparent;
            this.panelRoute.BackgroundImage = global::VELVITRA.Properties.Resources.VELVITRA_block_diagram_NoBlocks;
            resources.ApplyResources(this.panelRoute, "panelRoute");
            this.panelRoute.Controls.Add(this.pictureBoxMUTE);
            this.panelRoute.Controls.Add(this.pictureBoxRMS);
            this.panelRoute.Controls.Add(this.pictureBoxABYP);
            this.panelRoute.Controls.Add(this.pictureBox2);
            this.panelRoute.Controls.Add(this.pictureBox1);
            this.panelRoute.Controls.Add(this.pictureBoxGAINTEMPAMPB);
            this.panelRoute.Controls.Add(this.pictureBoxGAINDHTAMPB);
            this.panelRoute.Controls.Add(this.pictureBoxGAINBPEAMPB);
            this.panelRoute.Controls.Add(this.pictureBoxGAINTEMPAMPA);
            this.panelRoute.Controls.Add(this.pictureBoxGAINDHTAMPA);
            this.panelRoute.Controls.Add(this.pictureBoxTHERM);
            this.panelRoute.Controls.Add(this.pictureBoxBPE);
            this.panelRoute.Controls.Add(this.pictureBoxDHT);
            this.panelRoute.Controls.Add(this.pictureBoxTMON);
            this.panelRoute.Controls.Add(this.pictureBoxIRQ);
            this.panelRoute.Controls.Add(this.pictureBoxI2C);
            this.panelRoute.Controls.Add(this.pictureBoxGAINBPEAMPA);
            this.panelRoute.Controls.Add(this.pictureBoxADCMUX);
            this.panelRoute.Controls.Add(this.pictureBoxCMON);
            this.panelRoute.Controls.Add(this.labelAddr);
            this.panelRoute.Controls.Add(this.pictureBoxPlaybackA);
            this.panelRoute.Controls.Add(this.pictureBoxICC);
            this.panelRoute.Controls.Add(this.pictureBoxPlaybackB);
            this.panelRoute.Controls.Add(this.pictureBoxPCM);
            this.panelRoute.Controls.Add(this.pictureBoxSPKA);
            this.panelRoute.Controls.Add(this.pictureBoxSPKB);
            this.panelRoute.Controls.Add(this.pictureBoxGPIO);
            this.panelRoute.Controls.Add(this.pictureBoxIMONA);
            this.panelRoute.Controls.Add(this.pictureBoxIMONB);
            this.panelRoute.Controls.Add(this.pictureBoxVFBA);
            this.panelRoute.Controls.Add(this.pictureBoxVFBB);
            this.panelRoute.Controls.Add(this.pictureBoxADC);
            this.panelRoute.Controls.Add(this.pictureBoxDACA);
            this.panelRoute.Controls.Add(this.pictureBoxDACB);
            this.panelRoute.Controls.Add(this.pictureBoxVolumeA);
            this.panelRoute.Controls.Add(this.pictureBoxVolumeB);
            this.panelRoute.Controls.Add(this.pictureBoxENVTRK);
            this.panelRoute.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelRoute.Name = "panelRoute";
            // 
            // pictureBoxMUTE
            // 
            this.pictureBoxMUTE.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxMUTE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxMUTE.Image = ImagesInteractive.MUTE_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxMUTE, "pictureBoxMUTE");
            this.pictureBoxMUTE.Name = "pictureBoxMUTE";
            this.pictureBoxMUTE.TabStop = false;
            this.pictureBoxMUTE.Tag = "MUTEForm";
            this.pictureBoxMUTE.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxRMS
            // 
            this.pictureBoxRMS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxRMS.Image = ImagesInteractive.RMS_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxRMS, "pictureBoxRMS");
            this.pictureBoxRMS.Name = "pictureBoxRMS";
            this.pictureBoxRMS.TabStop = false;
            this.pictureBoxRMS.Tag = "RMSForm";
            this.pictureBoxRMS.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxABYP
            // 
            this.pictureBoxABYP.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxABYP.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxABYP.Image = ImagesInteractive.ABYP_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxABYP, "pictureBoxABYP");
            this.pictureBoxABYP.Name = "pictureBoxABYP";
            this.pictureBoxABYP.TabStop = false;
            this.pictureBoxABYP.Tag = "ABYPForm";
            this.pictureBoxABYP.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBox2
            // 
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            this.pictureBox2.Tag = "";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Tag = "";
            // 
            // pictureBoxGAINTEMPAMPB
            // 
            this.pictureBoxGAINTEMPAMPB.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINTEMPAMPB, "pictureBoxGAINTEMPAMPB");
            this.pictureBoxGAINTEMPAMPB.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINTEMPAMPB.Name = "pictureBoxGAINTEMPAMPB";
            this.pictureBoxGAINTEMPAMPB.TabStop = false;
            this.pictureBoxGAINTEMPAMPB.Tag = "";
            // 
            // pictureBoxGAINDHTAMPB
            // 
            this.pictureBoxGAINDHTAMPB.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINDHTAMPB, "pictureBoxGAINDHTAMPB");
            this.pictureBoxGAINDHTAMPB.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINDHTAMPB.Name = "pictureBoxGAINDHTAMPB";
            this.pictureBoxGAINDHTAMPB.TabStop = false;
            this.pictureBoxGAINDHTAMPB.Tag = "";
            // 
            // pictureBoxGAINBPEAMPB
            // 
            this.pictureBoxGAINBPEAMPB.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINBPEAMPB, "pictureBoxGAINBPEAMPB");
            this.pictureBoxGAINBPEAMPB.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINBPEAMPB.Name = "pictureBoxGAINBPEAMPB";
            this.pictureBoxGAINBPEAMPB.TabStop = false;
            this.pictureBoxGAINBPEAMPB.Tag = "";
            // 
            // pictureBoxGAINTEMPAMPA
            // 
            this.pictureBoxGAINTEMPAMPA.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINTEMPAMPA, "pictureBoxGAINTEMPAMPA");
            this.pictureBoxGAINTEMPAMPA.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINTEMPAMPA.Name = "pictureBoxGAINTEMPAMPA";
            this.pictureBoxGAINTEMPAMPA.TabStop = false;
            this.pictureBoxGAINTEMPAMPA.Tag = "";
            // 
            // pictureBoxGAINDHTAMPA
            // 
            this.pictureBoxGAINDHTAMPA.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINDHTAMPA, "pictureBoxGAINDHTAMPA");
            this.pictureBoxGAINDHTAMPA.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINDHTAMPA.Name = "pictureBoxGAINDHTAMPA";
            this.pictureBoxGAINDHTAMPA.TabStop = false;
            this.pictureBoxGAINDHTAMPA.Tag = "";
            // 
            // pictureBoxTHERM
            // 
            this.pictureBoxTHERM.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTHERM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxTHERM.Image = ImagesInteractive.THERM_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxTHERM, "pictureBoxTHERM");
            this.pictureBoxTHERM.Name = "pictureBoxTHERM";
            this.pictureBoxTHERM.TabStop = false;
            this.pictureBoxTHERM.Tag = "THERMForm";
            this.pictureBoxTHERM.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxBPE
            // 
            this.pictureBoxBPE.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxBPE.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxBPE.Image = ImagesInteractive.BPE_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxBPE, "pictureBoxBPE");
            this.pictureBoxBPE.Name = "pictureBoxBPE";
            this.pictureBoxBPE.TabStop = false;
            this.pictureBoxBPE.Tag = "BPEForm";
            this.pictureBoxBPE.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxDHT
            // 
            this.pictureBoxDHT.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxDHT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxDHT.Image = ImagesInteractive.DHT_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxDHT, "pictureBoxDHT");
            this.pictureBoxDHT.Name = "pictureBoxDHT";
            this.pictureBoxDHT.TabStop = false;
            this.pictureBoxDHT.Tag = "DHTForm";
            this.pictureBoxDHT.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxTMON
            // 
            this.pictureBoxTMON.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTMON.Cursor = System.Windows.Forms.Cursors.Default;
            resources.ApplyResources(this.pictureBoxTMON, "pictureBoxTMON");
            this.pictureBoxTMON.Name = "pictureBoxTMON";
            this.pictureBoxTMON.TabStop = false;
            this.pictureBoxTMON.Tag = "";
            // 
            // pictureBoxIRQ
            // 
            this.pictureBoxIRQ.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIRQ.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxIRQ.Image = ImagesInteractive.IRQ_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxIRQ, "pictureBoxIRQ");
            this.pictureBoxIRQ.Name = "pictureBoxIRQ";
            this.pictureBoxIRQ.TabStop = false;
            this.pictureBoxIRQ.Tag = "IRQForm";
            this.pictureBoxIRQ.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxI2C
            // 
            this.pictureBoxI2C.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxI2C.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxI2C.Image = ImagesInteractive.I2C_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxI2C, "pictureBoxI2C");
            this.pictureBoxI2C.Name = "pictureBoxI2C";
            this.pictureBoxI2C.TabStop = false;
            this.pictureBoxI2C.Tag = "I2CForm";
            this.pictureBoxI2C.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxGAINBPEAMPA
            // 
            this.pictureBoxGAINBPEAMPA.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxGAINBPEAMPA, "pictureBoxGAINBPEAMPA");
            this.pictureBoxGAINBPEAMPA.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxGAINBPEAMPA.Name = "pictureBoxGAINBPEAMPA";
            this.pictureBoxGAINBPEAMPA.TabStop = false;
            this.pictureBoxGAINBPEAMPA.Tag = "";
            // 
            // pictureBoxADCMUX
            // 
            this.pictureBoxADCMUX.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxADCMUX, "pictureBoxADCMUX");
            this.pictureBoxADCMUX.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxADCMUX.Name = "pictureBoxADCMUX";
            this.pictureBoxADCMUX.TabStop = false;
            this.pictureBoxADCMUX.Tag = "";
            // 
            // pictureBoxCMON
            // 
            this.pictureBoxCMON.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxCMON.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxCMON.Image = ImagesInteractive.CMON_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxCMON, "pictureBoxCMON");
            this.pictureBoxCMON.Name = "pictureBoxCMON";
            this.pictureBoxCMON.TabStop = false;
            this.pictureBoxCMON.Tag = "CMONForm";
            this.pictureBoxCMON.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // labelAddr
            // 
            this.labelAddr.BackColor = System.Drawing.Color.Transparent;
            this.labelAddr.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            resources.ApplyResources(this.labelAddr, "labelAddr");
            this.labelAddr.Name = "labelAddr";
            // 
            // pictureBoxPlaybackA
            // 
            this.pictureBoxPlaybackA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPlaybackA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPlaybackA.Image = ImagesInteractive.PLBKA_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxPlaybackA, "pictureBoxPlaybackA");
            this.pictureBoxPlaybackA.Name = "pictureBoxPlaybackA";
            this.pictureBoxPlaybackA.TabStop = false;
            this.pictureBoxPlaybackA.Tag = "PlaybackForm";
            this.pictureBoxPlaybackA.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxICC
            // 
            this.pictureBoxICC.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxICC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxICC.Image = ImagesInteractive.ICC_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxICC, "pictureBoxICC");
            this.pictureBoxICC.Name = "pictureBoxICC";
            this.pictureBoxICC.TabStop = false;
            this.pictureBoxICC.Tag = "ICCForm";
            this.pictureBoxICC.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxPlaybackB
            // 
            this.pictureBoxPlaybackB.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPlaybackB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPlaybackB.Image = ImagesInteractive.ABYP_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxPlaybackB, "pictureBoxPlaybackB");
            this.pictureBoxPlaybackB.Name = "pictureBoxPlaybackB";
            this.pictureBoxPlaybackB.TabStop = false;
            this.pictureBoxPlaybackB.Tag = "PlaybackForm";
            this.pictureBoxPlaybackB.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxPCM
            // 
            this.pictureBoxPCM.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxPCM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxPCM.Image = ImagesInteractive.PCM_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxPCM, "pictureBoxPCM");
            this.pictureBoxPCM.Name = "pictureBoxPCM";
            this.pictureBoxPCM.TabStop = false;
            this.pictureBoxPCM.Tag = "PCMForm";
            this.pictureBoxPCM.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxSPKA
            // 
            this.pictureBoxSPKA.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxSPKA, "pictureBoxSPKA");
            this.pictureBoxSPKA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSPKA.Image = ImagesInteractive.AMPA_InteractiveDisabled;
            this.pictureBoxSPKA.Name = "pictureBoxSPKA";
            this.pictureBoxSPKA.TabStop = false;
            this.pictureBoxSPKA.Tag = "AMPForm";
            this.pictureBoxSPKA.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxSPKB
            // 
            this.pictureBoxSPKB.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxSPKB, "pictureBoxSPKB");
            this.pictureBoxSPKB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxSPKB.Image = ImagesInteractive.AMPB_InteractiveDisabled;
            this.pictureBoxSPKB.Name = "pictureBoxSPKB";
            this.pictureBoxSPKB.TabStop = false;
            this.pictureBoxSPKB.Tag = "AMPForm";
            this.pictureBoxSPKB.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxGPIO
            // 
            this.pictureBoxGPIO.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxGPIO.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxGPIO.Image = ImagesInteractive.GPIO_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxGPIO, "pictureBoxGPIO");
            this.pictureBoxGPIO.Name = "pictureBoxGPIO";
            this.pictureBoxGPIO.TabStop = false;
            this.pictureBoxGPIO.Tag = "GPIOForm";
            this.pictureBoxGPIO.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxIMONA
            // 
            this.pictureBoxIMONA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIMONA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxIMONA.Image = ImagesInteractive.ISENSEA_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxIMONA, "pictureBoxIMONA");
            this.pictureBoxIMONA.Name = "pictureBoxIMONA";
            this.pictureBoxIMONA.TabStop = false;
            this.pictureBoxIMONA.Tag = "IVADCForm";
            // 
            // pictureBoxIMONB
            // 
            this.pictureBoxIMONB.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxIMONB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxIMONB.Image = ImagesInteractive.ISENSEB_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxIMONB, "pictureBoxIMONB");
            this.pictureBoxIMONB.Name = "pictureBoxIMONB";
            this.pictureBoxIMONB.TabStop = false;
            this.pictureBoxIMONB.Tag = "IVADCForm";
            // 
            // pictureBoxVFBA
            // 
            this.pictureBoxVFBA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVFBA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVFBA.Image = ImagesInteractive.VFBA_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxVFBA, "pictureBoxVFBA");
            this.pictureBoxVFBA.Name = "pictureBoxVFBA";
            this.pictureBoxVFBA.TabStop = false;
            this.pictureBoxVFBA.Tag = "IVADCForm";
            // 
            // pictureBoxVFBB
            // 
            this.pictureBoxVFBB.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVFBB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVFBB.Image = ImagesInteractive.VFBB_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxVFBB, "pictureBoxVFBB");
            this.pictureBoxVFBB.Name = "pictureBoxVFBB";
            this.pictureBoxVFBB.TabStop = false;
            this.pictureBoxVFBB.Tag = "IVADCForm";
            // 
            // pictureBoxADC
            // 
            this.pictureBoxADC.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxADC.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxADC.Image = ImagesInteractive.ADC_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxADC, "pictureBoxADC");
            this.pictureBoxADC.Name = "pictureBoxADC";
            this.pictureBoxADC.TabStop = false;
            this.pictureBoxADC.Tag = "MEASADCForm";
            this.pictureBoxADC.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxDACA
            // 
            this.pictureBoxDACA.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxDACA, "pictureBoxDACA");
            this.pictureBoxDACA.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxDACA.Name = "pictureBoxDACA";
            this.pictureBoxDACA.TabStop = false;
            this.pictureBoxDACA.Tag = "";
            // 
            // pictureBoxDACB
            // 
            this.pictureBoxDACB.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBoxDACB, "pictureBoxDACB");
            this.pictureBoxDACB.Cursor = System.Windows.Forms.Cursors.Default;
            this.pictureBoxDACB.Name = "pictureBoxDACB";
            this.pictureBoxDACB.TabStop = false;
            this.pictureBoxDACB.Tag = "";
            // 
            // pictureBoxVolumeA
            // 
            this.pictureBoxVolumeA.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVolumeA.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVolumeA.Image = ImagesInteractive.VOLA_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxVolumeA, "pictureBoxVolumeA");
            this.pictureBoxVolumeA.Name = "pictureBoxVolumeA";
            this.pictureBoxVolumeA.TabStop = false;
            this.pictureBoxVolumeA.Tag = "VOLForm";
            this.pictureBoxVolumeA.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxVolumeB
            // 
            this.pictureBoxVolumeB.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxVolumeB.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxVolumeB.Image = ImagesInteractive.VOLB_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxVolumeB, "pictureBoxVolumeB");
            this.pictureBoxVolumeB.Name = "pictureBoxVolumeB";
            this.pictureBoxVolumeB.TabStop = false;
            this.pictureBoxVolumeB.Tag = "VOLForm";
            this.pictureBoxVolumeB.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // pictureBoxENVTRK
            // 
            this.pictureBoxENVTRK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBoxENVTRK.Image = ImagesInteractive.ENVTRK_InteractiveDisabled;
            resources.ApplyResources(this.pictureBoxENVTRK, "pictureBoxENVTRK");
            this.pictureBoxENVTRK.Name = "pictureBoxENVTRK";
            this.pictureBoxENVTRK.TabStop = false;
            this.pictureBoxENVTRK.Tag = "ENVTRKForm";
            this.pictureBoxENVTRK.Click += new System.EventHandler(this.pictureBoxDiag_Click);
            // 
            // FormDiagramHZ32
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelRoute);
            this.Name = "FormDiagramHZ32";
            this.panelRoute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxMUTE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxRMS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxABYP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINTEMPAMPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINDHTAMPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINBPEAMPB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINTEMPAMPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINDHTAMPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTHERM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxBPE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTMON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIRQ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxI2C)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGAINBPEAMPA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADCMUX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCMON)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaybackA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxICC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPlaybackB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPCM)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPKA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSPKB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGPIO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIMONA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIMONB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVFBA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVFBB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxADC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDACA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDACB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolumeA)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxVolumeB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxENVTRK)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
		
		public FormDiagramHZ32() : base()
		{
			InitializeComponent();

			labelAddr.Location = this.pictureBoxI2C.PointToClient(this.labelAddr.PointToScreen(Point.Empty));
			labelAddr.Parent = this.pictureBoxI2C;

			List<EVKitGUILibrary.BlockForm> blockForms = new List<EVKitGUILibrary.BlockForm>
			{
				new IRQForm(),
				new ICCForm(),
				new CMONForm(),
				new MEASADCForm(),
				new THERMForm(),
				new DHTForm(),
				new BPEForm(),
				new PCMForm(),
				new ENVTRKForm(),
				new PBTLForm(),
				new PlaybackForm(),
				new VOLForm(),
				new AMPForm(),
				new IVADCForm(),
				new GPIOForm(),
				new ABYPForm(),
				new RMSForm(),				
				new MUTEForm(),
				new I2CForm(),
				new ENVTRKDSNForm(),
			};
			base.StoreBlockForms(blockForms);
		}

        #region Event handlers
        public override void SetAddrLabel(string addrLabel)
        {
            labelAddr.Text = addrLabel;
        }
        #endregion

        #region Event handlers
        protected override void pictureBoxDiag_Click(object sender, EventArgs e)
		{
			base.pictureBoxDiag_Click(sender, e);
		}

		protected override void pictureBoxToggle_Click(object sender, EventArgs e)
		{
			base.pictureBoxToggle_Click(sender, e);
		}

		protected override void updateOtherDialogs(object sender, string bfName, int value, CommManager.RegisterSpace registerSpace)
		{
			//synchronize MEASADC Block Diag and BPE Block Diag
            if (bfName == "MEAS_ADC_PVDD_DATA")
            {
                if (sender == dict_FormName_to_FormObject["BPEForm"])
                {
                    dict_FormName_to_FormObject["MEASADCForm"].UpdateBitField(bfName, CommManager.RegisterSpace.DUT);
                }
                else if (sender == dict_FormName_to_FormObject["MEASADCForm"])
                {
                    dict_FormName_to_FormObject["BPEForm"].UpdateBitField(bfName, CommManager.RegisterSpace.DUT);
                }
            }

			//synchronize ENVTRK Block Diag and PCM Block Diag
            else if (bfName == "PCM_SR")
            {
                if (sender == dict_FormName_to_FormObject["PCMForm"])
                {
                    dict_FormName_to_FormObject["ENVTRKForm"].UpdateBitField(bfName, CommManager.RegisterSpace.DUT);
                }
            }
		}
		#endregion

		#region MAX98933 Block Diagram
		/* Overriden methods */
		public override void UpdateBlockImage_DevConnected(bool devConnected)
		{
			pictureBoxI2C.Image = (devConnected ? ImagesInteractive.I2C_InteractiveDisabled : ImagesStatic.I2C_StaticDisabled);

			pictureBoxTHERM.Image = (devConnected ? ImagesInteractive.THERM_InteractiveEnabled : ImagesInteractive.THERM_InteractiveDisabled);
			pictureBoxTMON.Image = (devConnected ? ImagesStatic.TEMPMON_StaticEnabled : ImagesStatic.TEMPMON_StaticDisabled);

			pictureBoxADC.Image = (devConnected ? ImagesInteractive.ADC_InteractiveEnabled : ImagesInteractive.ADC_InteractiveDisabled);
			pictureBoxADCMUX.Image = (devConnected ? ImagesStatic.ADC_MUX_StaticEnabled : ImagesStatic.ADC_MUX_StaticDisabled);
			pictureBoxGAINTEMPAMPA.Image = (devConnected ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);
			pictureBoxGAINTEMPAMPB.Image = (devConnected ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);	

			pictureBoxMUTE.Image = ImagesInteractive.MUTE_InteractiveEnabled;
			pictureBoxGPIO.Image = ImagesInteractive.GPIO_InteractiveEnabled;

            //Get device ID
            RaiseRequestBitFieldRead("DEVICE_ID_LSB", out devid, CommManager.RegisterSpace.DUT);

			//IV ADC A/B blocks
			updateIVADCBlockImage("", 0);
			updateIVADCBBlockImage("", 0);		
		}

        /* Bitfield Mapping - Do not edit if changing name of register map bitfields */

        protected override void updateBlockImageFromBFC(string bfName)
        {
            /* Update Block Diagram images based on new BitFields */
            switch (bfName)
            {
                case "IRQ_EN":          updateIRQBlockImage();         break;
                case "ICC_TX_EN":       updateICCBlockImage();         break;
                case "CMON_EN":         updateCMONBlockImage();        break;
                case "SPKMON_EN":       updateCMONBlockImage();        break;
                case "PCM_TX_EN":       updatePCMBlockImage();         break;
                case "PCM_RX_EN":       updatePCMBlockImage();         break;

                case "DHT_EN":          updateDHTBlockImage();         break;
                case "BPE_EN":          updateBPEBlockImage();         break;

                case "IVF_AMPA_V_EN":   updateIVADCBlockImage();       break;
                case "IVF_AMPA_I_EN":   updateIVADCBlockImage();       break;
                case "IVF_AMPB_V_EN":   updateIVADCBBlockImage();      break;
                case "IVF_AMPB_I_EN":   updateIVADCBBlockImage();      break;
                case "AMPA_SPK_EN":     updateAMPBlockImage();         break;
                case "AMPB_SPK_EN":     updateAMPBlockImage();         break;
                case "PCM_BYP_EN":      updateABYPBlockImage();        break;
                case "AMPA_RMS_LIM_EN": updateRMSBlockImage();         break;
                case "AMPB_RMS_LIM_EN": updateRMSBlockImage();         break;

                case "GRP_WR_EN":       updateI2CBlockImage();         break;
            }
        }

        protected override void updateBlockImage(string bfName, int value)
        {
            /* Update Block Diagram images based on updated BitFields */
            switch (bfName)
            {
                case "IRQ_EN":          updateIRQBlockImage(bfName, value);        break;
                case "ICC_TX_EN":       updateICCBlockImage(bfName, value);        break;
                case "CMON_EN":         updateCMONBlockImage(bfName, value);       break;
                case "SPKMON_EN":       updateCMONBlockImage(bfName, value);       break;
                case "PCM_TX_EN":       updatePCMBlockImage(bfName, value);        break;
                case "PCM_RX_EN":       updatePCMBlockImage(bfName, value);        break;

                case "DHT_EN":          updateDHTBlockImage(bfName, value);        break;
                case "BPE_EN":          updateBPEBlockImage(bfName, value);        break;

                case "IVF_AMPA_V_EN":   updateIVADCBlockImage(bfName, value);      break;
                case "IVF_AMPA_I_EN":   updateIVADCBlockImage(bfName, value);      break;
                case "IVF_AMPB_V_EN":   updateIVADCBBlockImage(bfName, value);     break;
                case "IVF_AMPB_I_EN":   updateIVADCBBlockImage(bfName, value);     break;
                case "AMPA_SPK_EN":     updateAMPBlockImage(bfName, value);        break;
                case "AMPB_SPK_EN":     updateAMPBlockImage(bfName, value);        break;
                case "PCM_BYP_EN":      updateABYPBlockImage(bfName, value);       break;
                case "AMPA_RMS_LIM_EN": updateRMSBlockImage(bfName, value);        break;
                case "AMPB_RMS_LIM_EN": updateRMSBlockImage(bfName, value);        break;

                case "GRP_WR_EN":       updateI2CBlockImage(bfName, value);        break;
            }
        }

        protected override void updateBlockImagesFromBFC()
        {
            /* Update all Block Diagram images */
            updateIRQBlockImage();
            updateICCBlockImage();
            updateCMONBlockImage();
            updatePCMBlockImage();

            updateDHTBlockImage();
            updateBPEBlockImage();
            updateAMPBlockImage();
            updateIVADCBlockImage();
            updateIVADCBBlockImage();
            updateABYPBlockImage();
			updateRMSBlockImage();

            updateI2CBlockImage();
        }
        #endregion

        #region Image update methods
        private void updateIRQBlockImage(string bfName = "", int value = 0)
		{
			bool en;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IRQ_EN"].Value == 1;
			}
			else if (bfName == "IRQ_EN")
			{
				en = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxIRQ.Image = (en ? ImagesInteractive.IRQ_InteractiveEnabled : ImagesInteractive.IRQ_InteractiveDisabled);
		}

		private void updateI2CBlockImage(string bfName = "", int value = 0)
		{
			bool en;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["GRP_WR_EN"].Value == 1;
			}
			else if (bfName == "GRP_WR_EN")
			{
				en = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxI2C.Image = (en ? ImagesInteractive.I2C_InteractiveEnabled : ImagesInteractive.I2C_InteractiveDisabled);
		}

		private void updateICCBlockImage(string bfName = "", int value = 0)
		{
			bool en;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["ICC_TX_EN"].Value == 1;
			}
			else if (bfName == "ICC_TX_EN")
			{
				en = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }
            pictureBoxICC.Image = (en ? ImagesInteractive.ICC_InteractiveEnabled : ImagesInteractive.ICC_InteractiveDisabled);
		}

        private void updateCMONBlockImage(string bfName = "", int value = 0)
        {
			bool en = false;
			if (bfName == "")
			{
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["CMON_EN"].Value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["SPKMON_EN"].Value == 1;
			}
			else if (bfName == "CMON_EN")
			{
				en |= value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["SPKMON_EN"].Value == 1;
			}
			else if (bfName == "SPKMON_EN")
			{
				en |= value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["CMON_EN"].Value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

            pictureBoxCMON.Image = (en ? ImagesInteractive.CMON_InteractiveEnabled : ImagesInteractive.CMON_InteractiveDisabled);
        }

		private void updatePCMBlockImage(string bfName = "", int value = 0)
		{
			bool en = false;
			if (bfName == "")
			{
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_TX_EN"].Value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_RX_EN"].Value == 1;
			}
			else if (bfName == "PCM_TX_EN")
			{
				en |= value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_RX_EN"].Value == 1;
			}
			else if (bfName == "PCM_RX_EN")
			{
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_TX_EN"].Value == 1;
				en |= value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxPCM.Image = (en ? ImagesInteractive.PCM_InteractiveEnabled : ImagesInteractive.PCM_InteractiveDisabled);
		}
		
		private void updateDHTBlockImage(string bfName = "", int value = 0)
		{
			bool en;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["DHT_EN"].Value == 1;
			}
			else if (bfName == "DHT_EN")
			{
				en = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxDHT.Image = (en ? ImagesInteractive.DHT_InteractiveEnabled : ImagesInteractive.DHT_InteractiveDisabled);
			pictureBoxGAINDHTAMPA.Image = (en ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);
			pictureBoxGAINDHTAMPB.Image = (en ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);
		}
		
		private void updateBPEBlockImage(string bfName = "", int value = 0)
		{
			bool en;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["BPE_EN"].Value == 1;
			}
			else if (bfName == "BPE_EN")
			{
				en = value == 1;

			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxBPE.Image = (en ? ImagesInteractive.BPE_InteractiveEnabled : ImagesInteractive.BPE_InteractiveDisabled);
			pictureBoxGAINBPEAMPA.Image = (en ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);
			pictureBoxGAINBPEAMPB.Image = (en ? ImagesStatic.GAIN_StaticEnabled : ImagesStatic.GAIN_StaticDisabled);
		}

		private void updateAMPBlockImage(string bfName = "", int value = 0)
        {
			bool enA, enB;
			if (bfName == "")
			{
				enA = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPA_SPK_EN"].Value == 1;
				enB = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPB_SPK_EN"].Value == 1;
			}
			else if (bfName == "AMPA_SPK_EN")
			{
				enA = value == 1;
				enB = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPB_SPK_EN"].Value == 1;
			}
			else if (bfName == "AMPB_SPK_EN")
			{
				enA = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPA_SPK_EN"].Value == 1;
				enB = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxPlaybackA.Image = (enA ? ImagesInteractive.PLBKA_InteractiveEnabled : ImagesInteractive.PLBKA_InteractiveDisabled);
			pictureBoxVolumeA.Image = (enA ? ImagesInteractive.VOLA_InteractiveEnabled : ImagesInteractive.VOLA_InteractiveDisabled);
			pictureBoxDACA.Image = (enA ? ImagesStatic.DACA_StaticEnabled : ImagesStatic.DACA_StaticDisabled);
			pictureBoxSPKA.Image = (enA ? ImagesInteractive.AMPA_InteractiveEnabled : ImagesInteractive.AMPA_InteractiveDisabled);

			pictureBoxPlaybackB.Image = (enB ? ImagesInteractive.PLBKB_InteractiveEnabled : ImagesInteractive.PLBKB_InteractiveDisabled);
			pictureBoxVolumeB.Image = (enB ? ImagesInteractive.VOLB_InteractiveEnabled : ImagesInteractive.VOLB_InteractiveDisabled);
			pictureBoxDACB.Image = (enB ? ImagesStatic.DACB_StaticEnabled : ImagesStatic.DACB_StaticDisabled);
			pictureBoxSPKB.Image = (enB ? ImagesInteractive.AMPB_InteractiveEnabled : ImagesInteractive.AMPB_InteractiveDisabled);
		}

		private void updateIVADCBlockImage(string bfName = "", int value = 0)
		{
			bool enVfb, enIsense;
			if (bfName == "")
			{
				enVfb = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPA_V_EN"].Value == 1;
				enIsense = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPA_I_EN"].Value == 1;
			}
			else if (bfName == "IVF_AMPA_V_EN")
			{
				enVfb = value == 1;
				enIsense = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPA_I_EN"].Value == 1;
			}
			else if (bfName == "IVF_AMPA_I_EN")
			{
				enVfb = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPA_V_EN"].Value == 1;
				enIsense = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			if (devid == 0x25)
			{
				pictureBoxVFBA.Cursor = Cursors.Default;
				pictureBoxIMONA.Cursor = Cursors.Default;

				pictureBoxVFBA.Image = ImagesStatic.VFBA_StaticDisabled;
				pictureBoxIMONA.Image = ImagesStatic.ISENSEA_StaticDisabled;
				//remove click event
				pictureBoxVFBA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxVFBB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
			}
			else
			{
				pictureBoxVFBA.Cursor = Cursors.Hand;
				pictureBoxIMONA.Cursor = Cursors.Hand;

				pictureBoxVFBA.Image = (enVfb ? ImagesInteractive.VFBA_InteractiveEnabled : ImagesInteractive.VFBA_InteractiveDisabled);
				pictureBoxIMONA.Image = (enIsense ? ImagesInteractive.ISENSEA_InteractiveEnabled : ImagesInteractive.ISENSEA_InteractiveDisabled);
				//add click event
				pictureBoxVFBA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxVFBA.Click += new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONA.Click += new System.EventHandler(this.pictureBoxDiag_Click);
			}
		}

		private void updateIVADCBBlockImage(string bfName = "", int value = 0)
		{
			bool enVfb, enIsense;
			if (bfName == "")
			{
				enVfb = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPB_V_EN"].Value == 1;
				enIsense = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPB_I_EN"].Value == 1;
			}
			else if (bfName == "IVF_AMPB_V_EN")
			{
				enVfb = value == 1;
				enIsense = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPB_I_EN"].Value == 1;
			}
			else if (bfName == "IVF_AMPB_I_EN")
			{
				enVfb = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["IVF_AMPB_V_EN"].Value == 1;
				enIsense = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			if (devid == 0x25)
			{
				pictureBoxVFBB.Cursor = Cursors.Default;
				pictureBoxIMONB.Cursor = Cursors.Default;

				pictureBoxVFBB.Image = ImagesStatic.VFBB_StaticDisabled;
				pictureBoxIMONB.Image = ImagesStatic.ISENSEB_StaticDisabled;
				//remove click event
				pictureBoxVFBA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONA.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxVFBB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
			}
			else
			{
				pictureBoxVFBB.Cursor = Cursors.Hand;
				pictureBoxIMONB.Cursor = Cursors.Hand;

				pictureBoxVFBB.Image = (enVfb ? ImagesInteractive.VFBB_InteractiveEnabled : ImagesInteractive.VFBB_InteractiveDisabled);
				pictureBoxIMONB.Image = (enIsense ? ImagesInteractive.ISENSEB_InteractiveEnabled : ImagesInteractive.ISENSEB_InteractiveDisabled);
				//add click event
				pictureBoxVFBB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONB.Click -= new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxVFBB.Click += new System.EventHandler(this.pictureBoxDiag_Click);
				pictureBoxIMONB.Click += new System.EventHandler(this.pictureBoxDiag_Click);
			}
		}

		private void updateABYPBlockImage(string bfName = "", int value = 0)
		{
			bool en = false;
			if (bfName == "")
			{
				en = EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["PCM_BYP_EN"].Value == 1;
			}
			else if (bfName == "PCM_BYP_EN")
			{
				en = value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }

			pictureBoxABYP.Image = (en ? ImagesInteractive.ABYP_InteractiveEnabled : ImagesInteractive.ABYP_InteractiveDisabled);
		}

		private void updateRMSBlockImage(string bfName = "", int value = 0)
		{
			bool en = false;
			if (bfName == "")
			{
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPA_RMS_LIM_EN"].Value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPB_RMS_LIM_EN"].Value == 1;
			}
			else if (bfName == "AMPA_RMS_LIM_EN")
			{
				en |= value == 1;
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPB_RMS_LIM_EN"].Value == 1;
				
			}
			else if (bfName == "AMPB_RMS_LIM_EN")
			{
				en |= EVKitGUILibrary.EVKitGUI.DUTRegMap.BitFields["AMPA_RMS_LIM_EN"].Value == 1;
				en |= value == 1;
			}
			else { throw new ArgumentException("Incorrect argument."); }
			pictureBoxRMS.Image = (en ? ImagesInteractive.RMS_InteractiveEnabled : ImagesInteractive.RMS_InteractiveDisabled);
		}
		#endregion
    }
}
