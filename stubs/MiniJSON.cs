// Stand-in for the MiniJSON library: LobbyDialog names its namespace and calls nothing in it.
namespace Facebook.MiniJSON
{
}
