// Stand-in for Anti-Cheat Toolkit (CodeStage): ObscuredInt, an int kept XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredInt
	{
		internal static readonly System.Random keys = new System.Random();
		int key, hidden;

		ObscuredInt(int value)
		{
			key = keys.Next();
			hidden = value ^ key;
		}

		public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
		public static implicit operator int(ObscuredInt o) { return o.hidden ^ o.key; }
		public static ObscuredInt operator ++(ObscuredInt o) { return (int)o + 1; }
		public static ObscuredInt operator --(ObscuredInt o) { return (int)o - 1; }
		public override bool Equals(object o) { return o is ObscuredInt && (int)(ObscuredInt)o == (int)this; }
		public override int GetHashCode() { return ((int)this).GetHashCode(); }
		public override string ToString() { return ((int)this).ToString(); }
	}
}
