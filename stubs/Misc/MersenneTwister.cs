// Stands in for NPack's MersenneTwister, as ScRandom.cs calls it: a seeded MT19937 generator
// (init_genrand seeding) with Next() giving a non-negative 31-bit int and NextSingle() a float
// in [0,1).
namespace NPack
{
    public class MersenneTwister
    {
        private const int N = 624, M = 397;
        private readonly uint[] mt = new uint[N];
        private int mti;

        public MersenneTwister(int seed)
        {
            mt[0] = (uint)seed;
            for (mti = 1; mti < N; mti++)
                mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
        }

        // genrand_int32: one tempered 32-bit output, regenerating the state every N draws.
        private uint GenRandInt32()
        {
            if (mti >= N)
            {
                for (int k = 0; k < N; k++)
                {
                    uint y = (mt[k] & 0x80000000u) | (mt[(k + 1) % N] & 0x7fffffffu);
                    mt[k] = mt[(k + M) % N] ^ (y >> 1) ^ ((y & 1u) != 0 ? 0x9908b0dfu : 0u);
                }
                mti = 0;
            }
            uint z = mt[mti++];
            z ^= z >> 11;
            z ^= (z << 7) & 0x9d2c5680u;
            z ^= (z << 15) & 0xefc60000u;
            z ^= z >> 18;
            return z;
        }

        public int Next()
        {
            return (int)(GenRandInt32() >> 1);
        }

        public float NextSingle()
        {
            return (GenRandInt32() >> 8) * (1.0f / 16777216f);
        }
    }
}
