using UnityEngine;

public class GridBox : MonoBehaviour
{
	/// <summary>
	/// Number of pets to save in the level; the board sets it.
	/// </summary>
	public static int rabbitCount;
}
