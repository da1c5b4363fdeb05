using System.Collections.Generic;

namespace GameDefine
{
	/// <summary>One global-rank award: the objects it gives.</summary>
	public struct ST_NETRANKAWARD
	{
		public List<ObjectInfo> awards;
	}
}
