/*
 * Reversibly turns a string into printable ASCII and back. Encode reads the UTF-8 bytes as one
 * most-significant-bit-first stream, cuts it into 6-bit groups, puts any leftover 2 or 4 bits at
 * the high end of one extra group, and adds 60 to each group, so each output byte lies in 60..123.
 * Decode subtracts 60 and repacks every 4 groups into 3 bytes, with a separate step for a 2- or
 * 3-group tail.
 */
using System;
using System.Collections;
using System.Text;

public class LMD5Code
{
	public static string Encode (string source)
	{
		
		byte[] data = Encoding.UTF8.GetBytes (source);
		byte[] d;
		// The output holds 4 groups per 3 input bytes plus one for a partial tail: 1 byte gives 2
		// groups and 2 bytes give 3.
		if (data.Length % 3 == 0)
			d = new byte[data.Length * 4 / 3];
		else
			d = new byte[data.Length * 4 / 3 + 1];
		byte[] bt2 = new byte[1];
		BitArray old = new BitArray (data);
		BitArray new1 = new BitArray (6);
		BitArray newall = new BitArray (old.Length);
		int i = 0;
		int end1 = old.Length / 8;
		int y;
		// BitArray keeps each byte least-significant bit first, so this flips each byte to read
		// most significant first.
		for (; i < end1; i++) {
			y = 7;
			for (; y >= 0; y--)
				newall [i * 8 + y] = old [i * 8 + 7 - y];
		}
		i = 0;
		end1 = old.Length / 6;
		for (; i < end1; i++) {
			y = 0;
			for (; y < 6; y++) {
				new1 [5 - y] = newall [i * 6 + y];
			}
			new1.CopyTo (bt2, 0);
			d [i] = bt2 [0];

		}

		if (data.Length % 3 == 1)
			d [d.Length - 1] = (byte)((byte)(data [data.Length - 1] << 6) >> 2);
		else if (data.Length % 3 == 2)
			d [d.Length - 1] = (byte)((byte)(data [data.Length - 1] << 4) >> 2);
		
		i = 0;
		for (; i < d.Length; i++)
			d [i] = (byte)(d [i] + 60);

        return Encoding.UTF8.GetString(d);

	}


	public static string Decode (string source)
	{
		byte[] data = Encoding.UTF8.GetBytes (source);
        // Makes 3 bytes per 4 groups, so 2 groups give 1 byte and 3 groups give 2.
        byte[] d = new byte[data.Length * 3 / 4];

		int i = 0;
		for (; i < data.Length; i++)
			data [i] = (byte)(data [i] - 60);

		i = 0;
		int end1 = data.Length / 4;
		for (; i < end1; i++) {
            d[i * 3] = (byte)((byte)(data[i * 4] << 2) + (byte)(data[i * 4 + 1] >> 4));
            d[i * 3 + 1] = (byte)((byte)(data[i * 4 + 1] << 4) + (byte)(data[i * 4 + 2] >> 2));
            d[i * 3 + 2] = (byte)((byte)(data[i * 4 + 2] << 6) + data[i * 4 + 3]);

		}

		if (d.Length % 3 == 2) {
            d[d.Length - 2] = (byte)((byte)(data[data.Length - 3] << 2) + (byte)(data[data.Length - 2] >> 4));
            d[d.Length - 1] = (byte)((byte)(data[data.Length - 2] << 4) + (byte)(data[data.Length - 1] >> 2));
		} else if (d.Length % 3 == 1)
            d[d.Length - 1] = (byte)((byte)(data[data.Length - 2] << 2) + (byte)(data[data.Length - 1] >> 4));


        return Encoding.UTF8.GetString(d);
	}

}
