// Stand-in for Rewired (Guavaman's input system): the controller template interfaces that
// src/Rewired/IFlightPedalsTemplate.cs extends. Nothing in src/ calls a member of them.
namespace Rewired {

	public interface IControllerTemplate {
	}

	public interface IControllerTemplateAxis {
	}
}
