namespace VELVITRA
{
    partial class InterruptRawStateFlagEnClrForm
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
            this.adiButtonRead = new LookAndFeel.ADIButton();
            this.adiButtonClearAll = new LookAndFeel.ADIButton();
            this.tableLayoutPanelIRQ = new System.Windows.Forms.TableLayoutPanel();
            this.labelInterrupt = new System.Windows.Forms.Label();
            this.labelRaw = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelFlag = new System.Windows.Forms.Label();
            this.labelEnable = new System.Windows.Forms.Label();
            this.labelClear = new System.Windows.Forms.Label();
            this.tableLayoutPanelIRQ.SuspendLayout();
            this.SuspendLayout();
            // 
            // adiButtonRead
            // 
            this.adiButtonRead.Location = new System.Drawing.Point(12, 12);
            this.adiButtonRead.Name = "adiButtonRead";
            this.adiButtonRead.Size = new System.Drawing.Size(100, 30);
            this.adiButtonRead.TabIndex = 0;
            this.adiButtonRead.Text = "Read";
            this.adiButtonRead.UseVisualStyleBackColor = true;
            this.adiButtonRead.Click += new System.EventHandler(this.adiButtonRead_Click);
            // 
            // adiButtonClearAll
            // 
            this.adiButtonClearAll.Location = new System.Drawing.Point(124, 12);
            this.adiButtonClearAll.Name = "adiButtonClearAll";
            this.adiButtonClearAll.Size = new System.Drawing.Size(100, 30);
            this.adiButtonClearAll.TabIndex = 1;
            this.adiButtonClearAll.Text = "Clear All";
            this.adiButtonClearAll.UseVisualStyleBackColor = true;
            this.adiButtonClearAll.Click += new System.EventHandler(this.adiButtonClearAll_Click);
            // 
            // tableLayoutPanelIRQ
            // 
            this.tableLayoutPanelIRQ.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanelIRQ.AutoScroll = true;
            this.tableLayoutPanelIRQ.ColumnCount = 6;
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.Controls.Add(this.labelInterrupt, 0, 0);
            this.tableLayoutPanelIRQ.Controls.Add(this.labelRaw, 1, 0);
            this.tableLayoutPanelIRQ.Controls.Add(this.labelState, 2, 0);
            this.tableLayoutPanelIRQ.Controls.Add(this.labelFlag, 3, 0);
            this.tableLayoutPanelIRQ.Controls.Add(this.labelEnable, 4, 0);
            this.tableLayoutPanelIRQ.Controls.Add(this.labelClear, 5, 0);
            this.tableLayoutPanelIRQ.Location = new System.Drawing.Point(12, 54);
            this.tableLayoutPanelIRQ.Name = "tableLayoutPanelIRQ";
            this.tableLayoutPanelIRQ.RowCount = 1;
            this.tableLayoutPanelIRQ.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanelIRQ.Size = new System.Drawing.Size(486, 634);
            this.tableLayoutPanelIRQ.TabIndex = 2;
            // 
            // labelInterrupt
            // 
            this.labelInterrupt.AutoSize = true;
            this.labelInterrupt.Name = "labelInterrupt";
            this.labelInterrupt.Text = "Interrupt";
            // 
            // labelRaw
            // 
            this.labelRaw.AutoSize = true;
            this.labelRaw.Name = "labelRaw";
            this.labelRaw.Text = "Raw";
            // 
            // labelState
            // 
            this.labelState.AutoSize = true;
            this.labelState.Name = "labelState";
            this.labelState.Text = "State";
            // 
            // labelFlag
            // 
            this.labelFlag.AutoSize = true;
            this.labelFlag.Name = "labelFlag";
            this.labelFlag.Text = "Flag";
            // 
            // labelEnable
            // 
            this.labelEnable.AutoSize = true;
            this.labelEnable.Name = "labelEnable";
            this.labelEnable.Text = "Enable";
            // 
            // labelClear
            // 
            this.labelClear.AutoSize = true;
            this.labelClear.Name = "labelClear";
            this.labelClear.Text = "Clear";
            // 
            // InterruptRawStateFlagEnClrForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(510, 700);
            this.Controls.Add(this.tableLayoutPanelIRQ);
            this.Controls.Add(this.adiButtonClearAll);
            this.Controls.Add(this.adiButtonRead);
            this.Name = "InterruptRawStateFlagEnClrForm";
            this.Text = "Interrupts";
            this.tableLayoutPanelIRQ.ResumeLayout(false);
            this.tableLayoutPanelIRQ.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LookAndFeel.ADIButton adiButtonRead;
        private LookAndFeel.ADIButton adiButtonClearAll;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIRQ;
        private System.Windows.Forms.Label labelInterrupt;
        private System.Windows.Forms.Label labelRaw;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelFlag;
        private System.Windows.Forms.Label labelEnable;
        private System.Windows.Forms.Label labelClear;
    }
}
