/*
 * Data holders for one news entry and its prizes. NewsLoader fills them from JSON, and NewsPanelUI
 * reads them to display an entry and grant its prizes.
 */
using UnityEngine;
using System.Collections.Generic;

public class News
{
	public string ID{ get; set; }
	public string Title{ get; set; }
	public string Text{ get; set; }
	public string URL{ get; set; }
	public Texture2D Img{ get; set; }
	public List<Prize> Prizes{ get; set; }
	public bool ReloadScene{ get; set; }
	public bool OneTime{ get; set; }
	
	public string iOS_URL{ get; set; }
	public string Android_URL{ get; set; }
	
}


public class Prize
{
	public string Key;
	public int Value;
	public bool IsAccumulative;
}
