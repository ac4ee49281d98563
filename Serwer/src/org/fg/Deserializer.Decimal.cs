using System;

namespace org.fg
{
    public partial class Deserializer
    {
        /////////////////////////// READ Decimal

        /// <summary>
        /// Decimal zapisany jako cztery inty (Stale.DecimalByteSize), w kolejności decimal.GetBits.
        /// </summary>
        public Decimal readDecimal()
        {
            int[] bits = new int[4];
            for (int i = 0; i < 4; i++)
                bits[i] = readInt32();
            return new Decimal(bits);
        }
    }
}
