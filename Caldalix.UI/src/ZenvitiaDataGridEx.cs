using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Microsoft.Win32;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace Caldalix.UI
{
    /// <summary>
    /// Grid with alternating row colours and no margin.
    /// </summary>
    public class ZenvitiaDataGridEx : Janus.Windows.GridEX.GridEX
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Construction

        /// <summary>
        /// Registering with the container ties disposal to it.
        /// </summary>
        public ZenvitiaDataGridEx(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            AfterInitializeComponent();
        }

        public ZenvitiaDataGridEx()
        {
            //
            // Required for Windows.Forms Class Composition Designer support
            //
            InitializeComponent();
            AfterInitializeComponent();
        }

        /// <summary>
        /// Runs after InitializeComponent: every other row is tinted with Highlight at alpha 24 of
        /// 255, and selected rows use the system highlight colours.
        /// </summary>
        private void AfterInitializeComponent()
        {
            AlternatingColors = true;
            AlternatingRowFormatStyle.Alpha = 24;
            AlternatingRowFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            AlternatingRowFormatStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            AlternatingRowFormatStyle.BackColorAlphaMode = AlphaMode.UseAlpha;
            SelectedFormatStyle.BackColor = System.Drawing.SystemColors.Highlight;
            SelectedFormatStyle.ForeColor = System.Drawing.SystemColors.HighlightText;
        }

        #endregion

        #region Disposal

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

        #endregion

        #region Control Appearance

        /// <summary>
        /// Redeclared only to give the designer a default of true, matching the constructor.
        /// </summary>
        [Description("Indicates whether the control should paint every other row using the AlternatingRowFormatStyle settings.")]
        [DefaultValue(true)]
        public bool AlternatingColors
        {
            get { return base.AlternatingColors; }
            set { base.AlternatingColors = value; }
        }

        /// <summary>
        /// Zero margin, so the grid sits flush when docked or laid out.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0, 0, 0, 0);
            }
        }

        #endregion

        /// <summary>
        /// The collection editor offers only ZenvitiaDataGridTableStyle as a new item type.
        /// </summary>
        private class TableStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor
        {
            public TableStylesCollectionEditor(System.Type type)
                : base(type)
            {
            }
            protected override System.Type[] CreateNewItemTypes()
            {
                return new System.Type[] { 
                    typeof(Caldalix.UI.ZenvitiaDataGridTableStyle) };
            }
        }
    }
}
