using UnityEngine;

/// <summary>
/// Holds a weapon type number for other scripts.
/// </summary>
public class StoredData : MonoBehaviour
{
	
	//Integer for stored data
	public int weaponType = 0;

}
