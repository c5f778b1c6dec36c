using UnityEngine;

public class TimeManager : MonoBehaviour
{
	/// <summary>
	/// Set by the pause control; bots and the player's car brake while it is true.
	/// </summary>
	public static bool isPause;
}
