/// <summary>
/// Plain data for one prize: a key, an integer value and an accumulative flag.
/// </summary>
public class Prize
{
	public string Key {get; set;}
	public int Value {get; set;}
	public bool IsAccumulative {get; set;}
}
