// Part of the stand-in for Subiekt GT's SQL Server (see Program.cs), which cannot be had on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace SubiektSqlServer
{
    /// <summary>Builds the bytes of one TDS token (little-endian).</summary>
    public class TokenWriter
    {
        private readonly MemoryStream _body = new MemoryStream();

        public void Byte(int value) { _body.WriteByte((byte)value); }
        public void Bytes(byte[] value) { _body.Write(value, 0, value.Length); }
        public void UShort(int value) { Bytes(BitConverter.GetBytes((ushort)value)); }
        public void Int(int value) { Bytes(BitConverter.GetBytes(value)); }
        public void Long(long value) { Bytes(BitConverter.GetBytes(value)); }
        public void BVarChar(string value) { Byte(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }
        public void UsVarChar(string value) { UShort(value.Length); Bytes(Encoding.Unicode.GetBytes(value)); }

        public byte[] ToArray() { return _body.ToArray(); }

        /// <summary>The token: its type byte, then (for variable-length tokens) a USHORT length, then the body.</summary>
        public byte[] Token(byte type, bool withLength = true)
        {
            byte[] body = _body.ToArray();
            MemoryStream m = new MemoryStream();
            m.WriteByte(type);
            if (withLength) m.Write(BitConverter.GetBytes((ushort)body.Length), 0, 2);
            m.Write(body, 0, body.Length);
            return m.ToArray();
        }
    }

    public enum TdsType { Int, BigInt, Money, Float, Bit, DateTime, NVarChar }

    /// <summary>The column types of result sets and how their values are written.</summary>
    public static class TdsValue
    {
        private static readonly DateTime Epoch = new DateTime(1900, 1, 1);

        private static string Declared(string declared)
        {
            declared = (declared ?? string.Empty).ToLowerInvariant();
            int bracket = declared.IndexOf('(');
            return (bracket < 0 ? declared : declared.Substring(0, bracket)).Trim();
        }

        /// <summary>The value as the declared T-SQL type of its column gives it.</summary>
        public static object Convert(string declared, object value)
        {
            if (value == null || value is DBNull) return null;
            switch (Declared(declared))
            {
                case "int": case "integer": case "smallint": case "tinyint": return System.Convert.ToInt32(value);
                case "bigint": return System.Convert.ToInt64(value);
                case "money": case "money_real": case "decimal": case "numeric": return System.Convert.ToDecimal(value);
                case "float": case "real": return System.Convert.ToDouble(value);
                case "bit": return System.Convert.ToBoolean(value);
                case "datetime": return value is DateTime ? value : DateTime.Parse(value.ToString(), CultureInfo.InvariantCulture);
                case "": return value is double ? (object)System.Convert.ToDecimal(value) : value;
                default: return System.Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        public static TdsType TypeOf(string declared, List<object[]> rows, int column)
        {
            switch (Declared(declared))
            {
                case "int": case "integer": case "smallint": case "tinyint": return TdsType.Int;
                case "bigint": return TdsType.BigInt;
                // Decimal and numeric columns are sent as MONEY, so any digits past four decimal
                // places are rounded away. SQL Server keeps their own type and scale.
                case "money": case "money_real": case "decimal": case "numeric": return TdsType.Money;
                case "float": case "real": return TdsType.Float;
                case "bit": return TdsType.Bit;
                case "datetime": return TdsType.DateTime;
                case "": break;
                default: return TdsType.NVarChar;
            }
            // A column with no declared type, such as a computed one, takes its type from its
            // non-null values. It becomes NVARCHAR when every value is null. SQL Server would type
            // it from its expression.
            TdsType type = TdsType.NVarChar;
            foreach (object[] row in rows)
            {
                object value = row[column];
                if (value == null) continue;
                if (value is long) type = (long)value > int.MaxValue || (long)value < int.MinValue ? TdsType.BigInt : (type == TdsType.BigInt ? type : TdsType.Int);
                else if (value is int) type = TdsType.Int;
                else if (value is decimal) return TdsType.Money;
                else if (value is bool) return TdsType.Bit;
                else if (value is DateTime) return TdsType.DateTime;
                else return TdsType.NVarChar;
            }
            return type;
        }

        public static void WriteTypeInfo(TokenWriter w, TdsType type)
        {
            switch (type)
            {
                case TdsType.Int: w.Byte(0x26); w.Byte(4); break;
                case TdsType.BigInt: w.Byte(0x26); w.Byte(8); break;
                case TdsType.Money: w.Byte(0x6E); w.Byte(8); break;
                case TdsType.Float: w.Byte(0x6D); w.Byte(8); break;
                case TdsType.Bit: w.Byte(0x68); w.Byte(1); break;
                case TdsType.DateTime: w.Byte(0x6F); w.Byte(8); break;
                // Every string column is described as NVARCHAR with an 8000-byte maximum and one
                // fixed collation, whatever its declared size. SQL Server reports each column's
                // own type and size.
                default: w.Byte(0xE7); w.UShort(8000); w.Bytes(TdsSession.CollationBytes); break;
            }
        }

        public static void WriteValue(TokenWriter w, TdsType type, object value)
        {
            if (value == null)
            {
                if (type == TdsType.NVarChar) w.UShort(0xFFFF); else w.Byte(0);
                return;
            }
            switch (type)
            {
                case TdsType.Int: w.Byte(4); w.Int(System.Convert.ToInt32(value)); break;
                case TdsType.BigInt: w.Byte(8); w.Long(System.Convert.ToInt64(value)); break;
                case TdsType.Money:
                    long money = (long)decimal.Round(System.Convert.ToDecimal(value) * 10000m);
                    w.Byte(8);
                    w.Int((int)(money >> 32));
                    w.Int((int)(money & 0xFFFFFFFF));
                    break;
                case TdsType.Float: w.Byte(8); w.Bytes(BitConverter.GetBytes(System.Convert.ToDouble(value))); break;
                case TdsType.Bit: w.Byte(1); w.Byte(System.Convert.ToBoolean(value) ? 1 : 0); break;
                case TdsType.DateTime:
                    DateTime date = (DateTime)value;
                    w.Byte(8);
                    w.Int((date.Date - Epoch).Days);
                    w.Int((int)Math.Round(date.TimeOfDay.TotalMilliseconds * 0.3));
                    break;
                default:
                    byte[] text = Encoding.Unicode.GetBytes(System.Convert.ToString(value, CultureInfo.InvariantCulture));
                    w.UShort(text.Length);
                    w.Bytes(text);
                    break;
            }
        }
    }

    /// <summary>Reads an RPC request: the procedure and its typed parameters.</summary>
    public class RpcReader
    {
        private readonly byte[] _data;
        private int _position;

        public RpcReader(byte[] data, int position)
        {
            _data = data;
            _position = position;
        }

        public bool End { get { return _position >= _data.Length; } }

        private int Byte() { return _data[_position++]; }
        public int UShort() { int v = BitConverter.ToUInt16(_data, _position); _position += 2; return v; }
        private int Int() { int v = BitConverter.ToInt32(_data, _position); _position += 4; return v; }
        private byte[] Take(int count) { byte[] v = new byte[count]; Buffer.BlockCopy(_data, _position, v, 0, count); _position += count; return v; }

        public string ProcedureName()
        {
            int length = UShort();
            if (length == 0xFFFF)
            {
                // Of the procedure IDs that may stand in for a name, only 10 is recognized here,
                // as sp_executesql. Every other ID gives the name procedure.
                return UShort() == 10 ? "sp_executesql" : "procedure";
            }
            return Encoding.Unicode.GetString(Take(length * 2));
        }

        /// <summary>One parameter's name and value, the value as SQLite takes it.</summary>
        public object Parameter(out string name)
        {
            name = Encoding.Unicode.GetString(Take(Byte() * 2));
            Byte();
            int type = Byte();
            switch (type)
            {
                case 0x26: // INTN
                    Byte();
                    int intLength = Byte();
                    if (intLength == 0) return null;
                    byte[] intBytes = Take(intLength);
                    return intLength == 8 ? BitConverter.ToInt64(intBytes, 0) : intLength == 4 ? BitConverter.ToInt32(intBytes, 0)
                        : intLength == 2 ? BitConverter.ToInt16(intBytes, 0) : (long)intBytes[0];
                case 0x68: // BITN
                    Byte();
                    return Byte() == 0 ? null : (object)(Byte() != 0 ? 1 : 0);
                case 0x6A: case 0x6C: // DECIMALN, NUMERICN
                    Byte(); Byte();
                    int scale = Byte();
                    int decimalLength = Byte();
                    if (decimalLength == 0) return null;
                    bool positive = Byte() == 1;
                    byte[] magnitude = Take(decimalLength - 1);
                    decimal number = 0;
                    for (int i = magnitude.Length - 1; i >= 0; i--) number = number * 256 + magnitude[i];
                    for (int i = 0; i < scale; i++) number /= 10;
                    return (double)(positive ? number : -number);
                case 0x6E: // MONEYN
                    Byte();
                    int moneyLength = Byte();
                    if (moneyLength == 0) return null;
                    long money = moneyLength == 4 ? Int() : ((long)Int() << 32) | (uint)Int();
                    return money / 10000.0;
                case 0x6D: // FLTN
                    Byte();
                    int floatLength = Byte();
                    if (floatLength == 0) return null;
                    return floatLength == 4 ? BitConverter.ToSingle(Take(4), 0) : BitConverter.ToDouble(Take(8), 0);
                case 0x6F: // DATETIMN
                    Byte();
                    int dateLength = Byte();
                    if (dateLength == 0) return null;
                    DateTime date = dateLength == 8
                        ? new DateTime(1900, 1, 1).AddDays(Int()).AddMilliseconds(Int() / 0.3)
                        : new DateTime(1900, 1, 1).AddDays(UShort()).AddMinutes(UShort());
                    return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case 0xE7: case 0xEF: case 0xA7: case 0xAF: case 0xA5: case 0xAD: // (N)VARCHAR, (N)CHAR, VARBINARY
                    int maxLength = UShort();
                    if (type != 0xA5 && type != 0xAD) Take(5);
                    byte[] text = maxLength == 0xFFFF ? PartiallyLengthPrefixed() : Short();
                    if (text == null) return null;
                    return type == 0xE7 || type == 0xEF ? Encoding.Unicode.GetString(text)
                        : type == 0xA5 || type == 0xAD ? (object)text : Encoding.Default.GetString(text);
                default:
                    // Any parameter type not handled above stops the request here, whereas SQL
                    // Server accepts it.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not supported.");
            }
        }

        private byte[] Short()
        {
            int length = UShort();
            return length == 0xFFFF ? null : Take(length);
        }

        private byte[] PartiallyLengthPrefixed()
        {
            long total = BitConverter.ToInt64(_data, _position);
            _position += 8;
            if (total == -1) return null;
            MemoryStream m = new MemoryStream();
            int chunk;
            while ((chunk = Int()) != 0) m.Write(Take(chunk), 0, chunk);
            return m.ToArray();
        }
    }
}
