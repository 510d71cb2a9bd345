// Stand-in for ComponentOne C1Input's mask, parsing and validation types: MaskInfo (over
// System.ComponentModel.MaskedTextProvider), ErrorInfo, PostValidation with its ValueIntervals,
// and the Parsed and ValidationError events' arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace C1.Win.C1Input
{
    public enum ErrorActionEnum { None = 0, ResetValue = 2, SetValue = 3, SetValueOnError = 4 }

    public class MaskInfo
    {
        internal string EditMask { get; set; }
        public bool AutoTabWhenFilled { get; set; }

        internal bool HasMask
        {
            get { return !string.IsNullOrEmpty(EditMask); }
        }

        internal MaskedTextProvider NewProvider()
        {
            return new MaskedTextProvider(EditMask);
        }

        // The characters of the text that fill the mask's places; literals and unfilled places
        // are left out or, for unfilled places, written as the blank.
        public string GetContent(string text, bool excludeLiterals, bool excludeBlanks, char blank)
        {
            if (!HasMask)
                return text;
            MaskedTextProvider provider = NewProvider();
            if (!provider.Set(text))
                return "";
            StringBuilder content = new StringBuilder();
            for (int i = 0; i < provider.Length; i++)
            {
                if (!provider.IsEditPosition(i))
                {
                    if (!excludeLiterals)
                        content.Append(provider[i]);
                }
                else if (provider.IsAvailablePosition(i))
                {
                    if (!excludeBlanks)
                        content.Append(blank);
                }
                else
                {
                    content.Append(provider[i]);
                }
            }
            return content.ToString();
        }

        // The text laid out on the mask, or null when it doesn't fit or leaves required places empty.
        internal string Format(string text)
        {
            if (!HasMask)
                return text;
            MaskedTextProvider provider = NewProvider();
            if (!provider.Set(text) || !provider.MaskCompleted)
                return null;
            return provider.ToString(false, true).Trim();
        }

        internal bool IsFilled(string text)
        {
            if (!HasMask)
                return false;
            MaskedTextProvider provider = NewProvider();
            return provider.Set(text) && provider.AssignedEditPositionCount == provider.EditPositionCount;
        }
    }

    public class ErrorInfo
    {
        public ErrorInfo()
        {
            ShowErrorMessage = true;
        }

        public ErrorActionEnum ErrorAction { get; set; }
        public bool ShowErrorMessage { get; set; }
    }

    public class PostValidation
    {
        public PostValidation()
        {
            Intervals = new List<ValueInterval>();
        }

        public List<ValueInterval> Intervals { get; private set; }

        internal bool Allows(object value)
        {
            if (Intervals.Count == 0)
                return true;
            foreach (ValueInterval interval in Intervals)
            {
                if (interval.Contains(value))
                    return true;
            }
            return false;
        }
    }

    public class ValueInterval
    {
        private readonly object myMin;
        private readonly object myMax;
        private readonly bool myIncludeMin;
        private readonly bool myIncludeMax;

        public ValueInterval(object min, object max, bool includeMin, bool includeMax)
        {
            myMin = min;
            myMax = max;
            myIncludeMin = includeMin;
            myIncludeMax = includeMax;
        }

        internal bool Contains(object value)
        {
            if (value.GetType() != myMin.GetType() || value.GetType() != myMax.GetType())
                return false;
            int fromMin = Comparer.Default.Compare(value, myMin);
            int toMax = Comparer.Default.Compare(value, myMax);
            return (fromMin > 0 || (myIncludeMin && fromMin == 0)) && (toMax < 0 || (myIncludeMax && toMax == 0));
        }
    }

    public class ParseEventArgs : EventArgs
    {
        public ParseEventArgs(bool succeeded, string text)
        {
            Succeeded = succeeded;
            Text = text;
        }

        public bool Succeeded { get; private set; }
        public string Text { get; private set; }
    }

    public delegate void ParseEventHandler(object sender, ParseEventArgs e);

    public class ValidationErrorEventArgs : EventArgs
    {
        public ValidationErrorEventArgs(ErrorInfo errorInfo)
        {
            ErrorInfo = errorInfo;
        }

        public ErrorInfo ErrorInfo { get; private set; }
    }

    public delegate void ValidationErrorEventHandler(object sender, ValidationErrorEventArgs e);
}
