using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;

using CommManager;



namespace EVKitGUILibrary
{
    /// <summary>
    /// This is the most generic signal flow form.
    /// </summary>
    public partial class BlockDiagramForm : Form
    {
        //Constructor
        public BlockDiagramForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Keyed by each child's Name, so two child forms with the same Name cannot both be stored.
        /// pictureBoxDiag_Click looks forms up by a control's Tag, so each Tag must equal a stored
        /// Name.
        /// </summary>
        protected Dictionary<string, BlockForm> dict_FormName_to_FormObject = new Dictionary<string, BlockForm>();

        #region Class Properties
        bool _testMode;
        public bool TestMode
        {
            get { return _testMode; }
            // Pushes the value to every child stored so far. A form stored later keeps its own
            // value until this is set again.
            set
            {
                _testMode = value;
                foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                {
                    blockForm.TestMode = this.TestMode;
                }
            }
        }
        byte _displayedRevID;
        public byte DisplayedRevID
        {
            get { return _displayedRevID; }
            // Same propagation rule as TestMode.
            set
            {
                _displayedRevID = value;
                foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
                {
                    blockForm.DisplayedRevID = this.DisplayedRevID;
                }
            }
        }
        #endregion Class Properties


        #region Event Declarations (propagate the child block forms' events)
        public event BitFieldChangedHandler BitFieldChanged;
        public event RequestBitFieldReadHandler RequestBitFieldRead;
        public event I2CGroupAddressEnableChangedHandler I2CGroupAddressEnableChanged;
        public event MCLKChangedEventHandler MCLKChanged;
        #endregion

        #region Methods

        /// <summary>
        /// Subscribe to all child BlockForm events
        /// </summary>
        protected void StoreBlockForms(List<BlockForm> blockForms)
        {
            // Call this once for each form. If a form is stored again, its handlers are subscribed
            // a second time before Add throws on its Name.
            foreach (BlockForm blockForm in blockForms)
            {
                blockForm.BitFieldChanged += BitFieldChangedHandler;
                blockForm.RequestBitFieldRead += BlockForm_RequestBitFieldRead;
                blockForm.MCLKChanged += BlockForm_MCLKChanged;
                dict_FormName_to_FormObject.Add(blockForm.Name, blockForm);
            }
        }

        private void BlockForm_MCLKChanged(object sender, double frequency)
        {
            RaiseMCLKChanged(frequency);
        }
        private void BitFieldChangedHandler(object sender, string bfName, int value, RegisterSpace registerSpace)
        {
            // The diagram image is updated before the change goes outward. Then the other dialogs
            // are synced so they show the same value.
            updateBlockImage(bfName, value);
            RaiseBitFieldChanged(bfName, value, registerSpace);
            updateOtherDialogs(sender, bfName, value, registerSpace);               // Update all other open GUI dialogs

        }
        private bool BlockForm_RequestBitFieldRead(object sender, string name, out int value, RegisterSpace registerSpace)
        {
            // The value is pushed to the other dialogs whether or not the read succeeded. With no
            // subscriber that value is 0.
            var success = RaiseRequestBitFieldRead(name, out value, registerSpace);
            updateOtherDialogs(sender, name, value, registerSpace);
            return success;
        }

        protected void RaiseMCLKChanged(double requestType)
        {
            // Make a temporary copy of the event to avoid possibility of
            // a race condition if the last subscriber unsubscribes
            // immediately after the null check and before the event is raised.
            MCLKChanged?.Invoke(this, requestType);
        }
        protected void RaiseBitFieldChanged(string bfName, int value, RegisterSpace registerSpace)
        {
            // Make a temporary copy of the event to avoid possibility of
            // a race condition if the last subscriber unsubscribes
            // immediately after the null check and before the event is raised.
            BitFieldChanged?.Invoke(this, bfName, value, registerSpace);
        }

        /// <summary>
        /// With no subscriber this reports failure. Value is set to 0 because an out parameter must
        /// be assigned on every path.
        /// </summary>
        protected bool RaiseRequestBitFieldRead(string bfName, out int value, RegisterSpace registerSpace)
        {
            if (RequestBitFieldRead != null)
            {
                return RequestBitFieldRead(this, bfName, out value, registerSpace);
            }
            else
            {
                value = 0;
                return false;
            }
        }
        /// <summary>
        /// The caller's sender is passed on unchanged, unlike the other Raise methods, which pass
        /// this form.
        /// </summary>
        protected void RaiseI2CGroupAddressEnableChanged(object sender, bool GroupAddressEn)
        {
            // Make a temporary copy of the event to avoid possibility of
            // a race condition if the last subscriber unsubscribes
            // immediately after the null check and before the event is raised.
            I2CGroupAddressEnableChanged?.Invoke(sender, GroupAddressEn);
        }
        protected virtual void pictureBoxDiag_Click(object sender, EventArgs e)
        {
            var control = (Control)sender;

            // The sender must be a Control whose Tag is a stored form name. Otherwise the indexer
            // throws KeyNotFoundException, and a null Tag throws NullReferenceException.
            Form blockForm = dict_FormName_to_FormObject[control.Tag.ToString()];

            // An open form is only brought forward, so Show is not called again on it.
            if (blockForm.Visible)
            {
                blockForm.BringToFront();
            }
            else
            {
                blockForm.Show();
            }

        }
        protected virtual void pictureBoxToggle_Click(object sender, EventArgs e)
        {
            var pictureBox = (PictureBox)sender;

            // The PictureBox Tag is taken as the bit field name.
            updateToggleBlockImage(pictureBox.Tag.ToString());

        }
        public void UpdateAllBitFields()
        {
            // The diagram images refresh before the child forms.
            updateBlockImagesFromBFC();
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
            {
                blockForm.UpdateAllBitFields();
            }
        }

        public void UpdateBitFields(List<string> bfNames, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            foreach (var s in bfNames)
            {
                UpdateBitField(s, registerSpace);
            }
        }

        public void UpdateBitField(string bfName, RegisterSpace registerSpace = RegisterSpace.DUT)
        {
            updateBlockImageFromBFC(bfName);
            foreach (BlockForm blockForm in dict_FormName_to_FormObject.Values)
            {
                blockForm.UpdateBitField(bfName, registerSpace);
            }
        }

        /// <summary>
        /// Only pushes the frequency down to the children. MCLKChanged is not raised, so an
        /// incoming update is not echoed back out.
        /// </summary>
        public void UpdateMCLK(double frequency)
        {
            foreach(BlockForm blockform in dict_FormName_to_FormObject.Values)
            {
                blockform.UpdateMCLK(frequency);
            }
        }
        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        public virtual void SetAddrLabel(string addrLabel)
        {
            // These base hooks throw, so a derived diagram must override each one that gets
            // called. updateOtherDialogs alone defaults to doing nothing.
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        public virtual void UpdateBlockImage_DevConnected(bool devConnected)
        {
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        protected virtual void updateBlockImageFromBFC(string bfName)
        {
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        protected virtual void updateBlockImage(string bfName, int value)
        {
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        protected virtual void updateBlockImagesFromBFC()
        {
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        protected virtual void updateOtherDialogs(object sender, string bfName, int value, RegisterSpace register = RegisterSpace.DUT)
        { }

        /// <summary>
        /// place holder function to be overridden by child classes
        /// </summary>
        protected virtual void updateToggleBlockImage(string bfName)
        {
            throw new NotImplementedException("This method must be overridden in a class that inherits from BlockForm");
        }

        #endregion
    }
}
