/*
 * Stores a scale factor and an offset as two plain float properties, with no validation.
 */
namespace Set
{
    public class ChannelSet
    {
        //如乘比例系数Div，修正参数Offset
        private float offset;
        private float div;

        /// <summary>
        /// Both values start at 0 until a caller assigns them.
        /// </summary>
        public float Div
        {
            get { return div; }
            set { div = value; }
        }

        public float Offset
        {
            get { return offset; }
            set { offset = value; }
        }
    }
}
