using UnityEngine;

/// <summary>
/// Counts the level's time while enabled and not paused, from 0 each time it is enabled.
/// </summary>
public class TimerManager : MonoBehaviour
{
	private void OnEnable()
	{
		this.levelTime = 0f;
	}

	private void Update()
	{
		if (!TimeManager.isPause)
		{
			this.levelTime += Time.deltaTime;
		}
	}

	public string GetFormatedTime()
	{
		int seconds = (int)this.levelTime;
		return string.Format("{0:00}:{1:00}", seconds / 60, seconds % 60);
	}

	private float levelTime;
}
