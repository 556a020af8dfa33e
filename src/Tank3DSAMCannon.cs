using UnityEngine;

/// <summary>
/// The launcher that Tank3DSAMController switches on and off.
/// </summary>
public class Tank3DSAMCannon : MonoBehaviour
{
}
