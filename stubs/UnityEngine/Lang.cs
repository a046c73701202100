// Stand-in for the Unity engine's script runtimes: UnityScript's Array and Boo's RuntimeServices.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();
		public void Add(object value) => items.Add(value);
		public object this[int index] { get { return items[index]; } set { items[index] = value; } }
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) => Convert.ToInt32(value);
		public static float UnboxSingle(object value) => Convert.ToSingle(value);
	}
}
