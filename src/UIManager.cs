using UnityEngine;

/// <summary>
/// Shows and hides the in-game HUD ("Interface"), the boss dialogue and the instructions.
/// </summary>
public class UIManager : MonoBehaviour
{
	private void Start()
	{
		this.interfaceRef = GameObject.Find("Interface");
		this.dialogueRef = GameObject.Find("Dialogue");
		this.instructionsRef = GameObject.Find("Instructions");
		this.DisableInterface();
	}

	public void EnableInterface()
	{
		this.interfaceRef.SetActive(true);
	}

	/// <summary>
	/// Hides the HUD behind the briefing.
	/// </summary>
	public void HideInterface()
	{
		this.interfaceRef.SetActive(false);
	}

	public void DisableInterface()
	{
		this.interfaceRef.SetActive(false);
		this.dialogueRef.SetActive(false);
		this.instructionsRef.SetActive(false);
	}

	/// <summary>
	/// Shows text beside the portrait "Bosses/<interfaceType>".
	/// </summary>
	public void EnableDialogue(string text, string interfaceType)
	{
		this.dialogueRef.SetActive(true);
		this.dialogueRef.GetComponent<GUIText>().text = text;
		this.dialogueRef.GetComponent<Renderer>().material.mainTexture = (Resources.Load("Bosses/" + interfaceType) as Texture2D);
	}

	public void EnableInstrutions()
	{
		this.instructionsRef.SetActive(true);
	}

	public void DisableInstrutions()
	{
		this.instructionsRef.SetActive(false);
	}

	private GameObject interfaceRef;

	private GameObject dialogueRef;

	private GameObject instructionsRef;
}
