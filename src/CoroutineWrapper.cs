/*
 * Runs an enumerator as a coroutine on the owner, keeping each yielded value in result.
 */
using UnityEngine;
using System.Collections;

public class CoroutineWrapper
{
	private IEnumerator target;
	public Coroutine coroutine { get; private set; }
	public object result;
	
	public CoroutineWrapper(MonoBehaviour owner, IEnumerator target)
	{
		this.target = target;
		this.coroutine = owner.StartCoroutine(Run());
	}
	
	private IEnumerator Run()
	{
		while(target.MoveNext())
		{
			result = target.Current;
			yield return result;
		}
	}
}
