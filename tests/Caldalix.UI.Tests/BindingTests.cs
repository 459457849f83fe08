/*
 * Checks that the editor controls' Safe...Bind properties map nullable values to what the control
 * shows. Some tests bind a hosted control to a Record field with DataBindings.Add and push edits
 * back with Binding.WriteValue. Others set the properties on a bare control to check how null,
 * empty and bad input are read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Caldalix.UI;
using NullableTypes;
using Xunit;

namespace Caldalix.UI.Tests
{
	/// <summary>
	/// The editors bind to nullable record fields the way the admin pages join them:
	/// DataBindings.Add("Safe...Bind", record, "Field").
	/// </summary>
	public class BindingTests
	{
		/// <summary>
		/// Its property names are the data members passed as strings to DataBindings.Add, so
		/// renaming one breaks those bindings at run time.
		/// </summary>
		public class Record
		{
			public NullableString Name { get; set; }
			public NullableString Flag { get; set; }
			public NullableBoolean Active { get; set; }
			public NullableDateTime Due { get; set; }
			public NullableInt32 Count { get; set; }
		}

		/// <summary>
		/// Adds the control to a new shown form and returns the same control, so a test can host
		/// and keep its editor in one line.
		/// </summary>
		static T Host<T>(T control) where T : Control
		{
			// Bindings take effect once the form is shown.
			Form form = new Form();
			form.ShowInTaskbar = false;
			form.Controls.Add(control);
			form.Show();
			return control;
		}

		[Fact]
		public void TextBoxShowsAndWritesBackTheBoundField()
		{
			Record record = new Record { Name = "Ann" };
			ZenvitiaTextBox box = Host(new ZenvitiaTextBox());
			// The form is already shown, so adding the binding copies Name into the box at once,
			// before any write.
			Binding binding = box.DataBindings.Add("SafeStringBind", record, "Name");
			Assert.Equal("Ann", box.Text);

			// Setting Text alone leaves the record as it was; WriteValue pushes the control's
			// value into Name.
			box.Text = "Bob";
			binding.WriteValue();
			Assert.Equal("Bob", record.Name.Value);
		}

		[Fact]
		public void TextBoxNumbersReadEmptyTextAsNull()
		{
			// The box is not hosted or bound, so the properties are read and written directly.
			ZenvitiaTextBox box = new ZenvitiaTextBox();
			// Null clears the text, and empty text reads back as null through both the Int32 and
			// the Double property.
			box.SafeInt32Bind = NullableInt32.Null;
			Assert.Equal("", box.Text);
			Assert.True(box.SafeInt32Bind.IsNull);
			Assert.True(box.SafeDoubleBind.IsNull);

			box.Text = "12";
			Assert.Equal(12, box.SafeInt32Bind.Value);
			// Only empty text maps to null: "1.5x" cannot be parsed, so the getter throws
			// FormatException.
			box.Text = "1.5x";
			Assert.Throws<FormatException>(() => box.SafeDoubleBind);
		}

		[Fact]
		public void CheckBoxBindsTheTFFlagOfARecord()
		{
			// "T" shows as checked; unchecking writes "F" back into Flag.
			Record record = new Record { Flag = "T" };
			ZenvitiaCheckBox box = Host(new ZenvitiaCheckBox());
			Binding binding = box.DataBindings.Add("SafeStringBind", record, "Flag");
			Assert.True(box.Checked);

			box.Checked = false;
			binding.WriteValue();
			Assert.Equal("F", record.Flag.Value);
		}

		[Fact]
		public void CheckBoxReadsNullAsUnchecked()
		{
			ZenvitiaCheckBox box = new ZenvitiaCheckBox();
			box.Checked = true;
			// A null string unchecks the box even though it was checked.
			box.SafeStringBind = NullableString.Null;
			Assert.False(box.Checked);

			box.SafeBind = NullableBoolean.True;
			Assert.True(box.Checked);
			box.SafeBind = NullableBoolean.Null;
			Assert.False(box.Checked);
			// A null SafeBind unchecks the box and then reads back as false.
			Assert.False(box.SafeBind.Value);
		}

		[Fact]
		public void DateTimePickerShowsANullDateAsEmpty()
		{
			Record record = new Record { Due = NullableDateTime.Null };
			ZenvitiaDateTimePicker picker = Host(new ZenvitiaDateTimePicker());
			Binding binding = picker.DataBindings.Add("SafeBind", record, "Due");
			// A null Due leaves the picker empty: IsNull is set and SafeBind reads back null.
			Assert.True(picker.IsNull);
			Assert.True(picker.SafeBind.IsNull);

			picker.SafeBind = new NullableDateTime(new DateTime(2024, 3, 5));
			binding.WriteValue();
			Assert.False(picker.IsNull);
			Assert.Equal(new DateTime(2024, 3, 5), record.Due.Value);
		}

		[Fact]
		public void DateTimePickerClearMenuEmptiesTheValue()
		{
			ZenvitiaDateTimePicker picker = new ZenvitiaDateTimePicker();
			picker.SafeBind = new NullableDateTime(new DateTime(2024, 3, 5));
			int changes = 0;
			picker.ValueChanged += delegate { changes++; };

			// The first context menu item clears the date, raises ValueChanged once, and is then
			// hidden because there is nothing left to clear.
			picker.ContextMenu.MenuItems[0].PerformClick();
			Assert.True(picker.IsNull);
			Assert.True(picker.SafeBind.IsNull);
			Assert.Equal(1, changes);
			Assert.False(picker.ContextMenu.MenuItems[0].Visible);
		}

		[Fact]
		public void NumericUpDownTakesNullAsItsMinimum()
		{
			Record record = new Record { Count = NullableInt32.Null };
			ZenvitiaNumericUpDown spin = Host(new ZenvitiaNumericUpDown());
			// Minimum is set before binding, so the null Count shows as 5; 60 lies above the
			// Maximum of 50 and throws.
			spin.Minimum = 5;
			spin.Maximum = 50;
			spin.DataBindings.Add("SafeInt32Bind", record, "Count");
			Assert.Equal(5m, spin.Value);

			spin.SafeInt32Bind = new NullableInt32(7);
			Assert.Equal(7m, spin.Value);
			Assert.Throws<ArgumentOutOfRangeException>(() => spin.SafeInt32Bind = new NullableInt32(60));
		}

		[Fact]
		public void ComboBoxTextReadsEmptyAsNull()
		{
			ZenvitiaComboBox combo = Host(new ZenvitiaComboBox());
			combo.Items.AddRange(new object[] { "LDAP", "AD" });
			// "AD" matches an item and becomes the text; setting null clears it, and it reads back
			// as null.
			combo.SafeTextBind = "AD";
			Assert.Equal("AD", combo.Text);
			combo.SafeTextBind = NullableString.Null;
			Assert.True(combo.SafeTextBind.IsNull);
		}

		[Fact]
		public void HintTextBoxShowsTheHintAndReadsAsEmpty()
		{
			ZenvitiaHintTextBox box = new ZenvitiaHintTextBox();
			box.HintText = "Name";
			// The button takes focus, so the empty box shows its hint in italics while Text still
			// reads "".
			ZenvitiaButton other = Host(new ZenvitiaButton());
			other.Parent.Controls.Add(box);
			other.Focus();
			Assert.Equal("", box.Text);
			Assert.Equal(FontStyle.Italic, box.Font.Style);

			box.Text = "Ann";
			Assert.Equal("Ann", box.Text);
			// Once real text is typed, changing HintText leaves that text alone.
			box.HintText = "City";
			Assert.Equal("Ann", box.Text);
		}
	}
}
