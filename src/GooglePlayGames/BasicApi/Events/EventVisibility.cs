/*
 * Event visibility values, numbered from 1: hidden, then revealed.
 */
namespace GooglePlayGames.BasicApi.Events
{
	public enum EventVisibility
	{
		Hidden = 1,
		Revealed
	}
}
