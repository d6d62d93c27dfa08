// Stand-in for Rewired (Guavaman's input system): Rewired.Dev.ActionIdFieldInfoAttribute, which
// tags each action-id constant (PadAction in src/BeltSort.cs) with its category and name.
using System;

namespace Rewired.Dev {

	[AttributeUsage(AttributeTargets.Field)]
	public class ActionIdFieldInfoAttribute : Attribute {
		public string categoryName;
		public string friendlyName;
	}
}
