/*
 * Rush body with separate entries for the HQ and for an item.
 */
using System;

[Serializable]
public class UTB_RushRequestBO
{
	public UTB_RushItemDetailBO hq_rush_info;
	public UTB_RushItemDetailBO item_rush_info;
}
