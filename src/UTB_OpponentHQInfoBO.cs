/*
 * Opponent HQ prefab id, x/z position and its map units, empty by default.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class UTB_OpponentHQInfoBO
{
	public string prefeb_id;
	public float coordinate_x;
	public float coordinate_z;
	public List<UTB_OpponentItemInfoBO> units_on_map = new List<UTB_OpponentItemInfoBO>();
}
