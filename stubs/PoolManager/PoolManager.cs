// Stand-in for PoolManager (PathologicalGames): the spawn pools by name; each registers itself on Awake.
using System.Collections.Generic;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
	}
}
