/*
 * Starts loading the initial-offer advert, then from each Update asks the loader for the
 * file-parsing boot scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class BootController : MonoBehaviour
{
	public BootController()
	{
	}
	
	public void Start ()
	{
		AdManager.InitAdvert("InitialOffer");
	}
	
	/* unity event functions */
	public void Update ()
	{
		Loader.DoLoad(Loader.SCENE_BOOTPARSEFILES);
	}
}
