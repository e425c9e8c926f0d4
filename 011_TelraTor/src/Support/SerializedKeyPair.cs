/*
 * Holds two BigNumber blocks and reads them back from a byte array of length-prefixed blocks.
 * WriteBlock and ReadBlock are matching halves: each block is a two-byte length, in BitConverter's
 * machine byte order, followed by that many bytes, and both return or advance the offset just past
 * the block. Parse skips a three-byte header and reads two blocks in a row through one shared
 * offset.
 */
using System;

namespace Support
{
    internal class SerializedKeyPair : FlagHolder
    {
        internal readonly BigNumber FirstBlockData;

        internal readonly BigNumber SecondBlockData;

        internal SerializedKeyPair(bool flag, BigNumber firstBlock, BigNumber secondBlock)
            : base(flag)
        {
            this.FirstBlockData = firstBlock;
            this.SecondBlockData = secondBlock;
        }

        internal BigNumber FirstBlock()
        {
            return this.FirstBlockData;
        }

        internal BigNumber SecondBlock()
        {
            return this.SecondBlockData;
        }

        internal static int WriteBlock(byte[] data, byte[] target, int offset)
        {
            byte[] lengthBytes = BitConverter.GetBytes((short)data.Length);
            lengthBytes.CopyTo(target, offset);
            offset += 2;
            data.CopyTo(target, offset);
            offset += data.Length;

            return offset;
        }

        internal static byte[] ReadBlock(byte[] source, ref int offset)
        {
            int length = BitConverter.ToInt16(source, offset);
            offset = offset + 2;
            byte[] block = new byte[length];
            Array.Copy(source, offset, block, 0, length);
            offset = offset + length;

            return block;
        }

        internal static SerializedKeyPair Parse(byte[] data)
        {
            // For example, a length of 2 read at offsets 3 and 4 puts the first block's bytes at 5
            // and 6 and leaves the offset at 7 for the second block.
            int offset = 3;
            byte[] firstBytes = SerializedKeyPair.ReadBlock(data, ref offset);
            byte[] secondBytes = SerializedKeyPair.ReadBlock(data, ref offset);
            BigNumber firstBlock = new BigNumber(1, firstBytes);
            BigNumber secondBlock = new BigNumber(1, secondBytes);

            // Every parsed pair is given a false flag.
            return new SerializedKeyPair(false, firstBlock, secondBlock);
        }
    }
}
