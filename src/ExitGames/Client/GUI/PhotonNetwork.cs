/*
 * Declares the shared enums, constants and interfaces of the networking layer. They cover how
 * rooms are joined, which property sets and receivers are meant, server kinds, lobby and
 * matchmaking modes, encryption keys, serialization and ownership options, and log levels. There
 * is no logic here; the explicit numbers give the byte or int value each option carries.
 */
using System;
using System.Collections;
using System.Diagnostics;
using ExitGames.Client.Photon;
using UnityEngine;
using Debug = UnityEngine.Debug;
using Hashtable = ExitGames.Client.Photon.Hashtable;
using Object = UnityEngine.Object;
using SupportClassPun = ExitGames.Client.Photon.SupportClass;
internal enum JoinType
{
    CreateRoom,
    JoinRoom,
    JoinRandomRoom,
    JoinOrCreateRoom
}
/// <summary>
/// A flags enum: GameAndActor is Game | Actor, the value 3.
/// </summary>
[Flags]
public enum PropertyTypeFlag : byte
{
    None = 0x0,
    Game = 0x1,
    Actor = 0x2,
    GameAndActor = Game | Actor
}
public enum ReceiverGroup : byte
{
    Others = 0,
    All = 1,
    MasterClient = 2,
}
public enum ServerConnection : int
{
    MasterServer,
    GameServer,
    NameServer,
}
public enum JoinMode : byte
{
    Default = 0,
    CreateIfNotExists = 1,
    JoinOrRejoin = 2,
    RejoinOnly = 3,
}
public enum MatchmakingMode : byte
{
    FillRoom = 0,
    SerialMatching = 1,
    RandomMatching = 2,
}
public enum LobbyType : byte
{
    Default = 0,
    /// <summary>
    /// The values are explicit and skip 1.
    /// </summary>
    SqlLobby = 2,
    AsyncRandomLobby = 3,
}
public enum AuthModeOption
{
    Auth,
    AuthOnce,
    AuthOnceWss
}
public enum ConnectionState
{
    Disconnected,
    Connecting,
    Connected,
    Disconnecting,
    InitializingApplication
}
public static class EncryptionDataParameters
{
    /// <summary>
    /// Byte keys for the entries of an encryption data set: the mode and two secrets.
    /// </summary>
    public const byte Mode = 0;
    public const byte Secret1 = 1;
    public const byte Secret2 = 2;
}
public enum EncryptionMode
{
    PayloadEncryption = 0,
    DatagramEncryption = 10,
}
public interface IPunObservable
{
    void OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info);
}
public interface IPunPrefabPool
{
    /// <summary>
    /// Implementers return a GameObject for prefabId at the given position and rotation, and take
    /// it back through Destroy.
    /// </summary>
    GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);
    void Destroy(GameObject gameObject);
}
public enum OnSerializeRigidBody
{
    OnlyVelocity,
    OnlyAngularVelocity,
    All
}
public enum OnSerializeTransform
{
    OnlyPosition,
    OnlyRotation,
    OnlyScale,
    PositionAndRotation,
    All
}
public enum OwnershipOption
{
    Fixed,
    Takeover,
    Request
}
public enum PhotonLogLevel
{
    ErrorsOnly,
    Informational,
    Full
}
public enum ViewSynchronization
{
    Off,
    ReliableDeltaCompressed,
    Unreliable,
    UnreliableOnChange
}
namespace ExitGames.Client.GUI
{
    public enum GizmoType
    {
        WireSphere,
        Sphere,
        WireCube,
        Cube
    }
}
