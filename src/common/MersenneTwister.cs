using System;

namespace common
{
    /// <summary>
    /// C# Implementation of MersenneTwister.
    /// </summary>
    public class MersenneTwister
    {
	    /// <summary>
	    /// State size and middle offset of the generator; the state array holds one extra slot
	    /// beyond N.
	    /// </summary>
	    const uint N = 624;
	    const uint M = 397;
	    const uint K = 0x9908B0DFU;
	    const int NUMBER_SIGNIFICANT_BITS_SIGNED_INTEGER = 31;

	    uint[] state = new uint[N + 1];
	    uint nextRand = 0; 
	    /// <summary>
	    /// -1 marks an unseeded generator, so the first Random() call goes straight to Reload.
	    /// </summary>
	    int left = -1;

	    public MersenneTwister()
	    {
	    }

	    static uint HighestBit(uint u) { return u & 0x80000000U; }
	    static uint LowestBit(uint u) { return u & 0x00000001U; }
	    static uint LowestBits(uint u) { return u & 0x7FFFFFFFU; }
	    static uint MixBits(uint u, uint v) { return HighestBit(u) | LowestBits(v); }

        /// <summary>
        /// Seed the pseudorandom number for generating a reproducible random number list. Call Seed() before calling Random().
        /// </summary>
        /// <param name="seed"></param>
	    public void Seed(uint seed)
	    {
		    // Forcing the low bit keeps the seed odd, so seeds 2 and 3 give the same sequence, and
		    // a seed of 0 still fills nonzero state.
		    uint a = (seed | 1U) & 0xFFFFFFFFU;

		    uint[] x = state;
		    int i = 0;
		    left = 0;

		    x[i++] = a;
		    // Fills the remaining N-1 slots by repeated multiplication by 69069, wrapping modulo
		    // 2^32.
		    for( int j = (int)N - 1; Convert.ToBoolean( j-- ); ) {
				    x[i++] = (a *= 69069U) & 0xFFFFFFFFU;
		    }
	    }

	    int Reload(int significantBits)
	    {
		    uint i = 0;
		    uint j = 2;
		    uint plusM = M;
		    uint result;

		    // Only a left value below -1 triggers the 4357 default; the initial -1 does not, so an
		    // unseeded generator reloads from all-zero state.
		    if( left < -1) {
			    Seed(4357);	// The same default as the default BCL Random constructor
		    }

		    // Resets the countdown so the next N-1 calls to Random() use the cheap path before
		    // reloading again.
		    left = (int)N - (int)1;
		    nextRand = state[1];

		    uint x = state[0];
		    uint y = state[1];

		    for( uint n = N - M; Convert.ToBoolean( n-- ); ) {
                state[i++] = state[plusM++] ^ MixBits( x, y ) >> 1 ^ (uint)( Convert.ToBoolean( LowestBit( y ) ) ? K : 0x00000000 );
				    x = y;
				    y = state[j++];
		    }

		    plusM = 0;
		    for( uint k = M - 1; Convert.ToBoolean( k-- ); ) {
                state[i++] = state[plusM++] ^ MixBits( x, y ) >> 1 ^ (uint)( Convert.ToBoolean( LowestBit( y ) ) ? K : 0x00000000 );
				    x = y;
				    y = state[j++];
		    }

		    y = state[0];
            state[i] = state[plusM] ^ MixBits( x, y ) >> 1 ^ (uint)( Convert.ToBoolean( LowestBit( y ) ) ? K : 0x00000000 );

		    y ^= y >> 11;
		    y ^= y << 7 & 0x9d2c5680U;
		    y ^= y << 15 & 0xefc60000U;
		    y ^= y >> 18;

		    // Keeps the top significantBits bits; 31 keeps the result non-negative when cast to
		    // int.
		    result = y >> (int)( 32 - significantBits );

		    return (int)result;
	    }

	    /// <summary>
	    /// Return a random number. Call Seed() before calling this method to generate a reproducible list of random numbers.
	    /// </summary>
	    /// <returns></returns>
	    public int Random() 
	    {
		    uint y;

		    if( (left -= 1) < 0 ) {
			    return Reload( NUMBER_SIGNIFICANT_BITS_SIGNED_INTEGER );
		    }

		    // Tempers nextRand and then increments it, instead of reading the next state word.
		    y = nextRand++;

		    y ^= y >> 11;
		    y ^= y << 7 & 0x9d2c5680U;
		    y ^= y << 15 & 0xefc60000U;
		    y ^= y >> 18;

		    return (int)( y >> 1 );
	    }

	    /// <summary>
	    /// Return a random number between the min and max values. Call Seed() before calling this method to generate a reproducible list of random numbers.
	    /// </summary>
	    /// <param name="min">Minimum threshold for random number.</param>
	    /// <param name="max">Maximum threshold for the random number.</param>
	    public int Random (int min, int max)
	    {
		    // An empty or inverted range returns 0 instead of throwing.
		    if (min > max || max -min == 0) {
			    return 0;
		    }
		    int rand = Random ();
		    // Result lies in [min, max), so max itself is never returned; the modulo is slightly
		    // biased toward lower values.
		    return min + rand % (max - min);
	    }
    }
}
