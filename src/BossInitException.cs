/*
 * Exception subtype that passes only a message string to the base class.
 */
using System;
public class BossInitException : Exception
{
	public BossInitException(string msg) : base(msg) {

	}
}
