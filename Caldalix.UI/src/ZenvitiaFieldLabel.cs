/*
 * Labels another control: the text is normalized to single-spaced words ending in a colon, and
 * once AssociatedControl is set the label follows that control's TabIndex, Visible and Enabled
 * through its change events. A click moves focus to the associated control, and for a button also
 * sends it a left-button press and release. Focus changes on the control repaint the label, which
 * then draws a focus rectangle around its measured text while an associated CheckBox holds focus.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Text.RegularExpressions;

namespace Caldalix.UI
{
    /// <summary>
    /// A field label that adds punctuation (:), tabindex control, etc.
    /// </summary>
    [ToolboxBitmap(typeof(System.Windows.Forms.Label))]
    public class ZenvitiaFieldLabel : ZenvitiaLabel
    {
		#region ZenvitiaFieldLabel constant definitions ...
		const ContentAlignment defaultTextAlign = ContentAlignment.MiddleRight;
		const int offsetX = 8;

		#endregion

		#region ZenvitiaFieldLabel fields ...

		/// <summary>
		/// Set while SynchTabIndex copies a tab index, so a call that arrives during that copy
		/// returns at once instead of copying again.
		/// </summary>
		private bool synching;
		private System.Windows.Forms.Control associatedControl;

		#endregion

		#region ZenvitiaFieldLabel constructors ...

		public ZenvitiaFieldLabel()
        {
            this.AutoSize = false;
			this.TextAlign = defaultTextAlign;
        }

		#endregion

		#region ZenvitiaFieldLabel properties ...

		/// <summary>
		/// Hidden from the designer and serialization; SynchVisible sets it from the associated
		/// control whenever that control's visibility changes.
		/// </summary>
		[
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
			EditorBrowsable(EditorBrowsableState.Never)
		]
		public new bool Visible
		{
			get
			{
				return base.Visible;
			}
			set
			{
				base.Visible = value;
			}
		}

		#endregion


		#region ZenvitiaFieldLabel public properties ...
		[
			Bindable(false),
			Category("Behavior"),
			Description("The control that is labeled by a field label."),
			DefaultValue(null)
		]
		public System.Windows.Forms.Control AssociatedControl
		{
			get
			{
				return this.associatedControl;
			}
			set
			{
				// The old control is unwired before the field changes; removal works because a new
				// EventHandler on the same target and method equals the one added.
				WireUnwireEvents(associatedControl, this, false);
				this.associatedControl = value;
				WireUnwireEvents(associatedControl, this, true);
				// Copies the control's tab index and visibility to the label now, but Enabled is
				// copied only on the control's next EnabledChanged.
				this.SynchTabIndex(false);
				this.SynchVisible();
			}
		}

		protected override Padding DefaultMargin
		{
			get
			{
				return new Padding(0, 0, 4, 0);
			}
		}
		protected override Size DefaultSize
		{
			get
			{
				return new Size(base.DefaultSize.Width, 32);
			}
		}

		public override string Text
		{
			get
			{
				return base.Text;

			}
			set
			{
				// Null is passed on unchanged. For example "  Name   of  item " becomes "Name of
				// item:", "Total:" stays as is, and all-whitespace text trims to empty and gets no
				// colon.
				if (value != null)
				{
					// Remove unnecessary spaces. Note that this is done for all multi-whitespace 
					// characters, and not just literal spaces.
					value = Regex.Replace(value.Trim(), "\\s{2,}", " ");

					// Append punctuation (':') when required.
					if (value.Length > 0 && value.EndsWith(":") == false)
					{
						value += ":";
					}
				}

				base.Text = value;

			}
		}
		[DefaultValue(defaultTextAlign)]
		public override ContentAlignment TextAlign
		{
			get
			{
				return base.TextAlign;
			}
			set
			{
				base.TextAlign = value;
			}
		}
		#endregion // ZenvitiaFieldLabel public properties ...

        #region ZenvitiaFieldLabel private event delegates ...

		private void associatedControl_EnabledChanged(object sender, EventArgs e)
		{
			this.SynchEnabled();
		}

		private void associatedControl_GotFocus(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private void associatedControl_LostFocus(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		private void associatedControl_TabIndexChanged(object sender, EventArgs e)
		{
			this.SynchTabIndex(false);

		}

		private void associatedControl_VisibleChanged(object sender, EventArgs e)
		{
			this.SynchVisible();
		}

        #endregion

		#region ZenvitiaFieldLabel event implementations ...

		protected override void OnClick(EventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			// Surrogate: access the associated control here.
			if (associatedControl != null)
			{
				// Focus moves before any simulated press, and base.OnClick raises Click only after
				// both.
				associatedControl.Focus();

                // A workaround for a child button component found on a ZenvitiaMaskTextBox control.
                // Simulate a click on the Field label which emulates pressing the embedded child button.
                if (associatedControl is ButtonBase)
                {
                    // A left-button down then up at the control's origin, sent to its handle,
                    // stands in for a user press on the button.
                    NativeMethods.SendMessageLeftButtonDownOrUp(associatedControl.Handle, true, Keys.None, 0, 0);
                    NativeMethods.SendMessageLeftButtonDownOrUp(associatedControl.Handle, false, Keys.None, 0, 0);
                }
			}
			base.OnClick(e);
		}

		#endregion

		#region ZenvitiaFieldLabel event (OnPaint) implementation ...

		protected override void OnPaint(PaintEventArgs e)
		{
			Exceptions.ThrowIfNull(e, "e");

			base.OnPaint(e);
			// Surrogate: Check associated control
			if (associatedControl == null)
			{
				return;
			}

			// Check the association is a windows checkbox control
			if (associatedControl is CheckBox && associatedControl.ContainsFocus)
			{
				// Reset location
				Rectangle r = GetTextBounds(this, e.Graphics);

				// Focus the rect around the label.
				ControlPaint.DrawFocusRectangle(e.Graphics, r);
			}
		}
        #endregion

		/// <summary>
		/// Static and bound to the passed label, so the setter can unwire the previous control with
		/// the same five handlers it wired; a null control does nothing.
		/// </summary>
		private static void WireUnwireEvents(System.Windows.Forms.Control associatedControl, ZenvitiaFieldLabel fieldLabel, bool wireEvents)
		{
			if (associatedControl == null)
			{
				return;
			}
			EventHandler enableChangeEvent = new EventHandler(fieldLabel.associatedControl_EnabledChanged);
			EventHandler gotFocusEvent = new EventHandler(fieldLabel.associatedControl_GotFocus);
			EventHandler lostFocusEvent = new EventHandler(fieldLabel.associatedControl_LostFocus);
			EventHandler tabIndexChangedEvent = new EventHandler(fieldLabel.associatedControl_TabIndexChanged);
			EventHandler visibleChangedEvent = new EventHandler(fieldLabel.associatedControl_VisibleChanged);

			if (wireEvents)
			{
				associatedControl.EnabledChanged += enableChangeEvent;
				associatedControl.GotFocus += gotFocusEvent;
				associatedControl.LostFocus += lostFocusEvent;
				associatedControl.TabIndexChanged += tabIndexChangedEvent;
				associatedControl.VisibleChanged += visibleChangedEvent;
			}
			else
			{
				associatedControl.EnabledChanged -= enableChangeEvent;
				associatedControl.GotFocus -= gotFocusEvent;
				associatedControl.LostFocus -= lostFocusEvent;
				associatedControl.TabIndexChanged -= tabIndexChangedEvent;
				associatedControl.VisibleChanged -= visibleChangedEvent;
			}
		}

        #region ZenvitiaFieldLabel private methods ...
		private static int CalculateOffsetY(Control label, Control control)
		{
			if (control.Height < label.Height)
			{
				// For example a 32-pixel label and a 21-pixel control give 11 / 2 = 5.5, rounded
				// to 6; a control as tall as the label or taller gives 0.
				return (int)Math.Round((float)(((float)label.Height - (float)control.Height) / 2F));
			}
			return 0;
		}

		private static Rectangle GetTextBounds(Label control, Graphics graphics)
		{
			string text = control.Text;
			if (control.UseMnemonic)
			{
				// The placeholder keeps a doubled ampersand as one literal ampersand while single
				// mnemonic ampersands are removed, so "Save && &Exit" measures as "Save & Exit".
				text = text.Replace("&&", "<AMPERSAND>");
				text = text.Replace("&", "");
				text = text.Replace("<AMPERSAND>", "&");
			}

			// Measured with the label's size as the layout area, so long text wraps to the label's
			// width.
			Size proposedSize = graphics.MeasureString(text, control.Font, control.Size, StringFormat.GenericDefault).ToSize();
			Point point = Point.Empty;

			// Top alignments leave Y at 0; middle uses integer division, so a 32-pixel label with
			// 15-pixel text gives Y = 8.
			switch (control.TextAlign)
			{
				case ContentAlignment.BottomLeft:
				case ContentAlignment.BottomCenter:
				case ContentAlignment.BottomRight:
					point.Y = control.Height - proposedSize.Height;
					break;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					point.Y = (control.Height - proposedSize.Height) / 2;
					break;
			}

			// Left alignments leave X at 0; with a 100-pixel label and 60-pixel text, right
			// alignment gives X = 40 and center gives 20.
			switch (control.TextAlign)
			{
				case ContentAlignment.BottomCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.TopCenter:
					point.X += (control.Width - proposedSize.Width) / 2;
					break;
				case ContentAlignment.BottomRight:
				case ContentAlignment.MiddleRight:
				case ContentAlignment.TopRight:
					point.X += control.Width - proposedSize.Width;
					break;
			}

			return new Rectangle(point, proposedSize);
		}
		private void SynchEnabled()
		{
			if (associatedControl != null)
			{
				this.Enabled = associatedControl.Enabled;
			}
		}

		private void SynchTabIndex(bool useMyValue)
		{
			// Returns at once with no associated control or while a copy is already running; the
			// finally block clears the flag even if setting TabIndex throws.
			if (this.synching || associatedControl == null)
			{
				return;
			}
			this.synching = true;
			try
			{
				if (useMyValue)
				{
					associatedControl.TabIndex = this.TabIndex;
				}
				else
				{
					this.TabIndex = associatedControl.TabIndex;
				}
			}
			finally
			{
				this.synching = false;
			}
		}

		private void SynchVisible()
		{
			if (associatedControl != null)
			{
				this.Visible = associatedControl.Visible;
			}
		}
		#endregion // ZenvitiaFieldLabel private methods ...
	}
}
