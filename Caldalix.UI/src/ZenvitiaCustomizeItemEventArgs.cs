/*
 * Carries one list item's drawing details to event handlers: the index and selected state are
 * fixed at construction, while the display text, colour, font style and owner-drawn flag stay
 * writable so a handler can change them for the raising code to read back.
 */
using System;
using System.Drawing;
using Caldalix;

namespace Caldalix.UI {
    /// <summary>
    /// Represents an item in a list.
    /// </summary>
    public class ZenvitiaCustomizeItemEventArgs: EventArgs {
        private FontStyle fontStyle;
        private Color foreColor;
        /// <summary>
        /// Index and selected are readonly, so a handler cannot move the item or change its
        /// selection state.
        /// </summary>
        private readonly int index;
        /// <summary>
        /// Not set by the constructor, so it starts false until a handler sets it.
        /// </summary>
        private bool ownerDrawn;
        private readonly bool selected;
        private string displayText;
        
        /// <summary>
        /// No argument checks: a null displayText or a negative index is stored exactly as given.
        /// </summary>
        public ZenvitiaCustomizeItemEventArgs(int index, string displayText, Color foreColor, FontStyle fontStyle, bool selected) {
            this.index = index;
            this.displayText = displayText;
            this.foreColor = foreColor;
            this.fontStyle = fontStyle;
            this.selected = selected;
        }
        
        public string DisplayText {
            get {
                return displayText;
            }
            set {
                displayText = value;
            }
        }
        
        public FontStyle FontStyle {
            get {
                return fontStyle;
            }
            set {
                fontStyle = value;
            }
        }
        
        public Color ForeColor {
            get {
                return foreColor;
            }
            set {
                foreColor = value;
            }
        }
        
        public int Index {
            get {
                return index;
            }
        }
        
        public bool OwnerDrawn {
            get {
                return ownerDrawn;
            }
            set {
                ownerDrawn = value;
            }
        }
        
        public bool Selected {
            get {
                return selected;
            }
        }
    }
}
