using System.Runtime.InteropServices;

/// <summary>
/// Braroren.Open.Common.CommunicationLayer.ContractsV2
/// </summary>
namespace Braroren.Open.Common.CommunicationLayer.ContractsV2
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
	[ComVisible(false)]
	public sealed class TriggerDefinitionDelD_ : Ice.ObjectDelD_, TriggerDefinitionDel_
	{
	}
}
