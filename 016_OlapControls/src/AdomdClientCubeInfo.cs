/*
 * Classifies an MDX unique name against a live cube by walking each dimension, hierarchy and level
 * of the named cube over the ADOMD connection and comparing names without regard to case. If there
 * is no connection or cube name, or nothing matches, the base CubeInfo rule decides.
 */
using System;
using Microsoft.AnalysisServices.AdomdClient;

internal class AdomdClientCubeInfo : CubeInfo
{
	private AdomdConnection m_Cn;
	private string m_Cube;

	internal AdomdClientCubeInfo(string cubename, AdomdConnection cn)
	{
		this.m_Cube = cubename;
		this.m_Cn = cn;
	}

	public override MDXDataType DetermineType(string id)
	{
		if (this.m_Cn != null && this.m_Cube != null)
		{
			foreach (Dimension dimension in this.m_Cn.Cubes[this.m_Cube].Dimensions)
			{
				foreach (Hierarchy hierarchy in dimension.Hierarchies)
				{
					// Levels are tested before their hierarchy, and hierarchies before their
					// dimension, so when names coincide the first match in that order wins.
					foreach (Level level in hierarchy.Levels)
					{
						if (id.Equals(level.UniqueName, StringComparison.InvariantCultureIgnoreCase))
						{
							return MDXDataType.Level;
						}
					}
					if (id.Equals(hierarchy.UniqueName, StringComparison.InvariantCultureIgnoreCase))
					{
						return MDXDataType.Hierarchy;
					}
				}
				if (id.Equals(dimension.UniqueName, StringComparison.InvariantCultureIgnoreCase))
				{
					return MDXDataType.Dimension;
				}
			}
		}
		return base.DetermineType(id);
	}
}
