// Stand-in for the DotNetBar control suite: numeric and date inputs.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>Settings of a button inside an input; changes are passed to the owner.</summary>
    public class InputButtonSettings
    {
        readonly Action<InputButtonSettings> changed;
        bool visible;
        string text;
        Image image;

        public InputButtonSettings(Action<InputButtonSettings> changed = null) { this.changed = changed; }
        public bool Visible { get { return visible; } set { visible = value; changed?.Invoke(this); } }
        public string Text { get { return text; } set { text = value; changed?.Invoke(this); } }
        public Image Image { get { return image; } set { image = value; changed?.Invoke(this); } }
        public eShortcut Shortcut { get; set; }
    }

    /// <summary>
    /// A text box holding a number or nothing (ValueObject null). Typing a valid number in range
    /// sets the value at once; leaving the box shows the value with DisplayFormat. ValueChanged and
    /// ValueObjectChanged follow every change, so both properties can be data bound. Up and Down
    /// keys step by the increment.
    /// </summary>
    public abstract class NumericInputBase : TextBox, ISupportInitialize
    {
        double? val = 0;
        string format;
        bool showing;
        protected double Lo = double.MinValue, Hi = double.MaxValue, Step = 1;

        protected NumericInputBase() { ShowValue(); }

        public event EventHandler ValueChanged;
        public event EventHandler ValueObjectChanged;

        /// <summary>
        /// ShowUpDown is only kept in this stub and no spin buttons are drawn, unlike DotNetBar,
        /// where it shows an up-down button beside the input; the Up and Down keys still step the
        /// value here.
        /// </summary>
        public bool ShowUpDown { get; set; }
        public bool AllowEmptyState { get; set; } = true;
        /// <summary>
        /// No style set here is ever painted, whereas DotNetBar draws the input with its
        /// BackgroundStyle.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonFreeText { get; } = new InputButtonSettings();
        public bool IsInputReadOnly { get { return ReadOnly; } set { ReadOnly = value; } }
        public string DisplayFormat { get { return format; } set { format = value; ShowValue(); } }

        public object ValueObject
        {
            get { return val.HasValue ? Box(val.Value) : null; }
            set { SetValue(value == null || value is DBNull ? (double?)null : Convert.ToDouble(value), true); }
        }

        protected double? Current => val;
        protected abstract object Box(double v);
        protected abstract bool TryParse(string s, out double v);

        protected void SetValue(double? v, bool show)
        {
            if (v.HasValue) v = Math.Min(Math.Max(v.Value, Lo), Hi);
            bool changed = v != val;
            val = v;
            if (show) ShowValue();
            if (changed)
            {
                ValueChanged?.Invoke(this, EventArgs.Empty);
                ValueObjectChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        void ShowValue()
        {
            showing = true;
            Text = val.HasValue ? ((IFormattable)Box(val.Value)).ToString(format, CultureInfo.CurrentCulture) : "";
            showing = false;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (showing) return;
            string t = Text.Trim();
            if (t.Length == 0) { if (AllowEmptyState) SetValue(null, false); }
            else if (TryParse(t, out double d) && d >= Lo && d <= Hi) SetValue(d, false);
        }

        protected override void OnValidating(CancelEventArgs e) { ShowValue(); base.OnValidating(e); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!ReadOnly && (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down))
            {
                SetValue((val ?? 0) + (e.KeyCode == Keys.Up ? Step : -Step), true);
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DoubleInput : NumericInputBase
    {
        public double Value { get { return Current ?? 0; } set { SetValue(value, true); } }
        public double MinValue { get { return Lo; } set { Lo = value; SetValue(Current, true); } }
        public double MaxValue { get { return Hi; } set { Hi = value; SetValue(Current, true); } }
        public double Increment { get { return Step; } set { Step = value; } }
        protected override object Box(double v) { return v; }
        protected override bool TryParse(string s, out double v) { return double.TryParse(s, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out v); }
    }

    public class IntegerInput : NumericInputBase
    {
        public IntegerInput() { Lo = int.MinValue; Hi = int.MaxValue; }
        public int Value { get { return (int)(Current ?? 0); } set { SetValue(value, true); } }
        public int MinValue { get { return (int)Lo; } set { Lo = value; SetValue(Current, true); } }
        public int MaxValue { get { return (int)Hi; } set { Hi = value; SetValue(Current, true); } }
        public int Increment { get { return (int)Step; } set { Step = value; } }
        protected override object Box(double v) { return (int)Math.Round(v); }
        protected override bool TryParse(string s, out double v)
        {
            bool ok = int.TryParse(s, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out int i);
            v = i;
            return ok;
        }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    /// <summary>Style values of the drop-down calendar, kept only.</summary>
    public class MonthCalendarItem
    {
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public Size CalendarDimensions { get; set; }
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
        public DayOfWeek FirstDayOfWeek { get; set; }
    }

    /// <summary>A date picker whose ValueObject (raising ValueObjectChanged) can be data bound.</summary>
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public DateTimeInput() { Format = DateTimePickerFormat.Short; }

        public event EventHandler ValueObjectChanged;
        public object ValueObject
        {
            get { return Value; }
            // A null or DBNull ValueObject is ignored in this stub, so the picker keeps its old
            // date and never shows an empty state, unlike DotNetBar, where AllowEmptyState lets
            // ValueObject become null.
            set { if (value != null && !(value is DBNull)) Value = Convert.ToDateTime(value); }
        }
        public bool AllowEmptyState { get; set; }
        /// <summary>
        /// Setting this only stores the flag in this stub; it does not open the drop-down calendar
        /// as it does in DotNetBar.
        /// </summary>
        public bool IsPopupCalendarOpen { get; set; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public InputButtonSettings ButtonDropDown { get; } = new InputButtonSettings();
        public MonthCalendarItem MonthCalendar { get; } = new MonthCalendarItem();
        public eDotNetBarStyle Style { get; set; }

        protected override void OnValueChanged(EventArgs e)
        {
            base.OnValueChanged(e);
            ValueObjectChanged?.Invoke(this, e);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}
