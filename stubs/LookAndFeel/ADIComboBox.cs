// Stand-in for the maker's LookAndFeel combo box (not served by any registry): a ComboBox that
// aligns the shown text (TextAlign) and the list entries (TextAlignDropDownList) as asked, and
// can stop typing in its text field.
using System.Drawing;
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIComboBox : ComboBox
    {
        private HorizontalAlignment textAlign = HorizontalAlignment.Left;
        private HorizontalAlignment textAlignDropDownList = HorizontalAlignment.Left;

        public ADIComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>Alignment of the selected text shown in the box.</summary>
        public HorizontalAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Invalidate(); }
        }

        /// <summary>Alignment of the entries in the open list.</summary>
        public HorizontalAlignment TextAlignDropDownList
        {
            get { return textAlignDropDownList; }
            set { textAlignDropDownList = value; Invalidate(); }
        }

        /// <summary>True when only list entries can be chosen and nothing can be typed.</summary>
        public bool ReadOnlyTextField
        {
            get { return DropDownStyle == ComboBoxStyle.DropDownList; }
            set { DropDownStyle = value ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                bool inBox = (e.State & DrawItemState.ComboBoxEdit) != 0;
                TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
                switch (inBox ? textAlign : textAlignDropDownList)
                {
                    case HorizontalAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                    case HorizontalAlignment.Right: flags |= TextFormatFlags.Right; break;
                }
                bool selected = (e.State & DrawItemState.Selected) != 0;
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font ?? Font, e.Bounds,
                    selected ? SystemColors.HighlightText : ForeColor, flags);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
