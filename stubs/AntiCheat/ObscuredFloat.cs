// Stand-in for Anti-Cheat Toolkit (CodeStage): ObscuredFloat, a float whose bits are kept XOR-ed with a random key.
using System;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredFloat
	{
		int key, hidden;

		ObscuredFloat(float value)
		{
			key = ObscuredInt.keys.Next();
			hidden = BitConverter.SingleToInt32Bits(value) ^ key;
		}

		public static implicit operator ObscuredFloat(float value) { return new ObscuredFloat(value); }
		public static implicit operator float(ObscuredFloat o) { return BitConverter.Int32BitsToSingle(o.hidden ^ o.key); }
		public static ObscuredFloat operator ++(ObscuredFloat o) { return (float)o + 1f; }
		public static ObscuredFloat operator --(ObscuredFloat o) { return (float)o - 1f; }
		public override bool Equals(object o) { return o is ObscuredFloat && ((float)(ObscuredFloat)o).Equals((float)this); }
		public override int GetHashCode() { return ((float)this).GetHashCode(); }
		public override string ToString() { return ((float)this).ToString(); }
	}
}
