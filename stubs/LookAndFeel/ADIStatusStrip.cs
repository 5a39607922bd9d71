// Stand-in for the maker's LookAndFeel status strip (not served by any registry): a StatusStrip
// split into SectionsNumberOf text sections (Items[0], Items[1], ...), followed by a progress bar
// when SectionUseStatusProgressBar is set.
using System.Windows.Forms;

namespace LookAndFeel
{
    public class ADIStatusStrip : StatusStrip
    {
        private int sectionsNumberOf;
        private bool sectionUseStatusProgressBar = true;
        private readonly ToolStripProgressBar sectionProgressBar = new ToolStripProgressBar();

        public ADIStatusStrip()
        {
            LayoutSections();
        }

        /// <summary>Number of text sections; setting it makes that many, sharing the width.</summary>
        public int SectionsNumberOf
        {
            get { return sectionsNumberOf; }
            set { sectionsNumberOf = value; LayoutSections(); }
        }

        /// <summary>True shows SectionProgressBar after the text sections.</summary>
        public bool SectionUseStatusProgressBar
        {
            get { return sectionUseStatusProgressBar; }
            set { sectionUseStatusProgressBar = value; LayoutSections(); }
        }

        /// <summary>The strip's progress bar (kept even while it is not shown).</summary>
        public ToolStripProgressBar SectionProgressBar { get { return sectionProgressBar; } }

        private void LayoutSections()
        {
            Items.Clear();
            for (int i = 0; i < sectionsNumberOf; i++)
                Items.Add(new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft });
            if (sectionUseStatusProgressBar)
                Items.Add(sectionProgressBar);
        }
    }
}
