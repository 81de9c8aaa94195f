/*
 * Turns the text of a register address, as the data files write it, into its number: decimal
 * text such as "2100", or hexadecimal text that starts with 0x such as "0x834".
 */
using System;

namespace MyClassSpace
{
    public class StringDeal
    {
        public ushort String2Uint16(string str)
        {
            str = str.Trim();
            if (str.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return Convert.ToUInt16(str.Substring(2), 16);
            }
            return ushort.Parse(str);
        }
    }
}
