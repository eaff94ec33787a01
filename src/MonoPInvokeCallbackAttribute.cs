/*
 * Attribute taking a type argument in its constructor; stores nothing.
 */
using UnityEngine;
using System;

public sealed  class MonoPInvokeCallbackAttribute : Attribute
{
	public MonoPInvokeCallbackAttribute (Type type)
	{

	}
}
