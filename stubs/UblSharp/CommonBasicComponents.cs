// Stand-in for the UblSharp package: the UBL 2.1 basic components (cbc) and core component types, with the conversions Brabetia uses.
using System;
using System.Globalization;

namespace UblSharp.CoreComponentTypes
{
    public abstract class UblValue
    {
        internal abstract string Text { get; set; }
    }

    public abstract class UblValue<T> : UblValue
    {
        bool assigned;

        public T Value { get; set { field = value; assigned = value != null; } }

        internal override string Text { get => assigned ? Format(Value) : null; set => Value = Parse(value); }

        protected virtual string Format(T value) => Convert.ToString(value, CultureInfo.InvariantCulture);

        protected virtual T Parse(string text) => (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
    }

    public class CctBinaryObjectType : UblValue<byte[]>
    {
        public string mimeCode { get; set; }
        public string filename { get; set; }

        protected override string Format(byte[] value) => Convert.ToBase64String(value);

        protected override byte[] Parse(string text) => Convert.FromBase64String(text);
    }
}

namespace UblSharp.CommonBasicComponents
{
    using UblSharp.CoreComponentTypes;

    public class IdentifierType : UblValue<string>
    {
        public string schemeID { get; set; }
        public static implicit operator string(IdentifierType value) => value?.Value;
        public static implicit operator IdentifierType(string value) => new IdentifierType { Value = value };
    }

    public class NameType : UblValue<string>
    {
        public static implicit operator string(NameType value) => value?.Value;
        public static implicit operator NameType(string value) => new NameType { Value = value };
    }

    public class TextType : UblValue<string>
    {
        public static implicit operator string(TextType value) => value?.Value;
        public static implicit operator TextType(string value) => new TextType { Value = value };
    }

    public class CodeType : UblValue<string>
    {
        public static implicit operator string(CodeType value) => value?.Value;
        public static implicit operator CodeType(string value) => new CodeType { Value = value };
    }

    public class AmountType : UblValue<decimal>
    {
        public string currencyID { get; set; }
    }

    public class QuantityType : UblValue<decimal>
    {
        public string unitCode { get; set; }
    }

    public class NumericType : UblValue<decimal>
    {
        public static implicit operator decimal(NumericType value) => value?.Value ?? 0;
        public static implicit operator NumericType(decimal value) => new NumericType { Value = value };
    }

    public class PercentType : UblValue<decimal>
    {
        public static implicit operator PercentType(decimal value) => new PercentType { Value = value };
    }

    public class IndicatorType : UblValue<bool>
    {
        protected override string Format(bool value) => value ? "true" : "false";
        public static implicit operator IndicatorType(bool value) => new IndicatorType { Value = value };
    }

    public class DateType : UblValue<DateTime>
    {
        protected override string Format(DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        public static implicit operator DateTime?(DateType value) => value?.Text == null ? null : value.Value;
        public static implicit operator DateType(DateTime value) => new DateType { Value = value };
    }
}
