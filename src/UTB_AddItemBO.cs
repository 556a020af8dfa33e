/*
 * Body that BuyItem posts as JSON; the answer's item is passed to the callback.
 */
using System;

[Serializable]
public class UTB_AddItemBO
{
	public int player_item_id;
	public int store_item_id;
	public int hq_id;
	public int item_type;
	public int item_sub_type;
	public float coordinate_x;
	public float coordinate_y;
	public float coordinate_z;
	public int placement_cost;
	public int mode_regule_or_base;
	public int is_available;
	public int is_on_map;
}
