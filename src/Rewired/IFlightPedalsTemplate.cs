using UnityEngine;

namespace Rewired {
	/// <summary>
	/// Pedals with left pedal, right pedal, and slide axes.
	/// </summary>
	public interface IFlightPedalsTemplate : IControllerTemplate {

		/// <summary>
		/// Each pedal and the slide are exposed as separate template axes.
		/// </summary>
		IControllerTemplateAxis leftPedal { get; }
		IControllerTemplateAxis rightPedal { get; }
		IControllerTemplateAxis slide { get; }
	}
}
