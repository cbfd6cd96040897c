/// <summary>
/// Decodes the given array in place and returns it. Each byte is XORed with begin[1], the previous
/// encoded byte plus 3 (the first byte uses a value derived from the length instead), and a
/// generator byte. The generator is seeded from begin[0], begin[2] and that length value.
/// </summary>
internal static class PayloadDecoder
{
	public static byte[] Decode( byte[] begin, byte[] crypted )
	{
		byte key0 = begin[ 1 ];
		int len = crypted.Length;
		byte key1 = (byte)( len + 11 ^ key0 + 7 );
		uint seed = (uint)( begin[ 0 ] | ( begin[ 2 ] << 8 ) ) + ( (uint)key1 << 3 );
		ushort value = 0;
		for( int i = 0; i < len; i++ )
		{
			if( ( i & 1 ) == 0 )
			{
				seed *= 0x343FD;
				seed += 0x269EC3;
				value = (ushort)( seed >> 16 );
			}
			byte temp = (byte)value;
			value >>= 8;
			byte memo = crypted[ i ];
			crypted[ i ] = (byte)( memo ^ key0 ^ ( key1 + 3 ) ^ temp );
			key1 = memo;
		}
		return crypted;
	}
}
