/*
 * Caches the AllAssetsBlocker object at Start and toggles it on and off. GameObject.Find only sees
 * active objects, so the blocker must be active at Start.
 */
using UnityEngine;

public class BlockerManager : MonoBehaviour
{
	private void Start()
	{
		this.allAssetsBlockerRef = GameObject.Find("AllAssetsBlocker");
	}

	private void Update()
	{
	}

	public void ActivateAllAssetsBlocker()
	{
		this.allAssetsBlockerRef.SetActive(true);
	}

	public void DeactivateAllAssetsBlocker()
	{
		this.allAssetsBlockerRef.SetActive(false);
	}

	private GameObject allAssetsBlockerRef;
}
