/*
 * Store entry for an item, which UTB_PlacementControls can hold while it is placed.
 */
using System;

[Serializable]
public class UTB_ItemInfoStoreBO
{
	public int item_id;
	public int item_type;
	public int item_sub_type;
	public int placement_cost;
	public string prefeb_id;
}
