/*
 * Generates pseudo-random ints by advancing a 32-bit linear congruential state on each call.
 */
namespace ListList_OOP_CSharp_2000
{
	//==================================================== ANSI-C-Random ====
	public class AnsiCRandom {
    // field(s)
    private uint CurVal;

 
		public AnsiCRandom(): this (0) {}

    public AnsiCRandom(uint Seed) {
      CurVal = Seed;
    }

    // query random
    public int Next(int mod) {
      CurVal =  CurVal * 1103515245 + 12345;
      // Keeps state bits 16 to 31 (0..65535) and reduces them to 0..mod-1; a zero mod throws.
      return (ushort)(CurVal >> 16) % mod;
    }

  } // of class AnsiCRandom
}
