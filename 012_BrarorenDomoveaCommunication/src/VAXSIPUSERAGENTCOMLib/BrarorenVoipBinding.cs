/*
 * Declares eight delegate types for the event callbacks of the VAXSIPUSERAGENTCOMLib COM event
 * interface, so .NET handlers can be attached to those events. Each delegate carries a
 * TypeIdentifier attribute with one shared type library GUID and the full COM type name, so the
 * runtime can treat these local declarations as equivalent to the matching types defined elsewhere
 * with the same identity.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace VAXSIPUSERAGENTCOMLib
{
	/// <summary>
	/// The only delegate with two arguments: a line number and an int flag, both marked [In]. The
	/// next delegate takes only the line number, and the remaining six take no arguments.
	/// </summary>
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnDetectedAMDEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnDetectedAMDEventHandler([In] int LineNo, [In] int bIsHuman);
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnDisconnectCallEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnDisconnectCallEventHandler([In] int LineNo);
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnFailToRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnFailToRegisterEventHandler();
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnFailToUnRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnFailToUnRegisterEventHandler();
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnSuccessToRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnSuccessToRegisterEventHandler();
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnSuccessToUnRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnSuccessToUnRegisterEventHandler();
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnTryingToRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnTryingToRegisterEventHandler();
	[TypeIdentifier("b63b0ae6-3427-4552-974e-a4cba0c60883", "VAXSIPUSERAGENTCOMLib._IVaxVoIPSIPEvents_OnTryingToUnRegisterEventHandler")]
	public delegate void _IVaxVoIPSIPEvents_OnTryingToUnRegisterEventHandler();
}
