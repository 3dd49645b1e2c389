/*
 * Serializable record pairing an asset name with two GUID strings, each defaulting to empty.
 */
using UnityEngine;

[System.Serializable]
public class tk2dResourceTocEntry 
{
	public string resourceGUID = string.Empty;
	public string assetName = string.Empty;
	public string assetGUID = string.Empty;
}
