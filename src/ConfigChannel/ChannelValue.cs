/*
 * One scope channel's settings as Config\ScopInit.ini keeps them. A struct, because Module fills
 * one value for all four channels in turn: each receiver gets its own copy.
 */
using System.Drawing;

namespace ConfigChannel
{
    public struct ChannelValue
    {
        public int ChannelMeasureIndex;     //测量量
        public Color ChannelColor;          //通道颜色
        public float Y0Offset;              //零点偏移
        public int GainIndex;               //增益
        public bool Enable;                 //通道使能
        public decimal ChannelDiv;          //每格刻度
    }
}
