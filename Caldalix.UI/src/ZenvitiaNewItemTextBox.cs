using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Caldalix.UI
{
    /// <summary>
    /// This is a ZenvitiaHintTextBox that is designed to come right after a list of items, to
    /// allow users to add new items easily.
    /// </summary>
    /// <example><img src="../../class_diagrams/zenvitia_newitem_textbox.jpg" /></example>
    /// <remarks>Internally, this works by overriding many properties from <see cref="ZenvitiaHintTextBox"/>.</remarks>
    [
    DefaultEvent("Accepted"),
    DefaultProperty("NewItemName"),
    ToolboxBitmap (typeof(TextBox)),
    ComVisible(false)
    ]
    public class ZenvitiaNewItemTextBox : ZenvitiaHintTextBox
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ZenvitiaNewItemTextBox"/> class.
        /// </summary>
        public ZenvitiaNewItemTextBox()
        {
            // These settings fix the control's behaviour. The matching properties are hidden from
            // the property grid and never serialized, so a designer cannot persist other values
            // over them.
            AutoAccept = false;
            // This writes through base directly. The override below only forwards, so the effect
            // is the same.
            base.HintBehavior = HintBehavior.ReplaceUserText;
            // newItemName is still null here, so the setter's equality check passes and the hint
            // becomes "Type a new item here".
            NewItemName = defaultNewItemName;
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        public override bool AutoAccept
        {
            get
            {
                // Overridden only to hide it from the designer; getting and setting still forward
                // to the base unchanged.
                return base.AutoAccept;
            }
            set
            {
                base.AutoAccept = value;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        public override int Delay
        {
            get
            {
                return base.Delay;
            }
            set
            {
                base.Delay = value;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        public override HintBehavior HintBehavior
        {
            get
            {
                return base.HintBehavior;
            }
            set
            {
                base.HintBehavior = value;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable(EditorBrowsableState.Never)]
        public override string HintText
        {
            get
            {
                return base.HintText;
            }
            set
            {
                base.HintText = value;
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override char ButtonChar
        {
            get
            {
                // The button shows a plus sign for adding an item.
                return '+';
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override String ButtonToolTipText
        {
            get
            {
                return "Add the item";
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override Padding DefaultMargin
        {
            get
            {
                // A 4-pixel left and 6-pixel top margin, with nothing on the right or bottom.
                return new Padding( 4, 6, 0, 0 );
            }
        }

        /// <summary>
        /// A user-friendly name of the kind of items the user can add (for example: collection).
        /// </summary>
        [DefaultValue(defaultNewItemName),Category("Appearance"),Description("The name of the kind of items that the user can add.")]
        public string NewItemName
        {
            get
            {
                return newItemName;
            }
            set
            {
                // Null throws, and an empty string throws ArgumentException. The name must have at
                // least one character because it is built into the hint sentence.
                Exceptions.ThrowIfNull(value);
                if( value.Length == 0 )
                    throw new ArgumentException("Argument must have a length greater than zero.");
                // Setting the same name returns early, so HintText is not rewritten.
                if( value == newItemName )
                    return;
                newItemName = value;
                // For example, "collection" gives the hint "Type a new collection here".
                HintText = "Type a new " + newItemName + " here";
            }
        }

        /// <summary>
        /// Overridden.
        /// </summary>
        protected override void OnButtonClicked()
        {
            // The text is selected before Accepted is raised, so after a handler runs the next
            // keystroke replaces the entered name.
            SelectAll();
            OnAccepted( EventArgs.Empty );
        }

        private const string defaultNewItemName = "item";
        private string newItemName;
    }
}
