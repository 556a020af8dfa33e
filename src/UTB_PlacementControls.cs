using UnityEngine;

/// <summary>
/// The yes/no controls that confirm an item's placement.
/// </summary>
public class UTB_PlacementControls : MonoBehaviour
{
	public UTB_ItemInfoStoreBO StoreItem;
	public UTB_ItemInfoBO Item;

	public void setControler(UTB_ItemInfoStoreBO item)
	{
		StoreItem = item;
	}

	public void setControler(UTB_ItemInfoBO item)
	{
		Item = item;
	}
}
