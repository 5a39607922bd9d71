using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.Schema;
using EVKitGUILibrary;
using LookAndFeel;

namespace VELVITRA
{
   public partial class IVADCForm : BlockForm
   {
       // constructor
       public IVADCForm()
       {
           InitializeComponent();
           // This must run after InitializeComponent, because the controls and their Tags only
           // exist once the designer code has run.
           parseFormForControls();
           RegisterControlEvents();
       }

       /// <summary>
       /// The function can be overidden to update a control in this BlockForm that has a bit field
       /// name value of "bfName" to the specified "value".
       /// </summary>
       /// <param name="bfName">the bitfield name associated with the control</param>
       /// <param name="value">the new value</param>
       /// <returns>false if the bitfield name is not found in this BlockForm's
       /// control dictionary, true if the control is found and updated</returns>
       protected override bool customUpdateControl(string bfName, int value)
       {
           if (bfName == "IVFB_SR")
           {
               // The list holds 13 rates at indexes 0 to 12, so 12 is the highest index the value
               // may select.
               updateADIComboBox_MaxValue_ClearSel(maximComboBoxSR, value, 12);
           }
           else return false;

           return true;
       }

       /// <summary>
       /// Function to determine if a BitField has any restrictions on who it can be grouped with.
       /// This function can be overidden, based on the implementation of your GUI.
       /// </summary>
       /// <param name="bfName">Name of the bit field to have it's restrictions checked</param>
       /// <param name="restrictionBitFieldName">The name of the restricting bit field to compare
       /// it the the 'normal' bitFieldName</param>
       /// <returns>True of the bitFieldName and the restrictionBitFieldName are not compatible,
       /// false otherwise (or the default)</returns>
       protected override bool checkBitFieldHasRestrictions(string bfName, string restrictionBitFieldName)
       {
           if (restrictionBitFieldName == "EN")
           {
               if (bfName == "IVFB_SR")
               {
                   // Only IVFB_SR against EN counts as restricted; every other pairing returns
                   // false.
                   return true;
               }
               else return false;
           }
           else return false;
       }

       public override byte DisplayedRevID
       {
           get
           {
               return base.DisplayedRevID;
           }
           set
           {
               base.DisplayedRevID = value;

               // The base value is stored before this switch, so an unsupported revision throws
               // only after DisplayedRevID has already changed.
               switch (value)
               {
                   case 0x40:
                       adiCheckBoxIVADC.Text = "IVF Dither Enable";
                       // An empty Tag removes the hidden ISENSE box from the dictionary on the
                       // re-parse below.
                       adiCheckBoxISENSE.Tag = "";
                       adiCheckBoxIVADC.Visible = true;
                       adiCheckBoxISENSE.Visible = false;

                       // New tag:
                       adiCheckBoxIVADC.Tag = "IVADC_DITH_EN";
                       break;
                   case 0x41:
                   case 0x42:
                       adiCheckBoxIVADC.Text = "VFeedback Dither Enable";
                       adiCheckBoxIVADC.Visible = true;
                       adiCheckBoxISENSE.Visible = true;
                       // Revisions 0x41 and 0x42 give the ISENSE box its tag back, in case 0x40
                       // cleared it earlier.
                       adiCheckBoxISENSE.Tag = "IVF_PCM_DITH_EN";

                       // New tag:
                       adiCheckBoxIVADC.Tag = "IVADC_DITH_EN";
                       break;
                   // Any revision other than 0x40 to 0x42 throws an ArgumentException.
                   default:
                       adiCheckBoxIVADC.Visible = true;
                       throw new ArgumentException();
               }

               // Refresh the bitfield dictionary:
               controls_Dict.Clear();
               // The tags above may have changed, so the dictionary is rebuilt from the current
               // tags rather than kept from the last parse.
               parseFormForControls();

           }
       }
   }
}
