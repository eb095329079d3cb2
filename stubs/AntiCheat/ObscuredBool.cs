// Stand-in for Anti-Cheat Toolkit (CodeStage): ObscuredBool, a bool kept XOR-ed with a random key.
namespace CodeStage.AntiCheat.ObscuredTypes
{
	public struct ObscuredBool
	{
		int key, hidden;

		ObscuredBool(bool value)
		{
			key = ObscuredInt.keys.Next();
			hidden = (value ? 1 : 0) ^ key;
		}

		public static implicit operator ObscuredBool(bool value) { return new ObscuredBool(value); }
		public static implicit operator bool(ObscuredBool o) { return (o.hidden ^ o.key) != 0; }
		public override bool Equals(object o) { return o is ObscuredBool && (bool)(ObscuredBool)o == (bool)this; }
		public override int GetHashCode() { return ((bool)this).GetHashCode(); }
		public override string ToString() { return ((bool)this).ToString(); }
	}
}
