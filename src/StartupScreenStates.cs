/// <summary>
/// The screens of the startup scene.
/// </summary>
public enum StartupScreenStates
{
	loading,
	entry,
	login,
	login_attempt,
	login_error_connection,
	login_error_db,
	login_error_invalid,
	login_error_expired,
	login_error_expiredfree,
	login_error_otherlogin,
	profile_choose,
	profile_choose_errorConnection,
	profile_delete,
	daily_prep,
	link_error_notConnected
}
