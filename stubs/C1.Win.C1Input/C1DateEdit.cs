// Stand-in for ComponentOne's C1.Win.C1Input.C1DateEdit: a C1TextBox whose value is a date, read
// and written in the culture the designer gives by its number (1033 is English, United States).
using System;
using System.Drawing;
using System.Globalization;

namespace C1.Win.C1Input
{
    public enum DropDownControlButtonFlags { None }

    // The designers only give it as a number.
    public enum FormatTypeEnum { }

    public class C1DateEdit : C1TextBox
    {
        public C1DateEdit()
            : base(typeof(DateTime))
        {
            Calendar = new Calendar();
        }

        public Calendar Calendar { get; private set; }
        public int Culture { get; set; }
        public int ButtonWidth { get; set; }
        public string CustomFormat { get; set; }
        public bool DisableOnNoData { get; set; }
        public bool EmptyAsNull { get; set; }
        public FormatTypeEnum FormatType { get; set; }
        public bool UserCultureOverride { get; set; }
        public DropDownControlButtonFlags VisibleButtons { get; set; }

        protected override CultureInfo ValueCulture
        {
            get { return Culture != 0 ? CultureInfo.GetCultureInfo(Culture) : CultureInfo.CurrentCulture; }
        }
    }

    // The drop-down calendar's settings; this stand-in shows no drop-down.
    public class Calendar
    {
        public bool Enabled { get; set; }
        public Font Font { get; set; }
    }
}
