using UnityEngine;

/// <summary>
/// Turns the scripts that only run during a level on and off; the menus run without them.
/// </summary>
public class ScriptsManager : MonoBehaviour
{
	private void Start()
	{
		this.DeactivateLevelRelatedScripts();
	}

	public void ActivateLevelRelatedScripts()
	{
		this.SetLevelRelatedScripts(true);
	}

	public void DeactivateLevelRelatedScripts()
	{
		this.SetLevelRelatedScripts(false);
	}

	private void SetLevelRelatedScripts(bool enabled)
	{
		ProjectReferences.MainCameraRef.GetComponent<CameraManager>().enabled = enabled;
		ProjectReferences.TimerManagerRef.enabled = enabled;
		ProjectReferences.InputManagerReference.enabled = enabled;
	}
}
