/*
 * Declares the delegate types the view raises for font selection, enable clicks, login, session
 * expiry, overuse with credentials, forced-logout outcomes and retrying.
 */
using Quavavan.Addin;

namespace Quavavan.View
{
	public delegate void OnFontSelectedEvent(FontFace font);
	public delegate void OnEnableButtonClickedEvent();
	public delegate void OnSuccessfulLoginEvent();
	public delegate void OnLoginEvent();
	public delegate void OnSessionExpiredEvent();
	public delegate void OnOveruseEvent(string username, string password);
	public delegate void OnForceLogoutSuccessfulEvent();
	public delegate void OnForceLogoutCancelEvent();
	public delegate void OnTryAgainEvent();
}
