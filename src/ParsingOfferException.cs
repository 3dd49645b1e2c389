/*
 * Exception type that keeps its constructor string in a private field.
 */
using System;

public class ParsingOfferException : Exception
{
	private string text;

	public ParsingOfferException (string p)
	{
		text = p;
	}
}
