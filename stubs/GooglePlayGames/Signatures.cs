// Stand-in for the Play Games plug-in's types that the plug-in files only name in signatures: empty.
namespace GooglePlayGames { public class TokenClient { } }
namespace GooglePlayGames.Native.PInvoke { public class PlatformConfiguration { } }
namespace GooglePlayGames.BasicApi
{
    public class PlayerStats { }
    public enum CommonStatusCodes { }
    public struct PlayGamesClientConfiguration { }
    public enum ResponseStatus { }
}
namespace GooglePlayGames.BasicApi.Multiplayer { public class Invitation { } public class TurnBasedMatch { } }
namespace GooglePlayGames.BasicApi.Events { public interface IEvent { } }
namespace GooglePlayGames.BasicApi.SavedGame { public struct SavedGameMetadataUpdate { } }
namespace GooglePlayGames.BasicApi.Nearby { public struct EndpointDetails { } }
