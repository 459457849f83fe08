/*
 * Checks that a ZenvitiaForm holding the Zenvitia controls opens and paints, and tests the
 * background rules. A label on a ZenvitiaPanel takes the panel's BackColor until the panel's style
 * becomes Metallic; it then turns Transparent, unless the label has its own color. A nested panel
 * reads its parent's BackgroundStyle until it is given its own. ResetBackgroundStyle makes it
 * follow the parent again.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using Xunit;

namespace Caldalix.UI.Tests
{
	/// <summary>
	/// A screen made of the Zenvitia controls opens on the themed form, and the background rules
	/// the controls paint by.
	/// </summary>
	public class FormTests
	{
		/// <summary>
		/// Represents a typical screen. The label and editors go into BackPanel rather than into
		/// the form's own Controls.
		/// </summary>
		public class SampleScreen : ZenvitiaForm
		{
			public readonly ZenvitiaTextBox NameBox = new ZenvitiaTextBox();
			public readonly ZenvitiaComboBox TypeCombo = new ZenvitiaComboBox();
			public readonly ZenvitiaCheckBox ActiveCheck = new ZenvitiaCheckBox();
			public readonly ZenvitiaListBox CodesList = new ZenvitiaListBox();
			public readonly ZenvitiaButton OkButton = new ZenvitiaButton();

			public SampleScreen()
			{
				Text = "Sample";
				ClientSize = new Size(360, 260);
				ZenvitiaLabel label = new ZenvitiaLabel();
				label.Text = "Name:";
				label.SetBounds(12, 12, 80, 20);
				NameBox.SetBounds(100, 12, 200, 20);
				TypeCombo.SetBounds(100, 40, 200, 20);
				TypeCombo.Items.AddRange(new object[] { "Client", "Matter" });
				ActiveCheck.Text = "Active";
				ActiveCheck.SetBounds(100, 68, 120, 20);
				CodesList.SetBounds(100, 94, 200, 80);
				CodesList.Items.AddRange(new object[] { "Open", "Closed", "Pending" });
				OkButton.Text = "OK";
				OkButton.DialogResult = DialogResult.OK;
				OkButton.SetBounds(228, 190, 72, 23);
				BackPanel.Controls.AddRange(new Control[] { label, NameBox, TypeCombo, ActiveCheck, CodesList, OkButton });
			}
		}

		[Fact]
		public void ScreenOfZenvitiaControlsOpens()
		{
			using (SampleScreen screen = new SampleScreen())
			{
				screen.Show();
				// Lets pending messages run, so handles exist before the asserts.
				Application.DoEvents();
				Assert.True(screen.Visible);
				Assert.True(screen.NameBox.IsHandleCreated);
				Assert.Equal(3, screen.CodesList.Items.Count);
				using (Bitmap bitmap = new Bitmap(screen.Width, screen.Height))
				{
					// Paints the whole screen offscreen; the test only needs this to finish
					// without throwing.
					screen.DrawToBitmap(bitmap, new Rectangle(Point.Empty, screen.Size));
				}
				screen.Close();
			}
		}

		[Fact]
		public void LabelOverAMetallicPanelIsTransparent()
		{
			ZenvitiaPanel panel = new ZenvitiaPanel();
			panel.BackColor = Color.Beige;
			ZenvitiaLabel label = new ZenvitiaLabel();
			panel.Controls.Add(label);
			// The label has no color of its own, so it reads the panel's Beige.
			Assert.Equal(Color.Beige, label.BackColor);

			panel.BackgroundStyle = ZenvitiaControlBackgroundStyle.Metallic;
			Assert.Equal(Color.Transparent, label.BackColor);

			// A color set on the label wins over the Transparent that Metallic gives.
			label.BackColor = Color.Red;
			Assert.Equal(Color.Red, label.BackColor);
		}

		[Fact]
		public void PanelFollowsItsParentsStyleUntilOneIsSet()
		{
			ZenvitiaPanel outer = new ZenvitiaPanel();
			outer.BackgroundStyle = ZenvitiaControlBackgroundStyle.Metallic;
			ZenvitiaPanel inner = new ZenvitiaPanel();
			// A panel with no parent reads None.
			Assert.Equal(ZenvitiaControlBackgroundStyle.None, inner.BackgroundStyle);

			outer.Controls.Add(inner);
			Assert.Equal(ZenvitiaControlBackgroundStyle.Metallic, inner.BackgroundStyle);
			// The Metallic is inherited, not set on inner, so it is not serialized as the panel's
			// own value.
			Assert.False(inner.ShouldSerializeBackgroundStyle());

			inner.BackgroundStyle = ZenvitiaControlBackgroundStyle.BrightWithBorder;
			Assert.Equal(ZenvitiaControlBackgroundStyle.BrightWithBorder, inner.BackgroundStyle);
			// Dropping inner's own style makes it read its parent's Metallic again.
			inner.ResetBackgroundStyle();
			Assert.Equal(ZenvitiaControlBackgroundStyle.Metallic, inner.BackgroundStyle);
		}
	}
}
