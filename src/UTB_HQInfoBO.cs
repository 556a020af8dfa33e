/*
 * HQ prefab id, x/z position and the player's items, placed or stored.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class UTB_HQInfoBO
{
	public string prefeb_id;
	public float coordinate_x;
	public float coordinate_z;
	public List<UTB_ItemInfoBO> user_items = new List<UTB_ItemInfoBO>();
}
