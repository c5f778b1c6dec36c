using System;
using UnityEngine;

/// <summary>
/// Forwards the scripts' tweens to iTween.
/// </summary>
public class CustomTween : MonoBehaviour
{
	public void CustomTweenType(string tweenType, GameObject target, float x, float y, float z, float time, string easeType, bool isLocal, string onComplete, float delay, string unused)
	{
		if (tweenType == "MoveTo")
		{
			iTween.MoveTo(target, iTween.Hash(new object[]
			{
				"x", x, "y", y, "z", z, "time", time, "delay", delay, "islocal", isLocal, "easetype", easeType, "oncomplete", onComplete
			}));
		}
	}
}
