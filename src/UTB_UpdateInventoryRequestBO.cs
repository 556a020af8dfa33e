/*
 * Moves an item on or off the map; replace_with nests a second request of the same type for the
 * swapped item.
 */
using System;

[Serializable]
public class UTB_UpdateInventoryRequestBO
{
	public int player_item_id;
	public int item_type;
	public int item_sub_type;
	public int hq_id;
	public int is_on_map;
	public float coordinate_x;
	public float coordinate_y;
	public float coordinate_z;
	public int is_replace_case;
	public UTB_UpdateInventoryRequestBO replace_with;
}
