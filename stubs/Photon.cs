// Stand-ins for the four Photon types that src/ExitGames/Client/GUI/PhotonNetwork.cs names. Empty:
// nothing here talks to a game server.
namespace ExitGames.Client.Photon
{
    public class Hashtable : System.Collections.Generic.Dictionary<object, object> { }
    public class SupportClass { }
}

public class PhotonStream { }
public class PhotonMessageInfo { }
