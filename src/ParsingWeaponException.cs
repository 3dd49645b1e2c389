/*
 * Exception type that keeps its constructor string in a private field.
 */
using System;

public class ParsingWeaponException : Exception
{
	private string text;

	public ParsingWeaponException (string p)
	{
		text = p;
	}
}
