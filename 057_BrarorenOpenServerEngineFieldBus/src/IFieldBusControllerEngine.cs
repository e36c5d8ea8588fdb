using Braroren.Open.Server.Controllers.AbstractDeviceController;

namespace Braroren.Open.Server.Engine.FieldBusControllerEngine
{
	/// <summary>
	/// Interface for field bus controllers engine
	/// </summary>
	public interface IFieldBusControllerEngine : Braroren.Open.Server.Engine.EngineInterface.IEngine
	{
		/// <summary>
		/// Adds device controller to engine.
		/// </summary>
		/// <param name="deviceController">Field bus controller</param>
		void AddFieldBusController(IDeviceController deviceController);

		/// <summary>
		/// Removes device controller from engine.
		/// </summary>
		/// <param name="deviceController">Field bus controller</param>
		void RemoveFieldBusController(IDeviceController deviceController);
	}
}
