/*
 * A serializable type with no fields, so it serializes to an empty object.
 */
using System;

[Serializable]
public class UTB_GameData
{
}
